// Stand-in for the Unity player's frame loop, scene loading and messages: what the host (the
// example) calls to load a scene by name and run frames; not part of Unity's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The host's builders, by scene name.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> log = new List<string>();
		public static string scene;
		public static double time;
		public static bool quit;
		internal static string levelToLoad;
		internal static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
		}

		/// <summary>
		/// Removes the object and its children from the scene: it is only cloned from then on.
		/// </summary>
		public static GameObject MakePrefab(GameObject prefab)
		{
			objects.Remove(prefab);
			foreach (var child in prefab.transform.children)
				MakePrefab(child.gameObject);
			return prefab;
		}

		public static void Load(string name)
		{
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.Log("LoadLevel: no scene named " + name);
				return;
			}
			foreach (var g in objects)
				g.destroyed = true;
			objects.Clear();
			routines.Clear();
			destroys.Clear();
			Physics.touching.Clear();
			scene = name;
			Debug.Log("scene " + name);
			build();
		}

		/// <summary>
		/// One frame: Start, Update, coroutines, physics, OnGUI, due Destroys, then a pending level.
		/// </summary>
		public static void Step()
		{
			time += Time.deltaTime;
			var behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
			foreach (var b in behaviours.Where(Runs).Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b.started && Runs(b)))
				Call(b, "Update");
			foreach (var r in routines.ToList())
				if (!r.owner.gameObject.destroyed && time + 1e-6 >= r.due && !Advance(r))
					routines.Remove(r);
			Physics.Step();
			GUI.drawn.Clear();
			foreach (var b in behaviours.Where(b => b.started && Runs(b)))
				Call(b, "OnGUI");
			foreach (var d in destroys.Where(d => time + 1e-6 >= d.due).ToList())
			{
				destroys.Remove(d);
				DestroyNow(d.target);
			}
			routines.RemoveAll(r => r.owner.gameObject.destroyed);
			if (levelToLoad != null)
			{
				var name = levelToLoad;
				levelToLoad = null;
				Load(name);
			}
		}

		static bool Runs(MonoBehaviour b)
		{
			return b.enabled && b.gameObject.active && !b.gameObject.destroyed;
		}

		static void DestroyNow(GameObject g)
		{
			g.destroyed = true;
			objects.Remove(g);
			g.transform.parent = null;
			foreach (var child in g.transform.children.ToList())
				DestroyNow(child.gameObject);
		}

		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			var routine = new Routine { owner = owner, body = body };
			if (Advance(routine))
				routines.Add(routine);
		}

		static bool Advance(Routine routine)
		{
			try
			{
				if (!routine.body.MoveNext())
					return false;
			}
			catch (Exception e)
			{
				Report(e);
				return false;
			}
			var wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait != null ? wait.seconds : Time.deltaTime / 2);
			return true;
		}

		static void Call(MonoBehaviour b, string name)
		{
			var method = Method(b.GetType(), name);
			if (method != null)
				Invoke(b, method, null);
		}

		/// <summary>
		/// Calls the method on each MonoBehaviour of the object, public or not, passing value when it
		/// takes one parameter. Tells whether any had it.
		/// </summary>
		internal static bool Send(GameObject g, string name, object value)
		{
			var received = false;
			foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
			{
				var method = Method(b.GetType(), name);
				if (method == null)
					continue;
				received = true;
				Invoke(b, method, value);
			}
			return received;
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo method;
			if (!methods.TryGetValue((type, name), out method))
				methods[(type, name)] = method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
			return method;
		}

		static void Invoke(MonoBehaviour b, MethodInfo method, object value)
		{
			try
			{
				var result = method.Invoke(b, method.GetParameters().Length == 1 ? new[] { value } : null);
				if (result is IEnumerator)
					b.StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Report(e.InnerException);
			}
		}

		/// <summary>As in Unity, a script's exception is logged and the frame goes on.</summary>
		static void Report(Exception e)
		{
			Debug.Log(e.GetType().Name + ": " + e.Message + " " + e.StackTrace.Split('\n')[0].Trim());
		}
	}
}
