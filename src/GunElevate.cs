using UnityEngine;

public class GunElevate : MonoBehaviour {
	public GameObject myCamera;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Copies the raw x component of the camera's quaternion. The gun's other components stay
		// as they were.
		Quaternion rotation = transform.rotation;
		rotation.x = myCamera.transform.rotation.x;
		transform.rotation = rotation;
	}
}
