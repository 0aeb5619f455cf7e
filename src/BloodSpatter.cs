/*
 * After one second it drops a grenade pickup one unit down if the player holds fewer than two
 * grenades, otherwise an ammo pickup. It drops nothing once the boss is dead.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BloodSpatter : MonoBehaviour
{
	public GameObject pickupAmmo;
	public GameObject pickupGrenade;
	
	public IEnumerator  Start (){
		Vector3 pos = transform.position;
        pos.y = pos.y - 1;
		if(!GameScript.isBossDead){
			yield return new WaitForSeconds(1);
			if(GameScript.grenade < 2)
				Instantiate(pickupGrenade, pos, Quaternion.identity);
			else
				Instantiate(pickupAmmo, pos, Quaternion.identity);
		}
		// This runs after the wait, so the object lasts about three seconds while the boss lives
		// and two seconds after its death.
		Destroy(gameObject, 2);
	}
}
