/*
 * Loads scenes built for scripts that no game level uses. Each script's effect is checked through
 * the log, GameScript statics, animations, rigidbody velocity and the object list.
 */
using UnityEngine;
using Xunit;

/// <summary>The scripts that no game scene holds: Congrat, the zombie and its door, MainOld.</summary>
public class OtherScenesTests
{
	[Fact]
	public void CongratMainMenuButtonLoadsMenu()
	{
		Play.Load("Congrat");
		Assert.True(Play.Drawn("Go to Main Menu & use Options"));
		Host.Tap(500, 200);
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void PlayerEnteringTheTriggerZoneOpensTheDoor()
	{
		// Play is first touched only after this load, so its static constructor would register the
		// scenes too late; Register is called here first, and no Play.Load resets run.
		Scenes.Register();
		Engine.Load("Zombie");
		var door = Play.Named("door");
		Assert.True(door.active);
		Host.Wait(Time.deltaTime);
		Assert.False(door.active);
	}

	[Fact]
	public void ZombieWalksIsPushedRightThenLeftAndItsHeadHurtsThePlayer()
	{
		Play.Load("Zombie");
		var zombie = Play.Named("Zombie");
		Assert.Equal("Walk", zombie.animation.playing);
		Assert.Contains("counter 0.02", Engine.log);
		// 5.02 s in, the zombie is pushed to an x velocity of 20; 5.02 s later it is back to 0, to
		// three decimals.
		Host.Wait(5.02f);
		Assert.Equal(20, zombie.rigidbody.velocity.x, 3);
		Host.Wait(5.02f);
		Assert.Equal(0, zombie.rigidbody.velocity.x, 3);
		Assert.Equal(100, GameScript.health);
		// The head deals one hit of 10 within 5 s, logs its grunt and sets the blood flag, and the
		// zombie is removed between 0.9 and 1.1 s after the hit.
		Assert.True(Play.Until(() => GameScript.health < 100, 5));
		Assert.Equal(90, GameScript.health);
		Assert.Contains("sound grunt from ZombieHead", Engine.log);
		Assert.True(GameScript.showGuiBloodSplatter);
		Host.Wait(0.9f);
		Assert.Contains(zombie, Engine.objects);
		Host.Wait(0.2f);
		Assert.DoesNotContain(zombie, Engine.objects);
	}

	[Fact]
	public void DestroySelfOnTheHeadLeavesBloodAndAmmoAndRemovesTheZombie()
	{
		Play.Load("Zombie");
		GameScript.numAliens = 3;
		// DestroySelf runs on the head. One frame later numAliens goes from 3 to 2, blood and a
		// single ammo pickup appear, and both head and zombie are gone.
		Play.Named("ZombieHead").SendMessage("DestroySelf");
		Host.Wait(Time.deltaTime);
		Assert.Equal(2, GameScript.numAliens);
		Assert.NotNull(Play.Named("BloodSplatter"));
		Assert.Single(Play.Tagged("PickupAmmo"));
		Assert.Null(Play.Named("Zombie"));
		Assert.Null(Play.Named("ZombieHead"));
	}

	[Fact]
	public void WalkSounderPlaysTheFootstepWhereTheObjectStands()
	{
		Play.Load("Zombie");
		Play.Named("Zombie").SendMessage("walkSounder");
		// The zombie stands at (0, 1, 15) in this scene, which is where the footstep must sound.
		Assert.Contains("sound footstep at (0.0, 1.0, 15.0)", Engine.log);
	}

	[Fact]
	public void OldLevelShowsTipsSpawnsAtThePortalAndCompletesWhenAllAreDead()
	{
		// The old level sets its tip and status text on load and spawns one alien at (100, 30,
		// 180) within 5.1 s. After the hit of 10 the count reads 0 at 1.02 s, and LevelComplete
		// loads between 8.92 and 9.12 s after the hit.
		Play.Load("MainOld");
		Assert.Equal("I can move using the joystick on bottom left", Play.Text("guiTextTips2"));
		Assert.Equal("Level: 1   MaxAliens: 1   AlienSpeed: 1   AlienHealth: 1", Play.Text("guiTextStatus"));
		Assert.True(Play.Until(() => Play.Tagged("Alien").Length == 1, 5.1f));
		var alien = Play.Tagged("Alien")[0];
		Assert.Equal(new Vector3(100, 30, 180), alien.transform.position);
		Host.Wait(5);
		Assert.Equal("", Play.Text("guiTextTips2"));
		Assert.Single(Play.Tagged("Alien"));
		Assert.True(Play.Until(() => GameScript.health == 90, 10));
		Host.Wait(1.02f);
		Assert.Equal("0", Play.Text("guiTextNumAliens"));
		Host.Wait(7.9f);
		Assert.Equal("MainOld", Engine.scene);
		Host.Wait(0.2f);
		Assert.Equal("LevelComplete", Engine.scene);
	}

	[Fact]
	public void OldLevelAtZeroHealthLoadsGameOverSevenSecondsLater()
	{
		Play.Load("MainOld");
		// With health 0 from the start, GameOver loads between 6.9 and 7.1 s after the first
		// frame.
		GameScript.health = 0;
		Host.Wait(6.9f);
		Assert.Equal("MainOld", Engine.scene);
		Host.Wait(0.2f);
		Assert.Equal("GameOver", Engine.scene);
	}
}
