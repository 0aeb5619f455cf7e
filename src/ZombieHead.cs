/*
 * Turns a zombie head toward the player every frame and moves it forward at one unit per second.
 * DestroySelf lowers the shared alien count, spawns blood and an ammo pickup, and destroys the
 * parent object. Touching the player runs as a coroutine: it grunts, costs 10 health and shows the
 * splatter, then destroys the parent a second later.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ZombieHead : MonoBehaviour
{
	public AudioClip grunt;
	
	public GameObject pickupAmmo;
	
	public GameObject bloodSplatter;
	
	private Transform player;
	
	private float transY;
	
	private float originalY;
	
	public virtual void Start()
	{
		// Looks up the Player-tagged object once at start, so one must already exist.
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	public virtual void Update()
	{
		transform.LookAt(player);
		transform.Translate(Vector3.forward * Time.deltaTime);
	}
	
	public virtual void DestroySelf()
	{
		GameScript.numAliens--;
		Instantiate(bloodSplatter, transform.position, Quaternion.identity);
		Instantiate(pickupAmmo, transform.position, Quaternion.identity);
		// Destroys the parent, so the head must sit under a parent object.
		Destroy(transform.parent.gameObject);
	}
	
	public virtual IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "Player")
		{
			audio.PlayOneShot(grunt);
			GuiBloodSpatter.duration = 0;
			GameScript.showGuiBloodSplatter = true;
			GameScript.health = GameScript.health - 10;
			yield return new WaitForSeconds(1);
			Destroy(transform.parent.gameObject);
		}
	}
}
