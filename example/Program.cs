// The host: does the engine's part for the game's scripts. It builds the scenes in code (Scenes.cs),
// runs frames at a fixed step and takes typed commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>The NGUI buttons' bindings: what each button object calls when clicked.</summary>
	public static readonly Dictionary<GameObject, Action> buttons = new Dictionary<GameObject, Action>();
	const string help = "Commands: click NAME, key NAME, wait SECONDS, show, quit";

	public static void Main (string[] args)
	{
		// With no argument the run starts at the Splash scene.
		Start(args.Length > 0 ? args[0] : "Splash");
		Console.WriteLine(help);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit") Do(line);
	}

	public static void Start (string scene)
	{
		// Register writes the same entries each time, so a second Start leaves the scene table as
		// it was.
		Scenes.Register();
		Time.timeScale = 1;
		// Load builds the scene at once, and the one frame after it runs Start and the first
		// Update. An unknown scene makes Load print a message and return false, and then no frame
		// runs.
		if (Engine.Load(scene)) Engine.Frame();
	}

	public static void Do (string line)
	{
		// Only the first space splits the line, so "click Main Camera" keeps the name "Main
		// Camera" whole.
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		KeyCode key;
		switch (words[0])
		{
			case "click":
				// Find gives the first active object with that exact name, so an object under an
				// inactive parent can't be clicked.
				GameObject go = GameObject.Find(arg);
				if (!go)
				{
					Console.WriteLine(arg + " is unknown or inactive");
					return;
				}
				// OnMouseDown reaches the object's scripts first, then the NGUI binding runs, then
				// one frame lets the results show.
				Engine.Click(go);
				Action onClick;
				if (buttons.TryGetValue(go, out onClick)) onClick();
				Engine.Frame();
				break;
			case "key":
				if (!Enum.TryParse(arg, out key))
				{
					Console.WriteLine("No key " + arg);
					return;
				}
				Engine.Press(key);
				Engine.Frame();
				break;
			case "wait":
				if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				{
					Console.WriteLine("wait takes seconds");
					return;
				}
				// The frame count is seconds over the step, rounded: wait 1 at a step of 1/60 runs
				// 60 frames, wait 0.01 runs one, and zero or a negative value runs none.
				// Time.timeScale changes game time per frame but not this count.
				for (int i = (int)Math.Round(seconds / Engine.step); i > 0; i--) Engine.Frame();
				break;
			case "show":
				Show();
				break;
			// An empty line does nothing instead of printing the help.
			case "":
				break;
			default:
				Console.WriteLine(help);
				break;
		}
	}

	static void Show ()
	{
		Console.WriteLine("Scene " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00") + (Time.timeScale == 0 ? " (paused)" : ""));
		foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
		{
			List<string> seen = new List<string> { "at " + go.transform.position };
			// Scale is printed only when it differs from one, as during a tween or for a classic
			// picture, which is scaled to 0.2 by 0.1.
			if (go.transform.localScale != Vector3.one) seen.Add("scale " + go.transform.localScale);
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is UILabel label) seen.Add("label \"" + label.text + "\" " + label.color);
				if (c is UISprite sprite) seen.Add((sprite.enabled ? "sprite " : "hidden sprite ") + sprite.spriteName);
				if (c is GUIText text) seen.Add("text \"" + text.text + "\"");
				if (c is GUITexture texture) seen.Add("texture " + texture.texture);
				// A renderer without a material adds nothing to the line.
				if (c is Renderer r && r.material) seen.Add("material " + r.material + (r.material.mainTexture ? " with " + r.material.mainTexture : ""));
				if (c is Camera cam) seen.Add("camera rect " + cam.rect + " size " + cam.orthographicSize.ToString("0.00"));
				if (c is TweenScale tween && tween.enabled) seen.Add("tweening");
				if (c is Animator animator) seen.Add("animation speed " + animator.speed.ToString("0.00"));
				if (c is AudioSource source && source.isPlaying) seen.Add("playing " + source.clip + (source.mute ? " (muted)" : ""));
			}
			Console.WriteLine("  " + go.name + ": " + string.Join(", ", seen));
		}
	}
}
