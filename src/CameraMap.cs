using UnityEngine;

/// <summary>
/// Map camera that follows the player's x, z and yaw. It keeps its own height, pitch and roll.
/// </summary>
public class CameraMap : MonoBehaviour
{
	public Transform player;


	void Update ()
	{
		// Position
		float x = player.position.x;
		Vector3 position = transform.position;
		position.x = x;
		transform.position = position;

		float z = player.position.z;
		position = transform.position;
		position.z = z;
		transform.position = position;

		// Rotation
		float y = player.eulerAngles.y;
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.y = y;
		transform.eulerAngles = eulerAngles;
	}
}
