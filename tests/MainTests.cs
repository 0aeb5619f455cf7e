/*
 * Plays the Main scene through the test host. Each test loads a level with Play.Load, which sets
 * health, ammo, grenades, the saved level and the random seed. It then advances game time with
 * Host.Wait or Play.Until and gives input as taps at screen points: 720,100 is Play.Fire and
 * 720,220 is Play.ThrowGrenade. Assertions read the shared GameScript statics, Engine's object
 * list, scene and log, GUIText labels, and the clip playing on a named child's animation. Since
 * those statics are shared, every test starts from Play.Load and the tests run one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The Main level, played with touches and frames.</summary>
public class MainTests
{
	/// <summary>
	/// The player is looked up again on every use, so it follows whichever active object holds the
	/// Player tag after a load.
	/// </summary>
	static GameObject Player { get { return GameObject.FindWithTag("Player"); } }

	/// <summary>
	/// This follows Engine.objects order, so it gives the earliest-listed alien still alive, not
	/// the nearest one, and null when there is none. Tests copy it into a local so that later
	/// spawns cannot change which alien they watch.
	/// </summary>
	static GameObject FirstAlien { get { return Play.Tagged("Alien").FirstOrDefault(); } }

	[Fact]
	public void LevelOneSpawnsTenAliensAtThePortalsAtMostEightAlive()
	{
		Play.Load("Main", 1);
		// Health of 1000 keeps the player alive through the 80-second run, where each alien that
		// reaches the player costs 10.
		GameScript.health = 1000;
		Assert.Equal("Level: 1", Play.Text("guiTextStatus"));
		Assert.Equal("10", Play.Text("guiTextNumAliens"));
		Assert.Equal("30", Play.Text("guiTextAmmo"));
		Assert.Equal("Move: Use Joystick", Play.Text("guiTextTips2"));
		var seen = new HashSet<GameObject>();
		var most = 0;
		var start = Engine.time;
		// Frames run from 1 to just under 80 / deltaTime; at 0.02 s a frame that is about 4000
		// frames, just under 80 s of game time.
		for (int frame = 1; frame < 80 / Time.deltaTime; frame++)
		{
			Host.Wait(Time.deltaTime);
			// seen.Add returns true only for an alien not met before, so the checks run once per
			// alien, on its first frame alive.
			foreach (var alien in Play.Tagged("Alien").Where(seen.Add))
			{
				// Every alien must spawn at one of four x positions on the far line z = 180, with
				// the portal present.
				Assert.Contains(alien.transform.position.x, new float[] { 20, 73, 126, 180 });
				Assert.Equal(180, alien.transform.position.z);
				Assert.NotNull(Play.Named("TelePortal"));
				// The first spawn must come 5 s after the load's first frame; the 0.05 s slack is
				// two and a half frames on either side.
				if (seen.Count == 1)
					Assert.InRange(Engine.time - start, 4.95, 5.05);
			}
			most = System.Math.Max(most, Play.Tagged("Alien").Length);
			// Frame 800 is 16 s in at 0.02 s a frame, by which time the second tip must have
			// replaced the joystick tip.
			if (frame == 800)
				Assert.Equal("Killed Aliens will leave behind Ammo or Grenade Pickups", Play.Text("guiTextTips2"));
		}
		// Ten different aliens appear over the run, and most is the peak count alive in any one
		// frame, which must be exactly eight.
		Assert.Equal(10, seen.Count);
		Assert.Equal(8, most);
		// Escape returns to the menu within the same call, with no frame waited.
		Host.Key(KeyCode.Escape);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void AlienJumpsRunsOnLevelTwoAndReachingThePlayerCostsTenHealth()
	{
		Play.Load("Main", 2);
		Assert.True(Play.Until(() => FirstAlien != null, 6));
		var alien = FirstAlien;
		// A tenth of a second after the first spawn, the alien's model child plays jump; one
		// second later it has switched to run.
		Host.Wait(0.1f);
		Assert.Equal("jump", Play.Playing(alien, "monsterprefab"));
		Host.Wait(1);
		Assert.Equal("run", Play.Playing(alien, "monsterprefab"));
		// Health is polled for up to 30 s. When it first drops, exactly one hit of 10 must have
		// landed, with the grunt logged and attack playing.
		Assert.True(Play.Until(() => GameScript.health < 100, 30));
		Assert.Equal(90, GameScript.health);
		Assert.Contains("sound grunt from Player", Engine.log);
		Assert.Equal("attack", Play.Playing(alien, "monsterprefab"));
		// Two frames later the blood overlay is showing, and it is off again 0.6 s after that.
		Host.Wait(0.04f);
		Assert.True(Play.Named("GuiBloodSpatter").active);
		Host.Wait(0.6f);
		Assert.False(Play.Named("GuiBloodSpatter").active);
		// The alien is still present 0.64 s after its hit and gone by 1.14 s.
		Assert.Contains(alien, Engine.objects);
		Host.Wait(0.5f);
		Assert.DoesNotContain(alien, Engine.objects);
	}

	[Fact]
	public void TwoHitsKillAnAlienAndLeaveBlood()
	{
		Play.Load("Main", 1);
		// Fire is tapped only once the first alien has come nearer than z 95, which must happen
		// within 40 s.
		Assert.True(Play.Until(() => FirstAlien != null && FirstAlien.transform.position.z < 95, 40));
		var alien = FirstAlien;
		// Each shot plays gothit; a second later die plays, and two more seconds remove the alien.
		// Ammo ends at 28, the 30 from Play.Load less one per shot.
		Play.Fire();
		Assert.Equal("gothit", Play.Playing(alien, "monsterprefab"));
		Play.Fire();
		Assert.Equal("gothit", Play.Playing(alien, "monsterprefab"));
		Host.Wait(1);
		Assert.Equal("die", Play.Playing(alien, "monsterprefab"));
		Host.Wait(2);
		Assert.DoesNotContain(alien, Engine.objects);
		Assert.NotNull(Play.Named("BloodSplatter"));
		Assert.Equal(28, GameScript.ammo);
	}

	[Fact]
	public void FireShootsWithFlashAndRecoilAndOnlyClicksWithoutAmmo()
	{
		Play.Load("Main", 1);
		// This taps the same point as Play.Fire, with a third argument of 0.04. Straight after,
		// one round is spent, the shot sound comes from Fire, the player's M16 child plays
		// GunRecoil, and the muzzle flash replaces the crosshair.
		Host.Tap(720, 100, 0.04f);
		Assert.Equal(29, GameScript.ammo);
		Assert.Contains("sound shootSound from Fire", Engine.log);
		Assert.Equal("GunRecoil", Player.transform.Find("M16").animation.playing);
		Assert.True(Play.Named("MuzzleFlash").active);
		Assert.False(Play.Named("CrossHair").active);
		// After 0.06 s more the flash is off and the crosshair is back.
		Host.Wait(0.06f);
		Assert.False(Play.Named("MuzzleFlash").active);
		Assert.True(Play.Named("CrossHair").active);

		// The log is cleared first so that earlier entries cannot match; with no ammo a shot
		// spends nothing and logs only the click.
		GameScript.ammo = 0;
		Engine.log.Clear();
		Play.Fire();
		Assert.Equal(0, GameScript.ammo);
		Assert.Equal(new[] { "sound click from Fire" }, Engine.log);
	}

	[Fact]
	public void GrenadeArcsExplodesOnTheFloorAndItsBlastKillsAliens()
	{
		Play.Load("Main", 1);
		// The grenade is thrown only once the first alien is nearer than z 60.
		Assert.True(Play.Until(() => FirstAlien != null && FirstAlien.transform.position.z < 60, 40));
		var alien = FirstAlien;
		// numAliens is read before the throw so the kill can be checked as a drop of exactly one.
		var aliens = GameScript.numAliens;
		Play.ThrowGrenade();
		// One of the three grenades from Play.Load is spent at once.
		Assert.Equal(2, GameScript.grenade);
		Assert.Contains("sound swooshSound from GrenadeButton", Engine.log);
		var grenade = Play.Named("Grenade");
		var start = grenade.transform.position;
		Host.Wait(0.5f);
		// After half a second the grenade is both higher and further along z than where it
		// started, so the throw goes up and forward.
		Assert.True(grenade.transform.position.y > start.y && grenade.transform.position.z > start.z);
		// The explosion must sound within 2 s, and right after it the blast's x scale is still
		// under 10.
		Assert.True(Play.Until(() => Engine.log.Contains("sound explosionSound from Explosion"), 2));
		Assert.True(Play.Named("Blast").transform.localScale.x < 10);
		// The alien dies in the blast within 2 more seconds and leaves blood; the blast object
		// itself is gone within a further 2.5 s.
		Assert.True(Play.Until(() => !Engine.objects.Contains(alien), 2));
		Assert.Equal(aliens - 1, GameScript.numAliens);
		Assert.NotNull(Play.Named("BloodSplatter"));
		Assert.True(Play.Until(() => Play.Named("Blast") == null, 2.5f));

		// This is the same empty case as the gun: with no grenades the button only clicks, and no
		// Grenade object appears.
		GameScript.grenade = 0;
		Engine.log.Clear();
		Play.ThrowGrenade();
		Assert.Equal(0, GameScript.grenade);
		Assert.Equal(new[] { "sound click from GrenadeButton" }, Engine.log);
		Assert.Null(Play.Named("Grenade"));
	}

	/// <summary>Shoots the first alien twice once it is nearer than z.</summary>
	static void KillFirstAlienWithin(float z)
	{
		// The helper asserts, so the calling test fails here if no alien comes nearer than z
		// within 60 s. Two taps is the count that killed an alien in
		// TwoHitsKillAnAlienAndLeaveBlood.
		Assert.True(Play.Until(() => FirstAlien != null && FirstAlien.transform.position.z < z, 60));
		Play.Fire();
		Play.Fire();
	}

	[Fact]
	public void DeadAlienDropsAGrenadePickupUnderTwoGrenadesWhichThePlayerWalksInto()
	{
		Play.Load("Main", 1);
		// With no grenades the kill drops a grenade pickup. The alien dies nearer than z 6, so the
		// pickup lands where the standing player touches it, and the count jumps from 0 to 3.
		GameScript.grenade = 0;
		KillFirstAlienWithin(6);
		Assert.True(Play.Until(() => GameScript.grenade == 3, 4));
		Assert.Contains("sound pickup from Player", Engine.log);
		Assert.Empty(Play.Tagged("PickupGrenade"));
	}

	[Fact]
	public void AmmoPickupIsCollectedByShootingIt()
	{
		// Play.Load leaves 3 grenades, which is not under two, so this drop is ammo and no grenade
		// pickup appears.
		Play.Load("Main", 2);
		KillFirstAlienWithin(95);
		Assert.True(Play.Until(() => Play.Tagged("PickupAmmo").Any(), 4));
		Assert.Empty(Play.Tagged("PickupGrenade"));
		Assert.Equal(28, GameScript.ammo);
		// Shooting the pickup spends one round and the pickup adds 30: 28 − 1 + 30 = 57, with the
		// pickup sound coming from Fire rather than Player.
		Play.Fire();
		Assert.Equal(57, GameScript.ammo);
		Assert.Contains("sound pickup from Fire", Engine.log);
		Assert.Empty(Play.Tagged("PickupAmmo"));
	}

	[Fact]
	public void PickupsLeftLyingGoGrenadesAfterFiveSecondsAmmoAfterFifteen()
	{
		Play.Load("Main", 2);
		// One grenade is under two, so the drop is a grenade pickup. Its life, counted from the
		// frame it first appears, must fall between 4.9 and 5.1 s.
		GameScript.grenade = 1;
		KillFirstAlienWithin(95);
		Assert.True(Play.Until(() => Play.Tagged("PickupGrenade").Any(), 4));
		var pickup = Play.Tagged("PickupGrenade")[0];
		Host.Wait(4.9f);
		Assert.Contains(pickup, Engine.objects);
		Host.Wait(0.2f);
		Assert.DoesNotContain(pickup, Engine.objects);

		// With three grenades the next drop is ammo, and its life falls between 14.9 and 15.1 s.
		GameScript.grenade = 3;
		KillFirstAlienWithin(95);
		Assert.True(Play.Until(() => Play.Tagged("PickupAmmo").Any(), 4));
		pickup = Play.Tagged("PickupAmmo")[0];
		Host.Wait(14.9f);
		Assert.Contains(pickup, Engine.objects);
		Host.Wait(0.2f);
		Assert.DoesNotContain(pickup, Engine.objects);
	}

	[Fact]
	public void LevelThreeAliensStopToShootAndAShotThatHitsCostsTenHealth()
	{
		// Waits up to 40 s on level 3 for any alien whose model plays attack, then records where
		// that alien stopped.
		Play.Load("Main", 3);
		Assert.True(Play.Until(() => Play.Tagged("Alien").Any(a => Play.Playing(a, "monsterprefab") == "attack"), 40));
		var alien = Play.Tagged("Alien").First(a => Play.Playing(a, "monsterprefab") == "attack");
		var stop = alien.transform.position;
		// Half a second later the alien has not moved at all, since Vector3 equality is exact. A
		// WeaponCube shot appears within 0.6 s at height 2, to zero decimal places.
		Host.Wait(0.5f);
		Assert.Equal(stop, alien.transform.position);
		Assert.True(Play.Until(() => Play.Named("WeaponCube") != null, 0.6f));
		Assert.Equal(2, Play.Named("WeaponCube").transform.position.y, 0);

		// Each shot's first-seen time is kept, and any shot still in the scene must be no older
		// than 3.01 s.
		var fired = new Dictionary<GameObject, double>();
		Assert.True(Play.Until(() =>
		{
			foreach (var shot in Engine.objects.Where(g => g.name == "WeaponCube"))
				if (!fired.ContainsKey(shot))
					fired[shot] = Engine.time;
			Assert.All(fired.Where(f => Engine.objects.Contains(f.Key)), f => Assert.InRange(Engine.time - f.Value, 0, 3.01));
			return GameScript.health < 100;
		}, 40));
		// One hit costs exactly 10 and sets the blood overlay flag, and when it lands no alien is
		// nearer than z 3.
		Assert.Equal(90, GameScript.health);
		Assert.Contains("sound grunt from Player", Engine.log);
		Assert.True(GameScript.showGuiBloodSplatter);
		Assert.All(Play.Tagged("Alien"), a => Assert.True(a.transform.position.z > 3));

		// High health and ammo let the player shoot every alien in the level without dying or
		// running dry.
		GameScript.health = 100000;
		GameScript.ammo = 100000;
		// Under this seed one alien rolls its attack just before it is killed.
		UnityEngine.Random.seed = 6;
		var dying = new Dictionary<GameObject, Vector3>();
		// Fires every frame and records where each alien is when its model first plays die. From
		// then until the alien is removed, it must neither move nor change clip. Ten dying aliens
		// ends the loop.
		Assert.True(Play.Until(() =>
		{
			Play.Fire();
			foreach (var dead in Play.Tagged("Alien").Where(a => Play.Playing(a, "monsterprefab") == "die"))
				if (!dying.ContainsKey(dead))
					dying[dead] = dead.transform.position;
			Assert.All(dying.Where(d => Engine.objects.Contains(d.Key)), d =>
			{
				Assert.Equal(d.Value, d.Key.transform.position);
				Assert.Equal("die", Play.Playing(d.Key, "monsterprefab"));
			});
			return dying.Count == 10;
		}, 120));
	}

	[Fact]
	public void KillingTheLevelsAliensSavesTheNextLevelWhichPlaysNextAlsoAfterARestart()
	{
		Play.Load("Main", 1);
		// No shots are fired here; the aliens must run out on their own within 150 s. A reaching
		// alien is removed, as AlienJumpsRuns shows, and 1000 health outlasts ten hits of 10.
		GameScript.ammo = 1000;
		GameScript.health = 1000;
		// Both the counter and its on-screen label must read 0.
		Assert.True(Play.Until(() => GameScript.numAliens == 0 && Play.Text("guiTextNumAliens") == "0", 150));
		// LevelComplete loads between 4.9 and 5.1 s later, with level 2 in GameScript and in the
		// saved prefs.
		Host.Wait(4.9f);
		Assert.Equal("Main", Engine.scene);
		Host.Wait(0.2f);
		Assert.Equal("LevelComplete", Engine.scene);
		Assert.Equal(2, GameScript.level);
		Assert.Equal(2, PlayerPrefs.GetInt("AlienCounterStrike_Level"));
		// Tapping 475,291 on LevelComplete loads Main, which shows level 2 after one frame.
		Host.Tap(475, 291);
		Host.Wait(Time.deltaTime);
		Assert.Equal("Level: 2", Play.Text("guiTextStatus"));

		// The static is put back to 1 before the menu's Play tap, yet Main shows level 2, so the
		// level played comes from the saved value.
		GameScript.level = 1;
		Engine.Load("Menu");
		Host.Tap(400, 370);
		Host.Wait(Time.deltaTime);
		Assert.Equal("Level: 2", Play.Text("guiTextStatus"));
	}

	[Fact]
	public void AtZeroHealthGameOverLoadsSevenSecondsLater()
	{
		Play.Load("Main", 2);
		// Ten health is one hit. GameOver must load between 6.9 and 7.1 s after health first
		// reaches 0 or below, with the label at 0 until then.
		GameScript.health = 10;
		Assert.True(Play.Until(() => GameScript.health <= 0, 30));
		Host.Wait(6.9f);
		Assert.Equal("0", Play.Text("guiTextHealth"));
		Assert.Equal("Main", Engine.scene);
		Host.Wait(0.2f);
		Assert.Equal("GameOver", Engine.scene);
	}

	[Fact]
	public void LevelFourBossWaitsThenWalksAndShootsAndThreeHundredHitsKillIt()
	{
		Play.Load("Main", 4);
		GameScript.health = 100000;
		GameScript.ammo = 100000;
		// Single asserts there is exactly one boss, starting at (100, 3, 180) under the portal at
		// y 3.73.
		var boss = Play.Tagged("AlienBoss").Single();
		Assert.Equal(new Vector3(100, 3, 180), boss.transform.position);
		Assert.Equal(new Vector3(100, 3.73f, 180), Play.Named("TelePortal").transform.position);
		var spawnedAt = new HashSet<float>();
		var seen = new HashSet<GameObject>();
		// Phase one fires every frame and notes the x position of each new alien, ending when the
		// first tip reads Watch Out!.
		Assert.True(Play.Until(() =>
		{
			// While canBossMove is false the boss must stay at z 180; once it is true, the check
			// compares z with itself and always passes.
			Assert.Equal(GameScript.canBossMove ? boss.transform.position.z : 180, boss.transform.position.z);
			Play.Fire();
			foreach (var alien in Play.Tagged("Alien").Where(seen.Add))
				spawnedAt.Add(alien.transform.position.x);
			return Play.Text("guiTextTips1") == "Watch Out!";
		}, 400));
		// Exactly 31 aliens spawn, and their spawn x values must be exactly the set 20, 50, 150,
		// 180.
		Assert.Equal(31, seen.Count);
		Assert.Equal(new HashSet<float> { 20, 50, 150, 180 }, spawnedAt);

		// Phase two keeps firing. seen is reused, so each WeaponBoss object is counted once, while
		// bossHits is recounted every frame as the small splats present at y 3.82. The phase ends
		// when the CaveWorm child plays dead.
		var bossHits = 0;
		var bossShots = 0;
		Assert.True(Play.Until(() =>
		{
			Play.Fire();
			bossShots += Engine.objects.Count(g => g.name == "WeaponBoss" && seen.Add(g));
			bossHits = Engine.objects.Count(g => g.name == "BloodSplatterSmall" && g.transform.position.y == 3.82f);
			return Play.Playing(boss, "CaveWorm") == "dead";
		}, 400));
		// By its death the boss has walked past z 100, has fired at least once, and exactly 300
		// such splats are present.
		Assert.True(boss.transform.position.z < 100);
		Assert.True(bossShots > 0);
		Assert.Equal(300, bossHits);

		// For 4.9 s after death the boss must not move, leave dead or fire anything new; Until
		// returning false means none of these happened.
		var deadAt = boss.transform.position;
		Assert.False(Play.Until(() => !boss.transform.position.Equals(deadAt) || Play.Playing(boss, "CaveWorm") != "dead"
			|| Engine.objects.Any(g => g.name == "WeaponBoss" && seen.Add(g)), 4.9f));
		// At 5 s isBossDead is set and the boss is gone. The pickup count then holds for 1.5 s,
		// and AllLevelComplete loads within 4 s more.
		Host.Wait(0.1f);
		Assert.True(GameScript.isBossDead);
		Assert.DoesNotContain(boss, Engine.objects);
		var pickups = Play.Tagged("PickupAmmo").Length + Play.Tagged("PickupGrenade").Length;
		Host.Wait(1.5f);
		Assert.Equal(pickups, Play.Tagged("PickupAmmo").Length + Play.Tagged("PickupGrenade").Length);
		Assert.True(Play.Until(() => Engine.scene == "AllLevelComplete", 4));
	}

	[Fact]
	public void JoystickSwaysTheGunAndTheCamerasFollowThePlayer()
	{
		Play.Load("Main", 1);
		var gun = Player.transform.Find("M16");
		// These are taps at x 100. At y 120 the gun stays idle, y 170 makes it sway, and after the
		// tap the left joystick is back at zero.
		Host.Tap(100, 120, 0.2f);
		Assert.Null(gun.animation.playing);
		Host.Tap(100, 170, 0.2f);
		Assert.Equal("GunSway", gun.animation.playing);
		Assert.Equal(Vector2.zero, Player.GetComponent<PlayerManager>().joystickLeft.position);
		// Playing idle first means the next GunSway can only come from the y 30 tap.
		gun.animation.Play("idle");
		Host.Tap(100, 30, 0.2f);
		Assert.Equal("GunSway", gun.animation.playing);

		// The camera is pitched and the player placed by hand. One frame later the gun copies the
		// camera's rotation x, and the map camera sits 100 above the player, pitched 90 with yaw
		// 90. The marker stands at the player and faces +x.
		var camera = Play.Named("Main Camera").transform;
		camera.eulerAngles = new Vector3(20, 0, 0);
		Player.transform.position = new Vector3(50, 1, 30);
		Player.transform.eulerAngles = new Vector3(0, 90, 0);
		Host.Wait(Time.deltaTime);
		Assert.Equal(camera.rotation.x, gun.rotation.x);
		var map = Play.Named("Map Camera").transform;
		Assert.Equal(new Vector3(50, 100, 30), map.position);
		Assert.Equal(90, map.eulerAngles.x, 1);
		Assert.Equal(90, map.eulerAngles.y, 1);
		var marker = Play.Named("Map Marker").transform;
		Assert.Equal(Player.transform.position, marker.position);
		Assert.Equal(1, marker.forward.x, 3);
	}
}
