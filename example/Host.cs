// The host's part, which the Unity player does on a device: loads a scene by name, runs the
// frames, feeds the typed touches and keys, and shows the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "Menu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try
			{
				switch (words.FirstOrDefault())
				{
					case null:
						break;
					case "tap":
						Tap(float.Parse(words[1]), float.Parse(words[2]), words.Length > 3 ? float.Parse(words[3]) : 0);
						break;
					case "key":
						Key(Enum.Parse<KeyCode>(words[1], true));
						break;
					case "wait":
						Wait(float.Parse(words[1]));
						break;
					case "show":
						Show();
						break;
					default:
						throw new FormatException();
				}
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				Console.WriteLine("commands: tap X Y [S], key escape, wait S, show");
			}
		}
	}

	/// <summary>
	/// A touch at screen pixel X,Y (from the bottom left) begins, is held S seconds (at least one
	/// frame), then ends.
	/// </summary>
	public static void Tap(float x, float y, float seconds = 0)
	{
		var touch = new Touch { position = new Vector2(x, y), phase = TouchPhase.Began };
		Frame(touch);
		touch.phase = TouchPhase.Stationary;
		for (int i = 1; i < Frames(seconds); i++)
			Frame(touch);
		touch.phase = TouchPhase.Ended;
		Frame(touch);
	}

	/// <summary>The key is down for one frame.</summary>
	public static void Key(KeyCode key)
	{
		Input.keysDown = new[] { key };
		Frame();
		Input.keysDown = new KeyCode[0];
	}

	public static void Wait(float seconds)
	{
		for (int i = 0; i < Frames(seconds); i++)
			Frame();
	}

	static int Frames(float seconds)
	{
		return (int)Math.Round(seconds / Time.deltaTime);
	}

	static void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		Engine.Step();
		Input.touches = new Touch[0];
	}

	/// <summary>
	/// The scene's name, the GUI drawn last frame, each GUITexture and GUIText, and each other
	/// object that is tagged or holds a script, collider or rigidbody, with its position and the
	/// animation it or a child plays.
	/// </summary>
	public static void Show()
	{
		Console.WriteLine("scene " + Engine.scene);
		foreach (var drawn in GUI.drawn)
			Console.WriteLine(drawn.kind + " \"" + drawn.text + "\" " + drawn.rect);
		foreach (var g in Engine.objects.Where(o => o.active))
		{
			var texture = g.guiTexture;
			if (texture != null)
				Console.WriteLine("texture " + g.name + " " + texture.GetScreenRect() + " " + texture.color + (texture.texture != null ? " " + texture.texture.name : ""));
			var text = g.GetComponent<GUIText>();
			if (text != null)
				Console.WriteLine("text " + g.name + " \"" + text.text + "\"");
			if (texture != null || text != null || (g.tag == "Untagged" && g.GetComponent<MonoBehaviour>() == null && g.GetComponent<Collider>() == null && g.rigidbody == null))
				continue;
			var animation = new[] { g }.Concat(g.transform.Cast<Transform>().Select(t => t.gameObject)).Select(o => o.animation).FirstOrDefault(a => a != null && a.playing != null);
			Console.WriteLine((g.tag == "Untagged" ? "" : g.tag + " ") + g.name + " at " + g.transform.position + (animation != null ? " playing " + animation.playing : ""));
		}
	}
}
