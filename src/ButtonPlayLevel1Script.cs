/*
 * Shows touchedTex and loads Main when a touch begins on buttonButton. It sets no level, so Main
 * starts with the current GameScript.level.
 */
using UnityEngine;

[System.Serializable]
public class ButtonPlayLevel1Script : MonoBehaviour
{
	public Texture2D normalTex;
	public Texture2D touchedTex;
	public GUITexture buttonButton;
	
	public void  Start (){
	}
	
	public void  Update (){
		foreach (Touch touch in Input.touches) {
			var hit = buttonButton.HitTest(touch.position);
			if (touch.phase == TouchPhase.Began) {
				if (hit) {
					guiTexture.texture = touchedTex;
					Application.LoadLevel("Main");
				}
			}
			if (touch.phase == TouchPhase.Ended) {
				guiTexture.texture = normalTex;
			}
		}
	}
}
