/*
 * Moves this object onto a target transform's position every frame, and copies the target's facing
 * too when faceForward is set.
 */
using System;
using UnityEngine;

[Serializable]
public class FollowTransform : MonoBehaviour
{
	public Transform targetTransform;
	
	public bool faceForward;
	
	private Transform thisTransform;
	
	public virtual void Start()
	{
		thisTransform = transform;
	}
	
	public virtual void Update()
	{
		// Position is copied directly each frame, with no smoothing, so targetTransform must be
		// assigned.
		thisTransform.position = targetTransform.position;
		if (faceForward)
		{
			thisTransform.forward = targetTransform.forward;
		}
	}
}
