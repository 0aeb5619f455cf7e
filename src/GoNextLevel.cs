/*
 * Shows a CONGRATS label and two buttons. One loads the Main scene for the next level and the
 * other loads Menu; both play the sound. A clicked button is covered with an empty button for
 * about half a second. Positions are fractions of the screen size read in Start.
 */
using UnityEngine;

public class GoNextLevel : MonoBehaviour
{
	int w;
	int h;
	bool goBtnClicked;
	bool menuBtnClicked;
	/// <summary>
	/// One timer serves both click flags, so it advances once per flag set on each OnGUI call.
	/// </summary>
	float clickTimeoutCounter;

	void Start ()
	{
		w = Screen.width;
		h = Screen.height;
	}
	
	void OnGUI ()
	{
		GUI.Label(new Rect(w*0.5f, h*0.1f, 200, 100), "CONGRATS!");
		
		// Next Level Button
		if (GUI.Button (new Rect (w*0.5f, h*0.3f, 150, 90), "PLAY NEXT LEVEL"))
		{
			goBtnClicked = true;
			audio.Play();
			Application.LoadLevel("Main");
		}
		
		if (GUI.Button (new Rect (w*0.5f, h*0.5f, 150, 90), "MAIN MENU"))
		{
			menuBtnClicked = true;
			audio.Play();
			Application.LoadLevel("Menu");
		}
		
		
		
		if(goBtnClicked)
		{
			GUI.Button (new Rect (w*0.5f, h*0.3f, 150, 90), "");
			clickTimeoutCounter += Time.deltaTime;
			if(clickTimeoutCounter > 0.5f)
			{
				clickTimeoutCounter = 0;
				goBtnClicked = false;
			}
		}
		
		if(menuBtnClicked)
		{
			GUI.Button (new Rect (w*0.5f, h*0.5f, 150, 90), "");
			clickTimeoutCounter += Time.deltaTime;
			if(clickTimeoutCounter > 0.5f)
			{
				clickTimeoutCounter = 0;
				menuBtnClicked = false;
			}
		}
		
	}
}
