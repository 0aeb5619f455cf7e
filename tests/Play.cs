using System;
using System.Linq;
using UnityEngine;

// GameScript's statics and the engine's scene are shared: one test at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Loads the example's scenes as the host does and reads what they hold.</summary>
static class Play
{
	static Play()
	{
		Scenes.Register();
	}

	/// <summary>
	/// A new game at this saved level: full health, 30 ammo, 3 grenades; then the first frame.
	/// </summary>
	public static void Load(string scene, int level = 1)
	{
		PlayerPrefs.SetInt("AlienCounterStrike_Level", level);
		GameScript.health = 100;
		GameScript.ammo = 30;
		GameScript.grenade = 3;
		UnityEngine.Random.seed = 1;
		Engine.quit = false;
		Engine.log.Clear();
		Engine.Load(scene);
		Host.Wait(Time.deltaTime);
	}

	public static GameObject Named(string name)
	{
		return Engine.objects.FirstOrDefault(g => g.name == name);
	}

	public static GameObject[] Tagged(string tag)
	{
		return Engine.objects.Where(g => g.tag == tag).ToArray();
	}

	public static string Text(string name)
	{
		return Named(name).GetComponent<GUIText>().text;
	}

	public static string Playing(GameObject g, string child)
	{
		return g.transform.Find(child).animation.playing;
	}

	public static bool Drawn(string text)
	{
		return GUI.drawn.Any(d => d.text == text);
	}

	/// <summary>Runs frames until the condition holds; false if it never does within seconds.</summary>
	public static bool Until(Func<bool> condition, float seconds)
	{
		for (int frame = 0; frame < seconds / Time.deltaTime; frame++)
		{
			if (condition())
				return true;
			Host.Wait(Time.deltaTime);
		}
		return condition();
	}

	public static void Fire()
	{
		Host.Tap(720, 100);
	}

	public static void ThrowGrenade()
	{
		Host.Tap(720, 220);
	}
}
