/*
 * Each frame this copies the player's x and z position and y rotation, keeping this object's own
 * height and its x and z rotation.
 */
using UnityEngine;

public class CameraMap : MonoBehaviour
{
	public Transform player;


	void Update ()
	{
		// Position
		Vector3 position = transform.position;
		position.x = player.position.x;
		position.z = player.position.z;
		transform.position = position;

		// Rotation
		Vector3 eulerAngles = transform.eulerAngles;
		eulerAngles.y = player.eulerAngles.y;
		transform.eulerAngles = eulerAngles;
	}
}
