/*
 * On touching an object tagged Floor, this spawns an explosion at its own position and destroys
 * itself one second later.
 */
using UnityEngine;

public class Grenade : MonoBehaviour
{	
	public GameObject explosionPrefab;
	
	void Start ()
	{
	}

	void Update ()
	{
	}
	// Generic collision

	void OnCollisionEnter (Collision hit)
	{
		if(hit.gameObject.tag == "Floor")
		{		
			Instantiate(explosionPrefab, transform.position, Quaternion.identity); // blast create
			Destroy(gameObject, 1f); // destroy
		}
	}

}
