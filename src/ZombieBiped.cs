/*
 * Plays the Walk animation when it starts, and its health begins at 5.
 */
using System;
using UnityEngine;

[Serializable]
public class ZombieBiped : MonoBehaviour
{
	public AudioClip grunt;
	
	public GameObject pickupAmmo;
	
	public GameObject bloodSplatterSmall;
	
	public GameObject bloodSplatter;
	
	private int health;
	
	public ZombieBiped()
	{
		health = 5;
	}
	
	public virtual void Start()
	{
		animation.Play("Walk");
	}
	
	public virtual void Update()
	{
	}
}
