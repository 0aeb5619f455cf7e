/*
 * Plays a gun sway animation while the left joystick is pushed far up or down. On touching pickups
 * it destroys them, raises the shared GameScript ammo or grenade count and asks gameScript to
 * refresh its text.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerManager : MonoBehaviour
{
	public Joystick joystickLeft;
	
	public AudioClip grunt;
	
	public AudioClip pickup;
	
	public GameObject guiBloodSplatter;
	
	public GameObject gameScript;
	
	private Transform gun;
	
	public virtual void Start()
	{
		// Looks for a direct child named M16.
		gun = transform.Find("M16");
	}
	
	public virtual void Update()
	{
		// Acts on y beyond 0.5 either way: 0.6 or -0.6 sways the gun, 0.3 does not.
		if (joystickLeft.position.y > 0.5f || joystickLeft.position.y < -0.5f)
		{
			gun.animation.Play("GunSway");
		}
	}
	
	/// <summary>
	/// The alien weapon scripts call this by name through SendMessage.
	/// </summary>
	public virtual void PlayGruntSound()
	{
		audio.PlayOneShot(grunt);
	}
	
	public virtual void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (hit.gameObject.tag == "PickupAmmo")
		{
			Destroy(hit.gameObject);
			audio.PlayOneShot(pickup);
			// Ammo pickups add 30 each; grenade pickups below add 3.
			GameScript.ammo = GameScript.ammo + 30;
			gameScript.SendMessage("SetText");
		}
		if (hit.gameObject.tag == "PickupGrenade")
		{
			Destroy(hit.gameObject);
			audio.PlayOneShot(pickup);
			GameScript.grenade = GameScript.grenade + 3;
			gameScript.SendMessage("SetText");
		}
	}
}
