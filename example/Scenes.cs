// The scenes as the engine's editor would hold them, built in code: objects, components, inspector
// values and the NGUI buttons' bindings. Art and sound are blank placeholders that carry a name.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static readonly string[] stages = { "Egypt", "Medieval", "Space" };

	public static void Register ()
	{
		Engine.scenes["Splash"] = Splash;
	}

	static void Splash ()
	{
		Begin();
		GameObject splash = Obj("Splash");
		Add<GUITexture>(splash).texture = Tex("splash");
		Add<Splash>(splash);
	}

	static GameObject Begin ()
	{
		Host.buttons.Clear();
		GameObject cam = Obj("Main Camera", 0, 0, -10);
		cam.tag = "MainCamera";
		Add<Camera>(cam);
		return cam;
	}

	static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	static T Add<T> (GameObject go) where T : Component, new()
	{
		return go.AddComponent<T>();
	}

	static Texture Tex (string name)
	{
		return new Texture { name = name };
	}

	static Material Mat (string name, string texture = null)
	{
		return new Material { name = name, mainTexture = texture == null ? null : Tex(texture) };
	}

	static AudioSource Speaker (GameObject go, string clip, float length)
	{
		AudioSource source = Add<AudioSource>(go);
		source.clip = new AudioClip { name = clip, length = length };
		return source;
	}

	static UILabel Label (string name, string text, float x, float y, GameObject parent = null)
	{
		UILabel label = Add<UILabel>(Obj(name, x, y, 0, parent));
		label.text = text;
		return label;
	}

	static UISprite Sprite (string name, string sprite, float x, float y, GameObject parent = null, bool active = true)
	{
		UISprite s = Add<UISprite>(Obj(name, x, y, 0, parent, active));
		s.spriteName = sprite;
		return s;
	}

	/// <summary>An NGUI button: a sprite with a press tween, bound to what it calls.</summary>
	static GameObject NguiButton (string name, float x, float y, GameObject parent, Action onClick, string sprite = null, bool active = true)
	{
		GameObject go = Sprite(name, sprite ?? name, x, y, parent, active).gameObject;
		Add<TweenScale>(go).enabled = false;
		Host.buttons[go] = onClick;
		return go;
	}
}
