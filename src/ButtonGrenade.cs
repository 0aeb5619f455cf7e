/*
 * A touch grenade button. A touch that begins on it darkens the button and, while grenades remain,
 * spends one and throws a grenade from just below the camera; with none left it plays a click.
 */
using UnityEngine;

[System.Serializable]
public class ButtonGrenade : MonoBehaviour
{
	public Transform myCamera;
	public Texture2D normalTex;
	public AudioClip click;
	public GameObject grenadePrefab;
	public AudioClip swooshSound;
	
	private GUITexture gui;
	private Color originalColor;
	private bool isFired;
	
	public void  Start (){
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		originalColor = gui.color;
	}
	
	public void  Update (){
		foreach (Touch touch in Input.touches) {
			var hit = gui.HitTest(touch.position);
			if (touch.phase == TouchPhase.Began) {
				if (hit) {
        			gui.color = Color.black;
        			if(GameScript.grenade > 0){
						// The count drops before the throw, so a throw never happens without
						// spending a grenade.
						GameScript.grenade--;
						throwGrenade();
        			}else audio.PlayOneShot(click);
				}
			}
			if (touch.phase == TouchPhase.Ended) {
				gui.color = originalColor;
			}
		}
	}
	
	public void  throwGrenade (){
		audio.PlayOneShot(swooshSound);
		Vector3 pos = myCamera.position;
		pos.y = pos.y - 0.7f;
		GameObject grenade = (GameObject)Instantiate(grenadePrefab, pos, Quaternion.identity);
		// The force is (0, 4, 6) in camera axes times 100, so 400 up and 600 forward, giving the
		// grenade an arc ahead of the view.
		Vector3 theForce = myCamera.TransformDirection(0, 4, 6);
		grenade.rigidbody.AddForce(theForce * 100);
	}
}
