/*
 * On creation this plays the explosion sound once, spawns a blast at its own position and destroys
 * itself after one second.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{	
	public AudioClip explosionSound;
	public GameObject blastPrefab;
	
	void Start ()
	{
		audio.PlayOneShot(explosionSound);
		Instantiate(blastPrefab, transform.position, Quaternion.identity); // blast create
		Destroy(gameObject, 1f); // destroy
	}
}
