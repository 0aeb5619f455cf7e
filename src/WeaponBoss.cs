/*
 * Alien projectile that plays its firing sound when spawned and removes itself after three
 * seconds. Hitting the player makes the player grunt, shows the blood splatter, costs 10 health
 * and destroys the projectile at once.
 */
using System;
using UnityEngine;

[Serializable]
public class WeaponBoss : MonoBehaviour
{
	public AudioClip alienWeaponSound;
	
	public virtual void Start()
	{
		AudioSource.PlayClipAtPoint(alienWeaponSound, transform.position);
		Destroy(gameObject, 3);
	}
	
	public virtual void OnCollisionEnter(Collision hit)
	{
		GameObject other = hit.gameObject;
		if (other.tag == "Player")
		{
			other.SendMessage("PlayGruntSound");
			GuiBloodSpatter.duration = 0;
			GameScript.showGuiBloodSplatter = true;
			GameScript.health = GameScript.health - 10;
			Destroy(gameObject);
		}
	}
}
