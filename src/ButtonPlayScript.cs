/*
 * A touch that begins on this GUI texture plays its sound, turns it black and loads the Main
 * scene, and the end of any touch restores the colour saved in Start.
 */
using UnityEngine;

public class ButtonPlayScript : MonoBehaviour
{
	Color originalColor;

	void Start ()
	{
		originalColor = guiTexture.color;
	}
	
	void Update ()
	{
		foreach(Touch touch in Input.touches)
		{
			bool hit = guiTexture.HitTest( touch.position );

			if( touch.phase == TouchPhase.Began )
			{
				if( hit )
				{
					audio.Play();
					guiTexture.color = Color.black;
					Application.LoadLevel("Main");
				}
			}
			
			if( touch.phase == TouchPhase.Ended )
				guiTexture.color = originalColor;
		}
	}
}
