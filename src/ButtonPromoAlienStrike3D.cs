/*
 * Escape returns to Menu. A touch that begins on the assigned buttonButton texture plays the sound
 * and opens a market URL. The OnGUI BACK button, placed at fractions of the screen size read in
 * Start, advances GameScript.level and loads AllLevelComplete.
 */
using UnityEngine;

public class ButtonPromoAlienStrike3D : MonoBehaviour
{
	public Texture2D normalTex;
	
	public GUITexture buttonButton;
	
	GUITexture gui;
	Color originalColor;
	int w;
	int h;
	bool quitBtnClicked;
	float clickTimeoutCounter;
	
	void Start ()
	{
		gui = (GUITexture)GetComponent(typeof(GUITexture));
		originalColor = gui.color;
		w = Screen.width;
		h = Screen.height;
	}

	void Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("Menu");
		else
		{
			foreach(Touch touch in Input.touches)
			{
				var hit = buttonButton.HitTest( touch.position );

				if( touch.phase == TouchPhase.Began )
				{
					if( hit )
					{
						audio.Play();
						Application.OpenURL("market://details?id=com.blogspot.lanritix.alienstrike3d");
					}
				}
			}
		}
	}

	void OnGUI ()
	{
		if (GUI.Button (new Rect (w*0.4f, h*0.65f, 150, 70), "BACK"))
		{
			quitBtnClicked = true;
			// This changes only the shared static in memory, and GameScript.Start later replaces
			// it with the level saved in PlayerPrefs.
			GameScript.level++;
			audio.Play();
			Application.LoadLevel("AllLevelComplete");
		}
		
		// For about half a second after a click, an empty button is drawn over the same rect. The
		// timer adds frame time on each OnGUI call.
		if(quitBtnClicked)
		{
			GUI.Button (new Rect (w*0.4f, h*0.65f, 150, 70), "");
			clickTimeoutCounter += Time.deltaTime;
			if(clickTimeoutCounter > 0.5f)
			{
				clickTimeoutCounter = 0;
				quitBtnClicked = false;
			}
		}
	}
}
