// Stand-in for the Unity engine: the frame loop that the host drives, and the engine's static
// services (time, input, screen, saved settings, log, level loading). Unity itself is not rebuilt here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's part of the engine: it builds scenes and runs frames.
	/// </summary>
	public static class Frames
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>
		/// The scenes of the build, in order: Application.LoadLevel(index) names one.
		/// </summary>
		public static string[] buildList = new string[0];
		/// <summary>
		/// Builds the named scene's objects; false when there is no such scene.
		/// </summary>
		public static Func<string, bool> buildScene;
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Wait> waits = new List<Wait>();
		internal static string levelToLoad;
		static int frameCount;

		/// <summary>
		/// An Invoke (no routine) or a coroutine waiting to go on.
		/// </summary>
		internal class Wait
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due;
			public int frame = frameCount;
		}

		internal static List<Component> Components()
		{
			return objects.SelectMany(g => g.components).ToList();
		}

		internal static object Send(MonoBehaviour target, string method, params object[] args)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return m == null ? null : m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Resume(Wait w)
		{
			if (!w.routine.MoveNext())
			{
				waits.Remove(w);
				return;
			}
			WaitForSeconds seconds = w.routine.Current as WaitForSeconds;
			w.due = Time.time + (seconds == null ? 0f : seconds.seconds);
			w.frame = frameCount;
			if (!waits.Contains(w))
				waits.Add(w);
		}

		/// <summary>
		/// One frame: Start, Update, the Invokes and coroutines that are due, OnGUI; then destroyed
		/// objects leave, a requested level loads and the one-frame input is cleared.
		/// </summary>
		public static void Step(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> behaviours = Components().OfType<MonoBehaviour>().ToList();
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.enabled && !b.started)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.enabled && b.started)
					Send(b, "Update");
			}
			foreach (Wait w in waits.ToArray())
			{
				if (!waits.Contains(w) || w.due > Time.time || w.frame >= frameCount)
					continue;
				if (w.routine != null)
				{
					Resume(w);
					continue;
				}
				waits.Remove(w);
				Send(w.owner, w.method);
			}
			foreach (MonoBehaviour b in behaviours)
			{
				if (b.enabled && b.started)
					Send(b, "OnGUI");
			}
			foreach (Object o in doomed.ToArray())
				Kill(o);
			doomed.Clear();
			if (levelToLoad != null)
				Load(levelToLoad);
			Input.keysDown.Clear();
			Input.mouseUp = false;
		}

		public static void SendPause(bool paused)
		{
			foreach (MonoBehaviour b in Components().OfType<MonoBehaviour>())
				Send(b, "OnApplicationPause", paused);
		}

		/// <summary>
		/// Destroys every object of the scene and builds the named one in its place.
		/// </summary>
		public static void Load(string name)
		{
			levelToLoad = null;
			List<GameObject> old = new List<GameObject>(objects);
			objects.Clear();
			if (!buildScene(name))
			{
				objects.AddRange(old);
				Debug.LogWarning("Level '" + name + "' is not in the build");
				return;
			}
			foreach (GameObject g in old)
				Kill(g);
			Application.loadedLevelName = name;
		}

		static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				objects.Remove(g);
				foreach (Component c in g.components)
					c.destroyed = true;
			}
			else if (o is Component c)
				c.gameObject.components.Remove(c);
			waits.RemoveAll(w => w.owner.destroyed);
		}
	}

	public static class Time
	{
		/// <summary>
		/// The frame's seconds times timeScale.
		/// </summary>
		public static float deltaTime;
		public static float timeScale = 1f;
		/// <summary>
		/// Scaled seconds since the start.
		/// </summary>
		public static float time;
	}

	public enum KeyCode
	{
		Escape, LeftArrow, RightArrow, UpArrow, DownArrow,
		Alpha1, Alpha2, Alpha3, Alpha4, Alpha5,
		B, C, I, J, K, L, M, N, V, X, Z
	}

	/// <summary>
	/// The host sets the keys held, the keys pressed this frame and the mouse for each frame.
	/// </summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool mouseUp;
		public static Vector3 mousePosition;

		public static bool GetKey(KeyCode key)
		{
			return keysHeld.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && mouseUp;
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	/// <summary>
	/// Kept for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}
	}

	public static class Application
	{
		public static readonly bool isEditor = false;
		public static string loadedLevelName;

		/// <summary>
		/// Takes effect at the end of the frame, as in Unity.
		/// </summary>
		public static void LoadLevel(string name)
		{
			Frames.levelToLoad = name;
		}

		public static void LoadLevel(int index)
		{
			LoadLevel(Frames.buildList[index]);
		}
	}
}
