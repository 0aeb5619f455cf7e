// The host's scene table: what the editor's scenes held, with just the objects, tags, names and
// fields that the scripts look up or use. Sounds and art are blank placeholders named after the
// field that holds them; sizes and places are the host's.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Reset"] = () => Make("Reset", Vector3.zero, typeof(AudioSource), typeof(Reset));
		Engine.scenes["LevelComplete"] = () =>
		{
			Make("GoNextLevel", Vector3.zero, typeof(AudioSource), typeof(GoNextLevel));
			Pad("NextLevel", 50, 50, 200, 80, typeof(ButtonPlayNextLevelScript));
		};
		Engine.scenes["GameOver"] = () => Pad("PlayAgain", 300, 200, 200, 80, typeof(AudioSource), typeof(ButtonPlayAgainScript));
		Engine.scenes["AllLevelComplete"] = () => Make("AllLevelComplete", Vector3.zero, typeof(AudioSource), typeof(AllLevelComplete));
		Engine.scenes["GamePromo"] = () => Pad("Promo", 250, 200, 300, 150, typeof(AudioSource), typeof(ButtonPromoAlienStrike3D));
		Engine.scenes["Congrat"] = () => Make("Congrat", Vector3.zero, typeof(CongratScript));
		Engine.scenes["Main"] = MainLevel;
		Engine.scenes["MainOld"] = MainOld;
		Engine.scenes["Zombie"] = Zombie;
	}

	static void Menu()
	{
		Pad("Play", 300, 340, 200, 60, typeof(AudioSource), typeof(ButtonPlayScript));
		Pad("PlayLevel1", 300, 270, 200, 60, typeof(ButtonPlayLevel1Script));
		Pad("Reset", 300, 200, 200, 60, typeof(AudioSource), typeof(ButtonReset));
		Pad("MoreApps", 300, 130, 200, 60, typeof(AudioSource), typeof(ButtonMoreAppWallHtmlScript));
		Pad("Quit", 300, 60, 200, 60, typeof(AudioSource), typeof(ButtonQuitScript));
	}

	/// <summary>
	/// The player looks along z at the four portals (x 20..180, z 180).
	/// </summary>
	static void MainLevel()
	{
		var game = Level(typeof(GameScript), new Vector3(100, 1, 0)).GetComponent<GameScript>();
		game.telePortalPrefab = Engine.MakePrefab(Make("TelePortal", Vector3.zero, typeof(Teleportal)));
		game.alienBossPrefab = Boss();
		var player = GameObject.FindWithTag("Player");
		var gun = player.transform.Find("M16").gameObject;
		var camera = Make("Main Camera", new Vector3(100, 2, 0));
		gun.AddComponent<GunElevate>().myCamera = camera;
		var map = Make("Map Camera", new Vector3(100, 100, 0), typeof(CameraMap));
		map.transform.eulerAngles = new Vector3(90, 0, 0);
		map.GetComponent<CameraMap>().player = player.transform;
		var marker = Make("Map Marker", player.transform.position, typeof(FollowTransform)).GetComponent<FollowTransform>();
		marker.targetTransform = player.transform;
		marker.faceForward = true;
		var floor = Box(Make("Floor", new Vector3(100, -0.5f, 100), typeof(BoxCollider)), 400, 1, 400);
		floor.tag = "Floor";

		var fire = Pad("Fire", 660, 40, 120, 120, typeof(AudioSource), typeof(ButtonFire)).GetComponent<ButtonFire>();
		fire.player = player;
		fire.gun = gun;
		fire.gameScriptHolder = game.gameObject;
		fire.muzzleFlashHolder = Child(gun, Make("MuzzleFlashHolder", gun.transform.position));
		fire.muzzleFlash = Child(fire.muzzleFlashHolder, Make("MuzzleFlash", gun.transform.position));
		fire.muzzleFlash.active = false;
		fire.crossHair = Pad("CrossHair", 390, 230, 20, 20);

		var grenadeButton = Pad("GrenadeButton", 660, 180, 120, 80, typeof(AudioSource), typeof(ButtonGrenade)).GetComponent<ButtonGrenade>();
		grenadeButton.myCamera = camera.transform;
		var grenade = Box(Make("Grenade", Vector3.zero, typeof(Rigidbody), typeof(BoxCollider), typeof(Grenade)), 0.4f, 0.4f, 0.4f);
		var explosion = Make("Explosion", Vector3.zero, typeof(AudioSource), typeof(Explosion));
		var blast = Make("Blast", Vector3.zero, typeof(BoxCollider), typeof(Blaster));
		blast.GetComponent<BoxCollider>().isTrigger = true;
		explosion.GetComponent<Explosion>().blastPrefab = Engine.MakePrefab(blast);
		grenade.GetComponent<Grenade>().explosionPrefab = Engine.MakePrefab(explosion);
		grenadeButton.grenadePrefab = Engine.MakePrefab(grenade);
	}

	static void MainOld()
	{
		var game = Level(typeof(GameScriptOld), new Vector3(100, 1, 150)).GetComponent<GameScriptOld>();
		game.telePortal = Make("TelePortal", new Vector3(100, 3.73f, 180));
	}

	/// <summary>
	/// The player stands in the trigger zone; the zombie's head starts 15 units ahead of it.
	/// </summary>
	static void Zombie()
	{
		var player = Box(Make("Player", new Vector3(0, 1, 0), typeof(CharacterController)), 2, 6, 2);
		player.tag = "Player";
		var zone = Box(Make("TriggerZone", new Vector3(0, 1, 0), typeof(BoxCollider), typeof(TriggerZone)), 4, 4, 4);
		zone.GetComponent<BoxCollider>().isTrigger = true;
		Child(zone, Box(Make("door", new Vector3(0, 1, 2), typeof(BoxCollider), typeof(Door)), 4, 4, 0.5f));
		var zombie = Make("Zombie", new Vector3(0, 1, 15), typeof(Rigidbody), typeof(Animation), typeof(ZombieBiped), typeof(ZombieForce), typeof(WalkSounder));
		zombie.rigidbody.useGravity = false;
		var head = Child(zombie, Box(Make("ZombieHead", new Vector3(0, 2, 15), typeof(BoxCollider), typeof(AudioSource), typeof(ZombieHead)), 1, 1, 1));
		head.tag = "Alien";
		head.GetComponent<BoxCollider>().isTrigger = true;
		head.GetComponent<ZombieHead>().pickupAmmo = Pickup("PickupAmmo");
		head.GetComponent<ZombieHead>().bloodSplatter = Engine.MakePrefab(Make("BloodSplatter", Vector3.zero));
	}

	/// <summary>
	/// The player with its gun and joystick, the holder of the level script with its texts, the
	/// blood splatter and the alien prefab.
	/// </summary>
	static GameObject Level(Type levelScript, Vector3 playerPosition)
	{
		var player = Box(Make("Player", playerPosition, typeof(CharacterController), typeof(AudioSource), typeof(PlayerManager)), 2, 6, 2);
		player.tag = "Player";
		Child(player, Make("M16", playerPosition + new Vector3(0.5f, 0.5f, 1), typeof(Animation)));
		var holder = Make("GameScriptHolder", Vector3.zero, levelScript);
		holder.tag = "GameScriptHolder";
		var manager = player.GetComponent<PlayerManager>();
		manager.gameScript = holder;
		manager.joystickLeft = Pad("Joystick", 20, 20, 160, 160, typeof(Joystick)).GetComponent<Joystick>();
		var script = holder.GetComponent(levelScript);
		levelScript.GetField("guiBloodSplatter").SetValue(script, Pad("GuiBloodSpatter", 0, 0, Screen.width, Screen.height, typeof(GuiBloodSpatter)));
		levelScript.GetField("alienPrefab").SetValue(script, Alien());
		return holder;
	}

	/// <summary>
	/// Wide, as nothing here turns the player: its straight shots reach aliens from every portal.
	/// </summary>
	static GameObject Alien()
	{
		var alien = Creature("Alien", "monsterprefab", typeof(AlienBiped), 200, 2, 2);
		var biped = alien.GetComponent<AlienBiped>();
		biped.weaponCube = Shot("WeaponCube", typeof(WeaponCube));
		biped.bloodSplatterSmall = Engine.MakePrefab(Make("BloodSplatterSmall", Vector3.zero));
		biped.bloodSplatter = Splatter();
		return Engine.MakePrefab(alien);
	}

	static GameObject Boss()
	{
		var boss = Creature("AlienBoss", "CaveWorm", typeof(AlienBoss), 10, 6, 4);
		var script = boss.GetComponent<AlienBoss>();
		script.weaponBoss = Shot("WeaponBoss", typeof(WeaponBoss));
		script.bloodSplatterSmall = Engine.MakePrefab(Make("BloodSplatterSmall", Vector3.zero));
		script.bloodSplatter = Splatter();
		return Engine.MakePrefab(boss);
	}

	/// <summary>A box tagged with its name, with the script and an animated mesh child.</summary>
	static GameObject Creature(string name, string mesh, Type script, float width, float height, float depth)
	{
		var creature = Box(Make(name, Vector3.zero, typeof(BoxCollider), script), width, height, depth);
		creature.tag = name;
		Child(creature, Make(mesh, Vector3.zero, typeof(Animation)));
		return creature;
	}

	static Rigidbody Shot(string name, Type script)
	{
		var shot = Make(name, Vector3.zero, typeof(Rigidbody), typeof(BoxCollider), script);
		shot.rigidbody.useGravity = false;
		return Engine.MakePrefab(shot).rigidbody;
	}

	static GameObject Splatter()
	{
		var spatter = Make("BloodSplatter", Vector3.zero, typeof(BloodSpatter)).GetComponent<BloodSpatter>();
		spatter.pickupAmmo = Pickup("PickupAmmo", typeof(Pickup));
		spatter.pickupGrenade = Pickup("PickupGrenade", typeof(PickupGrenade));
		return Engine.MakePrefab(spatter.gameObject);
	}

	/// <summary>
	/// Wide like the aliens, and deep, so one dropped near the player lies where it stands.
	/// </summary>
	static GameObject Pickup(string tag, params Type[] scripts)
	{
		var pickup = Box(Make(tag, Vector3.zero, new[] { typeof(BoxCollider) }.Concat(scripts).ToArray()), 200, 2, 12);
		pickup.tag = tag;
		return Engine.MakePrefab(pickup);
	}

	/// <summary>
	/// An object with these components. Each script's AudioClip, Texture2D and GUIText fields get
	/// placeholders named after the field (a GUIText on a child), its buttonButton the object's own
	/// GUITexture; an AudioSource plays a click.
	/// </summary>
	static GameObject Make(string name, Vector3 position, params Type[] components)
	{
		var g = new GameObject(name);
		g.transform.position = position;
		foreach (var type in components)
		{
			var component = g.AddComponent(type);
			if (component is AudioSource)
				((AudioSource)component).clip = new AudioClip { name = "click" };
			if (!(component is MonoBehaviour))
				continue;
			foreach (var field in type.GetFields())
			{
				if (field.FieldType == typeof(AudioClip))
					field.SetValue(component, new AudioClip { name = field.Name });
				else if (field.FieldType == typeof(Texture2D))
					field.SetValue(component, new Texture2D { name = field.Name });
				else if (field.FieldType == typeof(GUIText))
					field.SetValue(component, Child(g, Make(field.Name, position, typeof(GUIText))).GetComponent<GUIText>());
				else if (field.Name == "buttonButton")
					field.SetValue(component, g.guiTexture);
			}
		}
		return g;
	}

	/// <summary>A GUITexture at this pixel inset, with these scripts.</summary>
	static GameObject Pad(string name, float x, float y, float width, float height, params Type[] scripts)
	{
		var pad = Make(name, Vector3.zero, new[] { typeof(GUITexture) }.Concat(scripts).ToArray());
		pad.guiTexture.pixelInset = new Rect(x, y, width, height);
		return pad;
	}

	static GameObject Box(GameObject g, float x, float y, float z)
	{
		g.GetComponent<BoxCollider>().size = new Vector3(x, y, z);
		return g;
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}
}
