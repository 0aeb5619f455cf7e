/*
 * Drives the menu and the screens between levels by tapping screen points, and checks the scene
 * Engine loads, the log, button textures and the saved level. Each test starts with Play.Load,
 * which also clears the log and sets the saved level.
 */
using UnityEngine;
using Xunit;

/// <summary>The menu and the screens between levels.</summary>
public class MenuTests
{
	[Fact]
	public void PlayPlaysItsSoundDarkensAndLoadsMain()
	{
		// Tapping Play at 400,370 logs its click, turns the button's colour black and loads Main
		// within the same call.
		Play.Load("Menu");
		var button = Play.Named("Play").guiTexture;
		Host.Tap(400, 370);
		Assert.Contains("sound click from Play", Engine.log);
		Assert.Equal(Color.black, button.color);
		Assert.Equal("Main", Engine.scene);
	}

	[Fact]
	public void PlayLevelOneShowsItsTouchedTextureAndLoadsMain()
	{
		Play.Load("Menu");
		var button = Play.Named("PlayLevel1").guiTexture;
		Host.Tap(400, 300);
		Assert.Equal("touchedTex", button.texture.name);
		Assert.Equal("Main", Engine.scene);
	}

	[Fact]
	public void ResetSavesLevelOneOnYesAndOkOrNoGoBackToMenu()
	{
		// Reset at 400,230 opens the Reset scene. 475,286 confirms, writing level 1 to both
		// GameScript and the saved prefs, and 475,190 then returns to the menu.
		Play.Load("Menu", 3);
		GameScript.level = 3;
		Host.Tap(400, 230);
		Assert.Equal("Reset", Engine.scene);
		Assert.True(Play.Drawn("ARE YOU SURE YOU WANT TO RESTART FROM LEVEL 1?"));
		Host.Tap(475, 286);
		Assert.Equal(1, GameScript.level);
		Assert.Equal(1, PlayerPrefs.GetInt("AlienCounterStrike_Level"));
		Assert.True(Play.Drawn("SUCCESSFULLY RESET TO LEVEL 1"));
		Host.Tap(475, 190);
		Assert.Equal("Menu", Engine.scene);

		// In the second pass the saved level is 3 again, and the tap at 475,190 answers the
		// question itself, going back to Menu with 3 kept.
		PlayerPrefs.SetInt("AlienCounterStrike_Level", 3);
		Host.Tap(400, 230);
		Host.Tap(475, 190);
		Assert.Equal("Menu", Engine.scene);
		Assert.Equal(3, PlayerPrefs.GetInt("AlienCounterStrike_Level"));
	}

	[Fact]
	public void QuitEndsTheGame()
	{
		Play.Load("Menu");
		Host.Tap(400, 90);
		Assert.Contains("Quit", Engine.log);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void MoreAppsShowsTheAppWallUrl()
	{
		Play.Load("Menu");
		Host.Tap(400, 160);
		Assert.Contains("OpenURL http://ad.leadboltads.net/show_app_wall?section_id=YOUR_SECTION_ID", Engine.log);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void LevelCompleteButtonsLoadMainOrMenu()
	{
		Play.Load("LevelComplete");
		Host.Tap(475, 291);
		Assert.Equal("Main", Engine.scene);
		Play.Load("LevelComplete");
		Host.Tap(475, 195);
		Assert.Equal("Menu", Engine.scene);
		Play.Load("LevelComplete");
		Host.Tap(150, 90);
		Assert.Equal("Main", Engine.scene);
	}

	[Fact]
	public void PlayAgainRefillsHealthAndAmmoAndLoadsMain()
	{
		// Play again at 400,240 sets health to 100, numAliens to 0 and ammo to 30 from 3. The
		// second run shows 45 rounds stay 45.
		Play.Load("GameOver");
		GameScript.health = 0;
		GameScript.numAliens = 4;
		GameScript.ammo = 3;
		Host.Tap(400, 240);
		Assert.Equal(100, GameScript.health);
		Assert.Equal(0, GameScript.numAliens);
		Assert.Equal(30, GameScript.ammo);
		Assert.Equal("Main", Engine.scene);

		Play.Load("GameOver");
		GameScript.ammo = 45;
		Host.Tap(400, 240);
		Assert.Equal(45, GameScript.ammo);
	}

	[Fact]
	public void AllLevelCompleteButtons()
	{
		// At saved level 4: 420,314 goes to GamePromo, 420,266 restarts at level 1 in both places,
		// and 395,218 goes to Menu.
		Play.Load("AllLevelComplete", 4);
		Host.Tap(420, 314);
		Assert.Equal("GamePromo", Engine.scene);
		Play.Load("AllLevelComplete", 4);
		Host.Tap(420, 266);
		Assert.Equal(1, GameScript.level);
		Assert.Equal(1, PlayerPrefs.GetInt("AlienCounterStrike_Level"));
		Assert.Equal("Main", Engine.scene);
		Play.Load("AllLevelComplete", 4);
		Host.Tap(395, 218);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void GamePromoShowsTheStoreUrlBackRaisesTheLevelEscapeGoesToMenu()
	{
		Play.Load("GamePromo");
		Host.Tap(400, 275);
		Assert.Contains("OpenURL market://details?id=com.blogspot.lanritix.alienstrike3d", Engine.log);
		// The tap at 395,133 raises the level from 4 to 5 and loads AllLevelComplete.
		GameScript.level = 4;
		Host.Tap(395, 133);
		Assert.Equal(5, GameScript.level);
		Assert.Equal("AllLevelComplete", Engine.scene);
		Play.Load("GamePromo");
		Host.Key(KeyCode.Escape);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void HarmlessMistakesChangeNothing()
	{
		Play.Load("Menu");
		Engine.log.Clear();
		// 10,470 hits no button, so the scene stays and nothing is logged. Loading an unknown
		// scene only logs, and keeps the same objects in the same order.
		Host.Tap(10, 470);
		Assert.Equal("Menu", Engine.scene);
		Assert.Empty(Engine.log);
		var objects = Engine.objects.ToArray();
		Engine.Load("Nowhere");
		Assert.Contains("LoadLevel: no scene named Nowhere", Engine.log);
		Assert.Equal("Menu", Engine.scene);
		Assert.Equal(objects, Engine.objects);
	}
}
