// The player: starts the game at scene 0 as the phone does, then reads one command a line from
// standard input (# starts a comment) and does the engine's part for it. See README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
	const string Usage = "usage: Player [--prefs FILE] [--online] [--www-host HOST:PORT] [--screen WxH] [--dpi N]";

	public static int Main (string[] args)
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		string prefs = null;
		try {
			for (int i = 0; i < args.Length; i++) {
				switch (args [i]) {
				case "--prefs":
					prefs = args [++i];
					break;
				case "--online":
					Engine.Online = true;
					break;
				case "--www-host":
					Engine.WwwHost = args [++i];
					break;
				case "--screen":
					string[] size = args [++i].Split ('x');
					Engine.ScreenWidth = int.Parse (size [0]);
					Engine.ScreenHeight = int.Parse (size [1]);
					break;
				case "--dpi":
					Engine.ScreenDpi = float.Parse (args [++i], CultureInfo.InvariantCulture);
					break;
				default:
					throw new FormatException ();
				}
			}
		} catch (Exception) {
			Console.Error.WriteLine (Usage);
			return 2;
		}

		PlayerPrefs.Open (prefs);
		Scenes.Register ();
		Engine.Boot (0);
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine ()) != null) {
			int hash = line.IndexOf ('#');
			line = (hash >= 0 ? line.Substring (0, hash) : line).Trim ();
			if (line.Length == 0) {
				continue;
			}
			Console.WriteLine ("> " + line);
			string[] words = line.Split ((char[])null, StringSplitOptions.RemoveEmptyEntries);
			try {
				Run (words);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("cannot read: " + line);
			}
		}
		Engine.Quit ();
		return 0;
	}

	static void Run (string[] w)
	{
		GameObject go;
		switch (w [0]) {
		case "frames":
			Frames (int.Parse (w [1]));
			break;
		case "tap":
			Touch (w [1], 0f, 0, TouchPhase.Began);
			break;
		case "hold":
			Touch (w [1], 0f, int.Parse (w [2]), TouchPhase.Stationary, w.Length > 3 && w [3] == "show");
			break;
		case "drag":
			Touch (w [1], Number (w [2]), int.Parse (w [3]), TouchPhase.Moved);
			break;
		case "key":
			Engine.SetAxis (w [1], Number (w [2]));
			break;
		case "ground":
			if (Active (w [1], out go)) {
				Physics2D.SetGround (go, w [2] == "on");
			}
			break;
		case "hit":
			if (Active (w [1], out go)) {
				Physics2D.Strike (go, w [2], new Vector2 (Number (w [3]), Number (w [4])));
				Frames (1);
			}
			break;
		case "trigger":
		case "leave":
			GameObject other;
			if (Active (w [1], out go) && Active (w [2], out other)) {
				Physics2D.Trigger (go, other, w [0] == "trigger");
				Frames (1);
			}
			break;
		case "turn":
			if (Active (w [1], out go)) {
				go.transform.rotation = Quaternion.Euler (0f, 0f, Number (w [2]));
			}
			break;
		case "show":
			Show.Screen ();
			break;
		case "prefs":
			foreach (var kv in PlayerPrefs.All) {
				Console.WriteLine (kv.Key + "=" + kv.Value);
			}
			break;
		default:
			Console.WriteLine ("unknown command: " + w [0] + " (frames, tap, hold, drag, key, ground, hit, trigger, leave, turn, show, prefs)");
			break;
		}
	}

	static float Number (string s)
	{
		return float.Parse (s, CultureInfo.InvariantCulture);
	}

	static void Frames (int n)
	{
		for (int i = 0; i < n && !Engine.HasQuit; i++) {
			Engine.Frame ();
		}
	}

	static bool Active (string name, out GameObject go)
	{
		go = GameObject.Find (name);
		if (go == null) {
			Console.WriteLine (Engine.SceneObjects.Any (o => o.name == name) ? name + " is inactive" : "no " + name + " in scene " + Engine.SceneName);
		}
		return go != null;
	}

	/// <summary>
	/// A touch begins on the object's centre, then stays (Stationary) or moves dx pixels along x
	/// (Moved) over n frames, then ends, a frame each; with show, the screen is printed before it
	/// ends.
	/// </summary>
	static void Touch (string name, float dx, int n, TouchPhase middle, bool show = false)
	{
		GameObject go;
		if (!Active (name, out go)) {
			return;
		}
		Vector3 point;
		if (go.GetComponent<GUITexture> () != null) {
			point = new Vector3 (go.transform.position.x * Screen.width, go.transform.position.y * Screen.height, 0f);
		} else if (go.GetComponent<Collider> () != null && Camera.main != null) {
			point = Camera.main.WorldToScreenPoint (go.transform.position);
		} else {
			Console.WriteLine (name + " has no GUITexture or Collider to touch");
			return;
		}
		if (point.x < 0f || point.y < 0f || point.x > Screen.width || point.y > Screen.height) {
			Console.WriteLine (name + " is off screen");
			return;
		}
		Vector2 at = point;
		Press (at, Vector2.zero, TouchPhase.Began);
		for (int i = 0; i < n; i++) {
			Vector2 step = new Vector2 (middle == TouchPhase.Moved ? dx / n : 0f, 0f);
			at += step;
			Press (at, step, middle);
		}
		if (show) {
			Show.Screen ();
		}
		Press (at, Vector2.zero, TouchPhase.Ended);
		Engine.Touches.Clear ();
	}

	static void Press (Vector2 at, Vector2 delta, TouchPhase phase)
	{
		UnityEngine.Touch t = new UnityEngine.Touch ();
		t.position = at;
		t.deltaPosition = delta;
		t.phase = phase;
		Engine.Touches.Clear ();
		Engine.Touches.Add (t);
		Frames (1);
	}
}
