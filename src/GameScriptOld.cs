/*
 * Spawns aliens every 5 seconds at the single telePortal position, up to a quota equal to the
 * level, and lifts each new alien to height 30. It ends the round on death or a filled quota after
 * a delay. Tips stay visible for 10 seconds after each SetText call, then are blanked. Level,
 * maxAliens, the alien settings and the blood flag come from this class's own statics.
 */
using UnityEngine;

/// <summary>
/// Level controller that counts aliens and health in GameScript's statics, where the aliens and
/// the display keep them, rather than in its own.
/// </summary>
public class GameScriptOld : MonoBehaviour
{		
	public GameObject telePortal;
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

	public static bool showGuiBloodSplatter;
	public static int health = 100;
	public static int ammo = 30;
	public static int grenade = 3;
	public static int numAliens;
	public static int level = 1;
	public static int alienHealth = 1;
	public static int alienSpeed = 1;
	public static int maxAliens = 10;

	public static float red = 1f;
	public static float green = 1f;
	public static float blue = 1f;
	
	float counter;
	int location = 1;
	string status;
	string tips1;
	string tips2;
	string tips3;
	float textDuration;
	
	string text1 = "I can rotate by sliding my thumb on bottom right area";
	string text2 = "I can move using the joystick on bottom left";
	string text3 = "I can shoot or launch grenade with the red buttons on the right";
	object[] textArray = new object[3];

	int alienSpawned;
	float nextLevelDelay;
	int remainingAliens;
	
	void Start ()
	{		
		textDuration = -20;
		textArray[0] = text1;
		textArray[1] = text2;
		textArray[2] = text3;
		
		// SetText sets textDuration back to 0, so the opening tips clear after 10 seconds.
		SetText(textArray);
		
		alienHealth = level;
		alienSpeed = level;
		if(alienSpeed > 12)
			alienSpeed = 12;
		// The quota equals the level, so level 3 spawns 3 aliens.
		maxAliens = level;
		
		// The shared live count is reset so the kill arithmetic starts from zero.
		GameScript.numAliens = 0;
		alienSpawned = 0;
		nextLevelDelay = 0;
		
		red = Random.value;
		green = Random.value;
		blue = Random.value;
	}
	
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.LoadLevel("Menu");
		
		// GameOver
		if(GameScript.health <= 0)
		{
			GameScript.health = 0;
			
			// Game over waits 7 seconds after health reaches 0.
			nextLevelDelay += Time.deltaTime;
			if(nextLevelDelay > 7)
			{
				Application.LoadLevel("GameOver");
				return;
			}
		}
		
		// Level complete
		if(alienSpawned - GameScript.numAliens == maxAliens)
		{
			nextLevelDelay += Time.deltaTime;
			if(nextLevelDelay > 8)
			{
				// After 8 seconds the LevelComplete scene loads, and level is not changed here.
				Application.LoadLevel("LevelComplete");
				return;
			}
		}
		
		
		// Spawn aliens every 5 sec
		if(alienSpawned < maxAliens)
		{
			counter += Time.deltaTime;
			GameObject lastSpawned = null;
			
			if(counter > 5)
			{
				counter = 0;
				
				// rand is 1 to 4, and every branch makes the same instance at telePortal, so
				// lastSpawned is always set below.
				int rand = Random.Range(1, 5);
				if(rand == 1)
					lastSpawned = (GameObject)Instantiate(alienPrefab, telePortal.transform.position, Quaternion.identity);
				else if(rand == 2)
					lastSpawned = (GameObject)Instantiate(alienPrefab, telePortal.transform.position, Quaternion.identity);
				else if(rand == 3)
					lastSpawned = (GameObject)Instantiate(alienPrefab, telePortal.transform.position, Quaternion.identity);
				else if(rand == 4)
					lastSpawned = (GameObject)Instantiate(alienPrefab, telePortal.transform.position, Quaternion.identity);
					
				Vector3 position = lastSpawned.transform.position;
				// Each new alien is moved to height 30 above the portal position.
				position.y = 30;
				lastSpawned.transform.position = position;
				
				GameScript.numAliens++;
				alienSpawned++;
				
				location++;
				if(location > 4)
					location = 1;
			}
		}
		
		
		// Blood spatter
		if(showGuiBloodSplatter)
			guiBloodSplatter.active = true;
		else
			guiBloodSplatter.active = false;
		
		guiTextHealth.text = GameScript.health+"";
		guiTextAmmo.text = GameScript.ammo+"";
		guiTextGrenade.text = GameScript.grenade+"";
		// Remaining is the quota minus kills (spawned minus alive). It is not clamped here.
		remainingAliens = maxAliens - (alienSpawned - GameScript.numAliens);
		guiTextNumAliens.text = remainingAliens+"";
		
		// The status line also shows the quota, speed and health derived from the level.
		status = "Level: "+level+"   MaxAliens: "+maxAliens+"   AlienSpeed: "+alienSpeed+"   AlienHealth: "+alienHealth;
		guiTextStatus.text = status;
		
		
		// Set Tips1, Tips2, Tips3
		if(textDuration < 10)
			textDuration += Time.deltaTime;
		if(textDuration >= 10)
		{
			guiTextTips1.text = "";
			guiTextTips2.text = "";
			guiTextTips3.text = "";
		}
	}
	
	/// <summary>
	/// Resets the tip timer and shows the first three entries as strings. The array needs at least
	/// three entries.
	/// </summary>
	public void SetText(object[] textArray)
	{
		textDuration = 0;
		
		guiTextTips1.text = textArray[0] as string;
		guiTextTips2.text = textArray[1] as string;
		guiTextTips3.text = textArray[2] as string;
	}
	
}
