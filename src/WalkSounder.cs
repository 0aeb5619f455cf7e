/*
 * Plays the footstep clip once at this object's position whenever walkSounder is called.
 */
using System;
using UnityEngine;

[Serializable]
public class WalkSounder : MonoBehaviour
{
	public AudioClip footstep;
	
	public virtual void walkSounder()
	{
		AudioSource.PlayClipAtPoint(footstep, transform.position);
	}
}
