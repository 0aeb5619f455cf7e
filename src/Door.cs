using UnityEngine;

/// <summary>
/// The child named door of a TriggerZone. DoorCheck, sent when the player enters the zone, opens
/// it: the door is set inactive, so it no longer stands in the way.
/// </summary>
public class Door : MonoBehaviour
{
	void DoorCheck ()
	{
		gameObject.active = false;
	}
}
