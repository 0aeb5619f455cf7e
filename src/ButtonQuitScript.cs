/*
 * A touch that begins on buttonButton plays the sound, turns this object's own GUI texture black
 * and quits the application. The end of any touch restores the colour saved in Start.
 */
using UnityEngine;

public class ButtonQuitScript : MonoBehaviour
{
	public Texture2D normalTex;
	
	public GUITexture buttonButton;
	
	GUITexture gui;
	Color originalColor;
	
	void Start ()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		originalColor = gui.color;
	}

	void Update ()
	{
		foreach(Touch touch in Input.touches)
		{
			// The hit test uses the assigned buttonButton, while colour changes go to gui, the
			// GUITexture on this object.
			var hit = buttonButton.HitTest( touch.position );

			if( touch.phase == TouchPhase.Began )
			{
				if( hit )
				{
					audio.Play();
					gui.color = Color.black;
					Application.Quit();
				}
			}

			// Fade GUI active back on touch up
			if( touch.phase == TouchPhase.Ended )
				gui.color = originalColor;
		}
	}
}
