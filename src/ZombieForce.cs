/*
 * Pushes its rigidbody sideways with a force of 1000, switching between right and left each time
 * more than five seconds have built up.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieForce : MonoBehaviour
{
	private bool isRight;
	
	private float counter;
	
	private Vector3 left;
	
	private Vector3 right;
	
	public virtual void Start()
	{
	}
	
	public virtual void Update()
	{
		counter += Time.deltaTime;
		Debug.Log("counter " + counter);
		if (counter > 5)
		{
			counter = 0;
			// The flag flips before the push, so the first push, starting from false, goes right.
			isRight = !isRight;
			if (isRight)
			{
				rigidbody.AddForce(Vector3.right * 1000);
			}
			else
			{
				rigidbody.AddForce(Vector3.left * 1000);
			}
		}
	}
}
