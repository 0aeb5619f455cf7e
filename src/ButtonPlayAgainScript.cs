/*
 * Restarts the Main scene when a touch begins on buttonButton, a separate GUITexture, while this
 * object's own texture is tinted. GameScript.level is left alone, so the same level is played
 * again.
 */
using UnityEngine;

[System.Serializable]
public class ButtonPlayAgainScript : MonoBehaviour
{
	public Texture2D normalTex;
	public GUITexture buttonButton;
	private GUITexture gui;
	private Color originalColor;
	
	public void  Start (){
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		originalColor = gui.color;
	}
	
	public void  Update (){
		foreach (Touch touch in Input.touches) {
			var hit = buttonButton.HitTest(touch.position);
			if (touch.phase == TouchPhase.Began) {
				if (hit) {
        			gui.color = Color.black;
        			audio.Play();
        			
        			
					
					GameScript.health = 100;
					GameScript.numAliens = 0;
					// Ammo is raised to at least 30 and never lowered: 12 becomes 30 and 45 stays
					// 45.
					if(GameScript.ammo < 30) GameScript.ammo = 30;
					
					Application.LoadLevel("Main");
				}
			}
			if (touch.phase == TouchPhase.Ended) {
				gui.color = originalColor;
			}
		}
	}
}
