/*
 * When a Player-tagged collider enters this trigger, sends DoorCheck to the child named door.
 */
using System;
using UnityEngine;

[Serializable]
public class TriggerZone : MonoBehaviour
{
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
	}
	
	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Player")
		{
			transform.FindChild("door").SendMessage("DoorCheck");
		}
	}
}
