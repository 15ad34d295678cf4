// Stand-in for the Unity 4 engine (UnityEngine), not the engine itself: only the members that the
// game's scripts and the example call. Scenes are built in code by the host; sound and animation are
// lines of text; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only null is false here. Unity also treats a destroyed object as false.
		/// </summary>
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null); }
		public override string ToString () { return name; }
	}

	public sealed class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy && !Engine.building) Engine.Refresh(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Engine.building && activeInHierarchy) Engine.Refresh(this);
			return c;
		}

		public T GetComponent<T> () where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T> () where T : Component { return components.OfType<T>().ToArray(); }

		public static GameObject Find (string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, live;

		public void Invoke (string methodName, float time) { InvokeRepeating(methodName, time, 0); }
		public void InvokeRepeating (string methodName, float time, float repeatRate) { Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, rate = repeatRate }); }
		public void CancelInvoke () { Engine.invokes.RemoveAll(c => c.target == this); }
		public void CancelInvoke (string methodName) { Engine.invokes.RemoveAll(c => c.target == this && c.method == methodName); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// The position is stored as given and parenting never changes it, so moving a parent
		/// leaves its children in place, unlike Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();
		Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			set { if (mParent) mParent.children.Remove(this); mParent = value; if (value) value.children.Add(this); }
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (float x, float y, float z) { position = position + rotation * new Vector3(x, y, z); }
	}

	public class Camera : Behaviour
	{
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		public static Camera main
		{
			get { GameObject go = Engine.objects.Find(o => o.tag == "MainCamera" && o.activeInHierarchy); return go ? go.GetComponent<Camera>() : null; }
		}

		// Orthographic projection onto the whole screen, in pixels from the bottom left.
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
			return new Vector3(((p.x - c.x) / w + 0.5f) * Screen.width, ((p.y - c.y) / h + 0.5f) * Screen.height, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			Vector3 c = transform.position;
			float h = orthographicSize * 2, w = h * Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * w, c.y + (p.y / Screen.height - 0.5f) * h, c.z + p.z);
		}
	}

	public class Texture : Object { }
	public class Material : Object { public Texture mainTexture; }
	public class Renderer : Component { public Material material; }
	/// <summary>
	/// The length is set by the caller here; in Unity it is read-only and comes from the clip's
	/// data.
	/// </summary>
	public class AudioClip : Object { public float length = 1; }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute, loop;
		public float volume = 1, pitch = 1;
		double startedAt = -1;

		public bool isPlaying { get { return startedAt >= 0 && clip && (loop || Engine.realTime - startedAt < clip.length / Math.Abs(pitch)); } }

		public void Play ()
		{
			startedAt = Engine.realTime;
			Console.WriteLine("[sound] " + name + ": " + (clip ? clip.name : "no clip") + (mute ? " (muted)" : ""));
		}

		public void Stop () { startedAt = -1; }
	}

	public class Animator : Behaviour
	{
		public float speed = 1;

		public void SetTrigger (string name) { Console.WriteLine("[anim] " + this.name + ": " + name); }
		/// <summary>
		/// Empty here: nothing is reset, whereas Unity clears the named trigger.
		/// </summary>
		public void ResetTrigger (string name) { }
		public void CrossFade (string stateName, float transitionDuration, int layer) { Console.WriteLine("[anim] " + name + ": cross-fade to " + stateName); }
	}

	public class GUIText : Behaviour { public string text = ""; }
	public class GUITexture : Behaviour { public Texture texture; }
	public class Collider2D : Behaviour { }

	public struct RaycastHit2D
	{
		public Transform transform;
		public Collider2D collider;
	}

	public static class Physics2D
	{
		// There is no 2D physics here: nothing is ever hit.
		public static RaycastHit2D Raycast (Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
	}

	public enum KeyCode { Escape, P }

	public static class Input
	{
		/// <summary>
		/// Always the origin in this stub, unlike Unity, which reports the real pointer.
		/// </summary>
		public static Vector3 mousePosition { get { return Vector3.zero; } }
		public static bool GetKeyDown (KeyCode key) { return Engine.keys.Contains(key); }
		/// <summary>
		/// Always false, so mouse clicks come only from Engine.Click.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return false; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and never updated from a window, unlike Unity.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Swaps the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) { Engine.pending = name; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) { return random.Next(min, max); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Saved in a plain text file, a "key, type, value" line for each key: the file named by the
	/// PLAYERPREFS environment variable, else .playerprefs in the home folder.
	/// </summary>
	public static class PlayerPrefs
	{
		static string file = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".playerprefs");
		static Dictionary<string, object> prefs;

		public static string path { get { return file; } set { file = value; prefs = null; } }

		static Dictionary<string, object> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, object>();
					if (File.Exists(file))
						foreach (string[] p in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(p => p.Length == 3))
							prefs[p[0]] = p[1] == "int" ? int.Parse(p[2]) : (object)p[2];
				}
				return prefs;
			}
		}

		public static int GetInt (string key) { object v; return Prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static string GetString (string key) { object v; return Prefs.TryGetValue(key, out v) ? v as string ?? "" : ""; }
		public static void SetInt (string key, int value) { Prefs[key] = value; Save(); }
		public static void SetString (string key, string value) { Prefs[key] = value; Save(); }
		public static void DeleteAll () { Prefs.Clear(); Save(); }

		static void Save () { File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "string") + "\t" + p.Value)); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		/// <summary>
		/// Components are compared exactly, while Unity's Vector3 equality allows a tiny tolerance.
		/// </summary>
		public static bool operator == (Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2(v.x, v.y); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return a + new Vector3(b.x - a.x, b.y - a.y, b.z - a.z) * t; }

		public override bool Equals (object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode () { return (x, y, z).GetHashCode(); }
		public override string ToString () { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>Turns about z, then x, then y.</summary>
		public static Quaternion Euler (float x, float y, float z) { return Axis(y, 0, 1, 0) * Axis(x, 1, 0, 0) * Axis(z, 0, 0, 1); }

		static Quaternion Axis (float degrees, float ax, float ay, float az)
		{
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			// v + 2w(u x v) + 2u x (u x v), with u the vector part.
			float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
			return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		public static bool operator == (Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator != (Rect a, Rect b) { return !(a == b); }
		public override bool Equals (object o) { return o is Rect r && r == this; }
		public override int GetHashCode () { return (x, y, width, height).GetHashCode(); }
		public override string ToString () { return string.Format("(x {0:0.00}, y {1:0.00}, w {2:0.00}, h {3:0.00})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color red { get { return new Color(1, 0, 0, 1); } }
		public static bool operator == (Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator != (Color x, Color y) { return !(x == y); }
		public override bool Equals (object o) { return o is Color c && c == this; }
		public override int GetHashCode () { return (r, g, b, a).GetHashCode(); }
		public override string ToString () { return this == white ? "white" : this == red ? "red" : string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent (Type type) { } }

	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	public class ExecuteInEditMode : Attribute { }
}
