/*
 * A touch fire button. Each touch that begins on it darkens it and, with ammo left, casts a
 * 100-unit ray along the player's forward and spends one round; with no ammo it plays a click
 * instead. Hits send DoDamage to aliens and the boss, or collect pickups and ask gameScriptHolder
 * to SetText.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ButtonFire : MonoBehaviour
{
	public AudioClip pickup;
	public Texture2D normalTex;
	public GameObject player;
	public AudioClip shootSound;
	public GameObject gun;
	public GameObject muzzleFlashHolder;
	public GameObject muzzleFlash;
	public GameObject crossHair;
	public AudioClip click;
	public GameObject gameScriptHolder;
	
	private GUITexture gui;
	private Color originalColor;
	private GameObject alien;
	private int muzzleFlashAngle;
	
	public void  Start (){
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		originalColor = gui.color;
	}
	
	public void  Update (){
		// Every touch is checked on its own, so several fingers starting on the button in the same
		// frame fire several shots.
		foreach (Touch touch in Input.touches) {
			var hit = gui.HitTest(touch.position);
			if (touch.phase == TouchPhase.Began) {
				if (hit) {
        			gui.color = Color.black;
        			if(GameScript.ammo > 0){
						shoot();
						// The round is spent after shoot, so with 1 round a shot that hits an ammo
						// pickup gives 1 + 30 - 1 = 30.
						GameScript.ammo--;
        			}else audio.PlayOneShot(click);
				}
			}
			if (touch.phase == TouchPhase.Ended) {
				// The colour comes back when any touch ends, even one outside the button.
				gui.color = originalColor;
			}
		}
	}
	
	public void  shoot (){
  		RaycastHit hit;
  		Debug.DrawRay ( player.transform.position, player.transform.forward * 100, Color.red );     
		if( Physics.Raycast(player.transform.position, player.transform.forward, out hit, 100) ){
    		GameObject hitObject = hit.collider.gameObject;
    		if(hitObject.tag == "Alien") hitObject.SendMessage("DoDamage");
    		if(hitObject.tag == "AlienBoss") hitObject.SendMessage("DoDamage");
			if(hitObject.tag == "PickupAmmo"){
				Destroy(hitObject);
				audio.PlayOneShot(pickup);
				GameScript.ammo += 30;
				gameScriptHolder.SendMessage("SetText");
			}
			if(hitObject.tag == "PickupGrenade"){
				Destroy(hitObject);
				audio.PlayOneShot(pickup);
				GameScript.grenade += 3;
				gameScriptHolder.SendMessage("SetText");
			}
		}
		// Sound, recoil and muzzle flash play on every shot, hit or miss.
		audio.PlayOneShot(shootSound);
		gun.animation.Play("GunRecoil");
		StartCoroutine (MuzzleFlashOn ());
	}
	
	public IEnumerator  MuzzleFlashOn (){
		// A random roll around the view axis makes each flash look different. The crosshair is
		// hidden for the 0.05 seconds the flash shows.
		float rotateAngle = Random.Range(0.0f, 360.0f);
		Vector3 angles = muzzleFlashHolder.transform.localEulerAngles;
		angles.z = rotateAngle;
   		muzzleFlashHolder.transform.localEulerAngles = angles;
		muzzleFlash.active = true;
		crossHair.active = false;
		
		yield return new WaitForSeconds(0.05f);
		
		muzzleFlash.active = false;
		crossHair.active = true;
	}
}
