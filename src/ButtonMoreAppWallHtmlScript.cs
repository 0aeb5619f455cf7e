/*
 * A touch button that plays its sound and opens an outside web page through Application.OpenURL.
 * It turns black when pressed and gets its colour back when any touch ends.
 */
using UnityEngine;
using System;

[System.Serializable]
public class ButtonMoreAppWallHtmlScript : MonoBehaviour
{

	private GUITexture gui;
	private Color originalColor;
	
	public void  Start (){
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		originalColor = gui.color;
	}
	
	public void  Update (){
		foreach (Touch touch in Input.touches) {
			// The guiTexture property and the cached gui both refer to this object's GUITexture.
			var hit = guiTexture.HitTest(touch.position);
			if (touch.phase == TouchPhase.Began) {
				if (hit) {
        			gui.color = Color.black;
        			audio.Play();
        			Application.OpenURL("http://ad.leadboltads.net/show_app_wall?section_id=YOUR_SECTION_ID");
				}
			}
			if (touch.phase == TouchPhase.Ended) {
				gui.color = originalColor;
			}
		}
	}
}
