/*
 * Draws two advice labels and a Main Menu button that loads the Menu scene. They are laid out as
 * fractions of the screen size.
 */
using UnityEngine;

public class CongratScript : MonoBehaviour
{
	public float w;
	public float h;
	public GUIStyle myStyle;
	public GUIStyle myStyle4Button;
	
	void Start ()
	{
		// The size is read once, so the layout does not follow later changes in resolution.
		w = Screen.width;
		h = Screen.height;
	}
	
	void OnGUI ()
	{
		GUI.Label (new Rect (w*0.2f, h*0.3f, w*0.8f, 150), "Go to Main Menu & use Options", myStyle);
		GUI.Label (new Rect (w*0.2f, h*0.4f, w*0.8f, 150), "Button to increase challenge", myStyle);
		if(GUI.Button (new Rect (w*0.5f, h*0.5f, 200, 80), "Main Menu", myStyle4Button))
			Application.LoadLevel("Menu");
	}
}
