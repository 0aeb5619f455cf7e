/*
 * An end-of-game screen drawn each frame in OnGUI. Its three buttons are placed by fractions of
 * the screen size read once in Start. Each button plays the attached AudioSource and loads a
 * scene. After a click, an empty button is drawn over the pressed one for about half a second as
 * press feedback.
 */
using UnityEngine;

[System.Serializable]
public class AllLevelComplete : MonoBehaviour
{
	private int width;
	private int height;
	private bool moreBtnClicked;
	private bool restartBtnClicked;
	private bool menuBtnClicked;
	private float clickTimeoutCounter;
	
	public void  Start (){
		// The size is read once here, so a later change of resolution does not move the layout.
		width = Screen.width;
		height = Screen.height;
	}
	
	public void  OnGUI (){
		GUI.Label(new Rect(width * 0.4f, height*0.1f, 500, 100), "Congrats! Episode 2 Completed.");
		GUI.Label(new Rect(width * 0.4f, height*0.15f, 500, 100), "Episode 3 coming soon");
		GUI.Label(new Rect(width * 0.4f, height*0.2f, 500, 100), "in the next update.");
		if (GUI.Button(new Rect(width * 0.4f,height*0.3f,200,45), "EPISODE 1 : Where it all began")){
			moreBtnClicked = true;
			audio.Play();
			Application.LoadLevel("GamePromo");
		}
		if (GUI.Button(new Rect(width * 0.4f,height*0.4f,200,45), "RESTART FROM LEVEL 1")){
			restartBtnClicked = true;
			GameScript.level = 1;
			// Saving level 1 in PlayerPrefs keeps the reset when the game is next started, not
			// just for this session.
			PlayerPrefs.SetInt("AlienCounterStrike_Level", 1);
			audio.Play();
			Application.LoadLevel("Main");
		}
		if (GUI.Button(new Rect(width * 0.4f,height*0.5f,150,45), "MAIN MENU")){
			menuBtnClicked = true;
			audio.Play();
			Application.LoadLevel("Menu");
	  	}
		
		if(moreBtnClicked){
			GUI.Button(new Rect(width  * 0.4f,height*0.3f,200,45), string.Empty);
			// One counter times all three highlights. At 60 frames per second it passes 0.5 after
			// about 31 frames, then resets and clears the flag.
			clickTimeoutCounter += Time.deltaTime;
			if (clickTimeoutCounter > 0.5f){
				clickTimeoutCounter = 0;
				moreBtnClicked = false;
			}
		}
		if(restartBtnClicked){
			GUI.Button(new Rect(width  * 0.4f,height*0.4f,200,45), string.Empty);
			clickTimeoutCounter += Time.deltaTime;
			if (clickTimeoutCounter > 0.5f){
				clickTimeoutCounter = 0;
				restartBtnClicked = false;
			}
		}
		if(menuBtnClicked){
			GUI.Button(new Rect(width *  0.4f,height*0.5f,150,45), string.Empty);
			clickTimeoutCounter += Time.deltaTime;
			if (clickTimeoutCounter > 0.5f){
				clickTimeoutCounter = 0;
				menuBtnClicked = false;
			}
		}
		
	}
}
