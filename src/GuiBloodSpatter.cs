/*
 * While this texture is enabled, time is added to the static duration. Past half a second it
 * resets and clears GameScript's blood flag.
 */
using UnityEngine;

public class GuiBloodSpatter : MonoBehaviour
{
	public static float duration;

	void Update ()
	{
		if(!guiTexture.enabled)
			return;
		
		duration += Time.deltaTime;
		if(duration > 0.5f)
		{
			duration = 0;
			GameScript.showGuiBloodSplatter = false;
		}
	}

}
