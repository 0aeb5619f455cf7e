/*
 * A touch that begins on buttonButton plays the sound, turns this object's GUI texture black and
 * loads the Reset scene. The end of any touch restores the colour saved in Start.
 */
using UnityEngine;

public class ButtonReset : MonoBehaviour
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
			// The hit is tested against buttonButton, which can be a different texture from the
			// gui component that gets recoloured.
			var hit = buttonButton.HitTest( touch.position );

			if( touch.phase == TouchPhase.Began )
			{
				if( hit )
				{
					audio.Play();
					gui.color = Color.black;
					Application.LoadLevel("Reset");
				}
			}

			// Fade GUI active back on touch up
			if( touch.phase == TouchPhase.Ended )
				gui.color = originalColor;
		}
	}
}
