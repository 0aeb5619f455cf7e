/*
 * Runs one round of play. It loads the saved level and scales alien health, speed and quota from
 * it. It spawns aliens at random teleport points every five seconds, waits for death, a filled
 * quota or, on level 4, the boss's death before changing scene, and refreshes the HUD texts each
 * frame. The public statics are state shared with other scripts. numAliens rises with each spawn
 * here, and alienSpawned minus numAliens is treated as the number of aliens killed.
 */
using UnityEngine;

public class GameScript : MonoBehaviour
{		
	public GameObject alienBossPrefab;
	public GameObject telePortalPrefab;
	public GameObject nestNorth;
	public GameObject nestEast;
	public GameObject nestSouth;
	public GameObject nestWest;
	public GameObject alienPrefab;
	public GameObject guiBloodSplatter;

	public GUIText guiTextHealth;
	public GUIText guiTextAmmo;
	public GUIText guiTextGrenade;
	public GUIText guiTextNumAliens;
	public GUIText guiTextStatus;
	public GUIText guiTextTips1;
	public GUIText guiTextTips2;
	public GUIText guiTextTips3;

	/// <summary>
	/// This flag toggles the blood overlay each frame. GuiBloodSpatter clears it after half a
	/// second.
	/// </summary>
	public static bool showGuiBloodSplatter;
	public static int health = 100;
	public static int ammo = 30;
	public static int grenade = 3;
	/// <summary>
	/// This is the count of aliens still alive. It is incremented on spawn and capped at 8 by the
	/// spawn test.
	/// </summary>
	public static int numAliens;
	public static int enemiesHit;
	public static int level = 1;
	public static int alienHealth = 1;
	public static int alienSpeed = 1;
	public static int maxAliens = 10;

	/// <summary>
	/// Random tint components in the range 0 to 1, rolled again in each Start.
	/// </summary>
	public static float red = 1f;
	public static float green = 1f;
	public static float blue = 1f;

	/// <summary>
	/// Both flags are reset in Start. Pickup stops showing its tip once canBossMove is set.
	/// </summary>
	public static bool isBossDead;
	public static bool canBossMove;
	
	float counter;
	int whichLocation = 1;
	string status;
	string tips1;
	string tips2;
	string tips3;
	float textSwitchCounter;

	string text1 = "Rotate: Drag Gun Left or Right";
	string text2 = "Move: Use Joystick";
	string text3 = "Fire/Grenade:  Tap on Red Buttons";
	
	string text4 = "TIP:";
	string text5 = "Killed Aliens will leave behind Ammo or Grenade Pickups";
	string text6 = "Shoot or Walk over to collect them";
	
	/// <summary>
	/// These are tip sets for SetText, which reads exactly their first three entries.
	/// </summary>
	object[] textArray = new object[3];
	object[] textArray2 = new object[3];

	/// <summary>
	/// The number of aliens created this round. It is never decremented and stops at maxAliens.
	/// </summary>
	int alienSpawned;
	/// <summary>
	/// A single timer shared by the game-over, level-complete and boss-dead delays.
	/// </summary>
	float nextLevelDelay;
	int remainingAliens;
	
	void Start ()
	{		
		isBossDead = false;
		canBossMove = false;
		
		// The saved level, defaulting to 1, overrides whatever the static held before.
		level = PlayerPrefs.GetInt("AlienCounterStrike_Level", 1);
		textArray[0] = text1;
		textArray[1] = text2;
		textArray[2] = text3;
		
		textArray2[0] = text4;
		textArray2[1] = text5;
		textArray2[2] = text6;
		
		if(level == 1)
			SetText(textArray);
		else
			SetText(null);
		
		// For level 3 this gives alien health 3, speed 3 and a quota of 30. Speed never exceeds
		// 12.
		alienHealth = level;
		alienSpeed = level;
		if(alienSpeed > 12)
			alienSpeed = 12;
		maxAliens = level * 10;
		
		numAliens = 0;
		alienSpawned = 0;
		nextLevelDelay = 0;
		
		red = Random.value;
		green = Random.value;
		blue = Random.value;
		
		// Special, alien boss
		if(level == 4)
		{
			// The boss and its portal sit at x = 100, between the level-4 spawn points.
			Instantiate(telePortalPrefab, new Vector3(100, 3.73f, 180), Quaternion.identity);
			Instantiate(alienBossPrefab, new Vector3(100, 3, 180), Quaternion.identity);
		}
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("Menu");
		
		if(level == 1)
		{
			// Controls are shown for 15 seconds, then the tip for 15 seconds. At 30 seconds the
			// timer restarts at 0 without setting text that frame.
			textSwitchCounter += Time.deltaTime;
			if(textSwitchCounter < 15)
				SetText(textArray);
			else if(textSwitchCounter < 30)
				SetText(textArray2);
			else
				textSwitchCounter = 0;
		}
		
		// GameOver
		if(health <= 0)
		{
			health = 0;
			
			// Game over waits 7 seconds after health first reaches 0.
			nextLevelDelay += Time.deltaTime;
			if(nextLevelDelay > 7)
			{
				Application.LoadLevel("GameOver");
				return;
			}
		}
		
		// Level complete
		if(level < 4 && (alienSpawned-numAliens) >= maxAliens)
		{
			nextLevelDelay += Time.deltaTime;
			if(nextLevelDelay > 5)
			{
				level++;
				// The new level is saved, so the next Start loads it.
				PlayerPrefs.SetInt("AlienCounterStrike_Level", level);
				Application.LoadLevel("LevelComplete");
				return;
			}
		}
		
		// On level 4 maxAliens is 40, so the boss starts moving once 31 aliens have spawned (40 −
		// 31 = 9). The flag makes this happen once.
		if(level == 4 && !canBossMove && maxAliens-alienSpawned < 10)
		{
			canBossMove = true;
			textArray[0] = "Watch Out!";
			textArray[1] = "The Boss is Walking";
			textArray[2] = "towards you!";
			
			SetText(textArray);
		}
		
		// Boss dead, all levels complete
		if(level == 4 && isBossDead)
		{
			nextLevelDelay += Time.deltaTime;
			if(nextLevelDelay > 5)
			{
				Application.LoadLevel("AllLevelComplete");
				return;
			}
		}
		
		
		// Spawn aliens every 5 sec
		if(alienSpawned < maxAliens && numAliens < 8)
		{
			counter += Time.deltaTime;
			
			if(counter > 5)
			{
				counter = 0;
				
				// The integer overload excludes its upper bound, so rand is 1 to 4 and every
				// branch below can be chosen.
				int rand = Random.Range(1, 5);
				if(rand == 1)
				{
					Instantiate(telePortalPrefab, new Vector3(20, 3.73f, 180), Quaternion.identity);
					Instantiate(alienPrefab, new Vector3(20, 0, 180), Quaternion.identity);
				}
				else if(rand == 2)
				{
					// Level 4 uses x = 50 and x = 150 here in place of 73 and 126.
					if(level < 4)
					{
						Instantiate(telePortalPrefab, new Vector3(73, 3.73f, 180), Quaternion.identity);
						Instantiate(alienPrefab, new Vector3(73, 0, 180), Quaternion.identity);
					}
					else
					{
						Instantiate(telePortalPrefab, new Vector3(50, 3.73f, 180), Quaternion.identity);
						Instantiate(alienPrefab, new Vector3(50, 0, 180), Quaternion.identity);
					}
				}
				else if(rand == 3)
				{
					if(level < 4)
					{
						Instantiate(telePortalPrefab, new Vector3(126, 3.73f, 180), Quaternion.identity);
						Instantiate(alienPrefab, new Vector3(126, 0, 180), Quaternion.identity);
					}
					else
					{
						Instantiate(telePortalPrefab, new Vector3(150, 3.73f, 180), Quaternion.identity);
						Instantiate(alienPrefab, new Vector3(150, 0, 180), Quaternion.identity);
					}
				}
				else if(rand == 4)
				{
					Instantiate(telePortalPrefab, new Vector3(180, 3.73f, 180), Quaternion.identity);
					Instantiate(alienPrefab, new Vector3(180, 0, 180), Quaternion.identity);
				}
				
				numAliens++;
				alienSpawned++;
			}
		}
		
		
		// Blood spatter
		if(showGuiBloodSplatter)
			guiBloodSplatter.active = true;
		else
			guiBloodSplatter.active = false;
		
		guiTextHealth.text = health+"";
		guiTextAmmo.text = ammo+"";
		guiTextGrenade.text = grenade+"";
		// Remaining is the quota minus kills, clamped at 0. For example, maxAliens 20, 12 spawned
		// and 5 alive gives 20 − 7 = 13.
		remainingAliens = maxAliens - (alienSpawned - numAliens);
		if(remainingAliens < 0)
			remainingAliens = 0;
		guiTextNumAliens.text = remainingAliens+"";
		
		status = "Level: "+level;
		guiTextStatus.text = status;
	}
	
	/// <summary>
	/// A null argument clears the three tip lines. Otherwise the first three entries are shown, and
	/// any entry that is not a string becomes null through the as cast. Pickup reaches this by name
	/// through SendMessage.
	/// </summary>
	public void SetText(object[] text)
	{
		if(text == null)
		{
			guiTextTips1.text = "";
			guiTextTips2.text = "";
			guiTextTips3.text = "";
		}
		else
		{
			guiTextTips1.text = text[0] as string;
			guiTextTips2.text = text[1] as string;
			guiTextTips3.text = text[2] as string;
		}
	}
	
}
