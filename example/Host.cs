// The engine host's part, which the Unity player does for the real game: it builds the scenes
// (Scenes) and runs the frames at 30 a second, turning each typed command into input.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	/// <summary>
	/// The last point a touch command used; commands that give no coordinates reuse it.
	/// </summary>
	static Vector2 finger;
	/// <summary>
	/// While true, each frame after a touch command repeats that finger as Stationary, as a held
	/// finger would be.
	/// </summary>
	static bool held;

	static void Main(string[] args) {
		Start(args.Length > 0 ? args[0] : "MainPage");
		string line;
		while (!Application.isQuit && (line = Console.ReadLine()) != null) Do(line);
	}

	/// <summary>Loads the scene, with no finger down and no quit.</summary>
	public static void Start(string scene) {
		Application.onLoad = Scenes.Build;
		Application.isQuit = held = false;
		Application.LoadLevel(scene);
		// LoadLevel only marks the scene as due, so this frame builds it at its end; the new
		// scene's behaviours get Start on the next frame.
		Frame();
	}

	/// <summary>One command: tap, touch, move, lift, mouse, drag, release, key, wait or show.</summary>
	public static void Do(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// With fewer than three words the point is the last finger, so a bare "lift" ends the
		// touch where it last moved.
		Vector2 point = words.Length > 2 ? new Vector2(Number(words[1]), Number(words[2])) : finger;
		switch (words[0]) {
		case "tap":
			Touch(point, TouchPhase.Began);
			Touch(point, TouchPhase.Ended);
			break;
		case "touch":
			held = true;
			Touch(point, TouchPhase.Began);
			break;
		case "move":
			Touch(point, TouchPhase.Moved);
			break;
		case "lift":
			held = false;
			Touch(point, TouchPhase.Ended);
			break;
		case "mouse":
			Input.mouseDown = true;
			Input.mousePosition = point;
			Frame();
			break;
		case "drag":
			Input.mousePosition = point;
			Frame();
			break;
		case "release":
			Input.mouseUp = true;
			Frame();
			break;
		case "key":
			// An unknown key name makes TryParse leave KeyCode.None, so that frame sees no key.
			Enum.TryParse(words[1], out Input.key);
			Frame();
			break;
		case "wait":
			// Seconds become frames at 30 a second, rounded: "wait 0.6" runs 18 frames and "wait
			// 1.5" runs 45; zero or a negative number runs none.
			for (int i = (int)Math.Round(Number(words[1]) * 30); i > 0; i--) Frame();
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command: " + words[0]);
			break;
		}
	}

	static float Number(string word) {
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Touch(Vector2 point, TouchPhase phase) {
		finger = point;
		Input.touches = new Touch[] { new Touch { fingerId = 0, phase = phase, position = point } };
		Frame();
	}

	static void Frame() {
		Engine.Frame(1 / 30f);
		// Began, Moved and Ended each reach only the one frame run for their command; later frames
		// see a held finger or none.
		Input.touches = held ? new Touch[] { new Touch { fingerId = 0, phase = TouchPhase.Stationary, position = finger } } : new Touch[0];
		// Mouse clicks and keys likewise last a single frame.
		Input.mouseDown = Input.mouseUp = false;
		Input.key = KeyCode.None;
	}

	static void Show() {
		foreach (GameObject g in GameObject.scene) {
			string line = g.name + " at " + g.transform.position + " scale " + g.transform.lossyScale + " rotation " + g.transform.eulerAngles;
			tk2dSprite sprite = g.GetComponent<tk2dSprite>();
			tk2dTextMesh text = g.GetComponent<tk2dTextMesh>();
			if (sprite != null) line += " sprite " + sprite.spriteName + " " + sprite.color;
			if (text != null) line += " text \"" + text.shown + "\" " + text.color;
			if (g.renderer != null) line += " colour " + g.renderer.material.color;
			Console.WriteLine(line);
		}
		Console.WriteLine("--");
	}
}
