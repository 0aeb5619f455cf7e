/*
 * Holds a public isFired flag. Start and Update are empty.
 */
using UnityEngine;

public class GunScript : MonoBehaviour
{
	public bool isFired = false;
	
	void Start ()
	{
	}

	void Update ()
	{
	}
}
