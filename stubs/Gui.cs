// Stand-in for Unity's GUI, input, media and platform services (GUI, GUIStyle, GUITexture, GUIText,
// Texture2D, AudioClip, AudioSource, Animation, Light, Input, Touch, Application, PlayerPrefs, Debug).
// Nothing is drawn or played: GUI calls are recorded and sounds, URLs and quitting are log lines.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class GUIStyle
	{
	}

	/// <summary>
	/// Records what is drawn each frame; a button is pressed when a touch began inside it this frame
	/// (GUI y runs down from the top, touch y up from the bottom).
	/// </summary>
	public static class GUI
	{
		public static readonly List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();

		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			drawn.Add(("label", position, text));
		}

		public static bool Button(Rect position, string text, GUIStyle style = null)
		{
			drawn.Add(("button", position, text));
			return Input.touches.Any(t => t.phase == TouchPhase.Began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}
	}

	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture2D texture;
		public Rect pixelInset;

		/// <summary>The inset moved by transform.position x screen width, y screen height.</summary>
		public Rect GetScreenRect()
		{
			var position = transform.position;
			return new Rect(pixelInset.x + position.x * Screen.width, pixelInset.y + position.y * Screen.height, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition)
		{
			return GetScreenRect().Contains(screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	/// <summary>A blank placeholder: the art is not here.</summary>
	public class Texture2D : Object
	{
	}

	/// <summary>A blank placeholder: the sound is not here.</summary>
	public class AudioClip : Object
	{
	}

	/// <summary>A blank placeholder.</summary>
	public class Light : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("sound " + (clip != null ? clip.name : "none") + " from " + gameObject.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Debug.Log("sound " + (clip != null ? clip.name : "none") + " at " + position);
		}
	}

	public class Animation : Behaviour
	{
		/// <summary>The clip played last, for the host to show.</summary>
		public string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>The host sets the touches and keys of the current frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode[] keysDown = new KeyCode[0];

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}
	}

	public static class Application
	{
		/// <summary>The level loads at the end of the frame.</summary>
		public static void LoadLevel(string name)
		{
			Engine.levelToLoad = name;
		}

		/// <summary>The ad wall and the store are not rebuilt: the URL is shown, not opened.</summary>
		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	/// <summary>Kept in a file beside the running program, so the values last from run to run.</summary>
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			var values = Read();
			values[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	/// <summary>Each line goes to the console and stays in Engine.log.</summary>
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
			Engine.log.Add(message.ToString());
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}
}
