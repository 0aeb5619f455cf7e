/*
 * Draws an immediate-mode screen that asks before restarting from level 1. Until YES is pressed it
 * offers YES, which sets GameScript.level and the saved PlayerPrefs level to 1, and NO, which
 * loads the Menu scene. Once confirmed, it shows a done message and an OK button back to Menu. A
 * pressed button is redrawn blank in its slot for about half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class Reset : MonoBehaviour
{
	private int w;
	
	private int h;
	
	private bool goBtnClicked;
	
	private bool menuBtnClicked;
	
	private float clickTimeoutCounter;
	
	private string msgConfirm;
	
	private string msgDone;
	
	private bool isConfirmed;
	
	public Reset()
	{
		msgConfirm = "ARE YOU SURE YOU WANT TO RESTART FROM LEVEL 1?";
		msgDone = "SUCCESSFULLY RESET TO LEVEL 1";
	}
	
	public virtual void Start()
	{
		// Screen size is read once, so the layout does not follow later resolution changes.
		w = Screen.width;
		h = Screen.height;
	}
	
	public virtual void OnGUI()
	{
		string msg = null;
		if (!isConfirmed)
		{
			msg = msgConfirm;
			GUI.Label(new Rect(w * 0.4f, h * 0.1f, 500f, 100f), msg);
			if (GUI.Button(new Rect(w * 0.5f, h * 0.3f, 150f, 100f), "YES"))
			{
				goBtnClicked = true;
				isConfirmed = true;
				GameScript.level = 1;
				PlayerPrefs.SetInt("AlienCounterStrike_Level", 1);
				audio.Play();
			}
			if (GUI.Button(new Rect(w * 0.5f, h * 0.5f, 150f, 100f), "NO"))
			{
				menuBtnClicked = true;
				audio.Play();
				Application.LoadLevel("Menu");
			}
		}
		else
		{
			msg = msgDone;
			GUI.Label(new Rect(w * 0.45f, h * 0.1f, 500f, 100f), msg);
			if (GUI.Button(new Rect(w * 0.5f, h * 0.5f, 150f, 100f), "OK"))
			{
				menuBtnClicked = true;
				audio.Play();
				Application.LoadLevel("Menu");
			}
		}
		// Both flags share clickTimeoutCounter, so when both are set the counter advances twice
		// per call.
		if (goBtnClicked)
		{
			// The blank button covers the YES slot until the timer passes 0.5.
			GUI.Button(new Rect(w * 0.5f, h * 0.3f, 150f, 100f), string.Empty);
			clickTimeoutCounter += Time.deltaTime;
			if (clickTimeoutCounter > 0.5f)
			{
				clickTimeoutCounter = 0;
				goBtnClicked = false;
			}
		}
		if (menuBtnClicked)
		{
			GUI.Button(new Rect(w * 0.5f, h * 0.5f, 150f, 100f), string.Empty);
			clickTimeoutCounter += Time.deltaTime;
			if (clickTimeoutCounter > 0.5f)
			{
				clickTimeoutCounter = 0;
				menuBtnClicked = false;
			}
		}
	}
}
