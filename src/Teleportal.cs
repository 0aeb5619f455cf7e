/*
 * Removes its game object one second after it starts.
 */
using System;
using UnityEngine;

[Serializable]
public class Teleportal : MonoBehaviour
{
	public virtual void Start()
	{
		Destroy(gameObject, 1);
	}
}
