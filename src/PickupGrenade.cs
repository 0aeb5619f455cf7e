/*
 * Removes itself five seconds after creation, both through a timed Destroy and through a
 * frame-time counter.
 */
using UnityEngine;

public class PickupGrenade : MonoBehaviour
{
	float counter;

	void Start ()
	{
		Destroy(gameObject, 5);
	}

	void Update ()
	{
		counter += Time.deltaTime;
		if(counter > 5)
		{
			Destroy(gameObject);
		}
	}
}
