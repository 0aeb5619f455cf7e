/*
 * On creation, unless the boss is moving, this shows a tip through SetText about one time in nine.
 * It destroys itself after 15 seconds.
 */
using UnityEngine;

public class Pickup : MonoBehaviour
{
	GameObject gameScriptHolder;
	string text1 = "TIP:";
	string text2 = "You can shoot the Pickup Item";
	string text3 = "to collect it";
	object[] textArray = new object[3];

	void Start ()
	{
		gameScriptHolder = GameObject.FindWithTag("GameScriptHolder");
		
		textArray[0] = text1;
		textArray[1] = text2;
		textArray[2] = text3;
		
		if(!GameScript.canBossMove)
		{
			// The integer range gives 1 to 9, so only 1 in 9 pickups shows the tip.
			int rand = Random.Range(1, 10);
			if(rand == 1)
				gameScriptHolder.SendMessage("SetText", textArray);
		}
		
		Destroy(gameObject, 15);
	}
}
