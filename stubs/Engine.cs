// Stand-in for the engine's player loop, not Unity's: loads the scenes that the host registers, sends
// the scripts' messages by reflection (private ones too), runs invokes on scaled time, at most once
// each a frame, and swaps the scene after the frame that asked for it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static float step = 1f / 60;
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Call> invokes = new List<Call>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static double time, realTime;
		internal static bool building;
		internal static string pending;
		static readonly List<Action> nextFrame = new List<Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float due, rate;
		}

		/// <summary>Swaps to the scene at once: the old objects get OnDisable and their invokes are dropped.</summary>
		public static bool Load (string scene)
		{
			Action build;
			if (!scenes.TryGetValue(scene, out build))
			{
				Console.WriteLine("Scene " + scene + " is missing");
				return false;
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => b.live))
			{
				b.live = false;
				Send(b, "OnDisable");
			}
			objects.Clear();
			invokes.Clear();
			nextFrame.Clear();
			Application.loadedLevelName = scene;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.Where(o => !o.transform.parent).ToArray()) Refresh(go);
			return true;
		}

		/// <summary>Awake and OnEnable for what became active, OnDisable for what did not stay so.</summary>
		internal static void Refresh (GameObject go)
		{
			bool on = go.activeInHierarchy;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
			{
				if (on && !b.awoken)
				{
					b.awoken = true;
					Send(b, "Awake");
				}
				if (on && b.enabled && !b.live)
				{
					b.live = true;
					Send(b, "OnEnable");
				}
				else if (!on && b.live)
				{
					b.live = false;
					Send(b, "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) Refresh(child.gameObject);
		}

		public static void Frame ()
		{
			realTime += step;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			Action[] waiting = nextFrame.ToArray();
			nextFrame.Clear();
			foreach (Action a in waiting) a();
			MonoBehaviour[] all = Behaviours().ToArray();
			foreach (MonoBehaviour b in all.Where(Running).Where(b => !b.started))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (MonoBehaviour b in all)
				if (b.started && Running(b)) Send(b, "Update");
			float now = Time.time;
			foreach (Call c in invokes.Where(c => c.due <= now).OrderBy(c => c.due).ToArray())
			{
				if (!invokes.Contains(c)) continue;
				if (c.rate > 0) c.due += c.rate;
				else invokes.Remove(c);
				Send(c.target, c.method);
			}
			foreach (MonoBehaviour b in all)
				if (b.started && Running(b)) Send(b, "LateUpdate");
			keys.Clear();
			if (pending != null)
			{
				string scene = pending;
				pending = null;
				Load(scene);
			}
		}

		public static void Press (KeyCode key) { keys.Add(key); }

		/// <summary>What the engine does when an object under the pointer is clicked.</summary>
		public static void Click (GameObject go)
		{
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>()) Send(b, "OnMouseDown");
		}

		/// <summary>Runs an action at the start of the next frame.</summary>
		public static void NextFrame (Action action) { nextFrame.Add(action); }

		static IEnumerable<MonoBehaviour> Behaviours () { return objects.SelectMany(o => o.GetComponents<MonoBehaviour>()); }

		static bool Running (MonoBehaviour b) { return b.enabled && b.gameObject.activeInHierarchy; }

		static void Send (MonoBehaviour b, string message)
		{
			MethodInfo m;
			Type type = b.GetType();
			if (!methods.TryGetValue((type, message), out m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
				methods[(type, message)] = m;
			}
			if (m == null) return;
			try { m.Invoke(b, null); }
			catch (TargetInvocationException e)
			{
				// As the engine does, the error is logged and the frame goes on.
				Console.WriteLine("[error] " + type.Name + "." + message + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
		}
	}
}
