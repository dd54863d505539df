// The engine player's part: turns typed commands into frames and input, and prints what the
// screen shows.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Commands
{
	/// <summary>
	/// Read only by Show; the commands themselves act through EngineLoop's static calls.
	/// </summary>
	readonly GameScene scene;

	public Commands(GameScene scene)
	{
		this.scene = scene;
	}

	/// <summary>
	/// Builds the single touch of one frame; dy is the finger's vertical movement, so "drag 3"
	/// gives a Moved touch with deltaPosition (0, 3).
	/// </summary>
	static Touch[] Finger(TouchPhase phase, float dy = 0)
	{
		return new[] { new Touch { phase = phase, deltaPosition = new Vector2(0, dy) } };
	}

	/// <summary>
	/// InvariantCulture makes "0.5" parse the same on any machine locale; a missing word throws
	/// IndexOutOfRangeException and a malformed one throws FormatException, both out of Run.
	/// </summary>
	static float Number(string s)
	{
		return float.Parse(s, CultureInfo.InvariantCulture);
	}

	public static void Wait(float seconds)
	{
		// Seconds are rounded to whole frames: 1 gives 60 frames, 0.01 gives 0.6, rounded to 1,
		// and 0.005 gives 0.3, rounded to 0, so no frame runs.
		for (int n = (int)Math.Round(seconds / EngineLoop.FrameTime); n > 0; n--)
			EngineLoop.Frame();
	}

	/// <summary>Runs one command; false when the player should end (quit, or the game quit).</summary>
	public bool Run(string line)
	{
		// RemoveEmptyEntries lets extra spaces through; a blank line yields no words and reaches
		// the help text under default.
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.Length == 0 ? "" : w[0])
		{
			case "wait":
				Wait(Number(w[1]));
				break;
			case "tap":
				// Two frames, Began then Ended, with no GUI click position, so only touch-reading
				// scripts see a tap.
				EngineLoop.Frame(Finger(TouchPhase.Began));
				EngineLoop.Frame(Finger(TouchPhase.Ended));
				break;
			case "press":
				// The GUI click position goes only with the Began frame; EngineLoop clears it
				// after that frame's OnGUI.
				EngineLoop.Frame(Finger(TouchPhase.Began), new Vector2(Number(w[1]), Number(w[2])));
				EngineLoop.Frame(Finger(TouchPhase.Ended));
				break;
			case "drag":
				// a drag is not a click: the GUI gets no click from it
				EngineLoop.Frame(Finger(TouchPhase.Began));
				EngineLoop.Frame(Finger(TouchPhase.Moved, Number(w[1])));
				EngineLoop.Frame(Finger(TouchPhase.Ended));
				break;
			case "click":
				// A frame still runs when no active object has that name.
				if (!EngineLoop.Click(w[1]))
					Console.WriteLine("no active object " + w[1]);
				EngineLoop.Frame();
				break;
			case "back":
				// The extra frame lets scripts react to onBackPressed before the next command.
				EngineLoop.Back();
				EngineLoop.Frame();
				break;
			case "focus":
				EngineLoop.Focus();
				break;
			case "show":
				Show();
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("commands: wait S, tap, drag DY, click NAME, press X Y, back, focus, show, quit");
				break;
		}
		// Checked after every command, so a game that quits during any frame also ends Program's
		// read loop.
		if (Application.isQuitting)
			Console.WriteLine("the game quit");
		return !Application.isQuitting;
	}

	static string F(float v)
	{
		// At most two decimals: 3.14159 prints "3.14", and 2 prints "2".
		return v.ToString("0.##", CultureInfo.InvariantCulture);
	}

	static string Alpha(Color c)
	{
		// Fully opaque colours print nothing, which keeps most lines short.
		return c.a < 1 ? " alpha " + F(c.a) : "";
	}

	public void Show()
	{
		Vector3 cam = scene.camera.transform.position;
		// "music on" needs the BGM source both playing and unmuted; a muted source still counts as
		// playing.
		Console.WriteLine("game " + scene.gm.state + ", player " + scene.player.state + " x " + F(scene.player.transform.position.x)
			+ " speed " + F(scene.player.Speed) + ", camera x " + F(cam.x) + " size " + F(scene.camera.orthographicSize)
			+ ", course index " + scene.path.CurrentIndex + (scene.gm.BGMPlayer.isPlaying && !scene.gm.BGMPlayer.mute ? ", music on" : ""));
		foreach (GameObject g in EngineLoop.Objects.Where(g => g.activeInHierarchy))
		{
			GUIText text = g.GetComponent<GUIText>();
			GUITexture picture = g.GetComponent<GUITexture>();
			SpriteRenderer floor = g.GetComponent<SpriteRenderer>();
			if (text != null && text.text != null)
				Console.WriteLine(g.name + ": " + text.text.Replace("\n", " ") + Alpha(text.color));
			if (picture != null && picture.texture != null)
				Console.WriteLine(g.name + ": [" + picture.texture.name + "]" + Alpha(picture.color));
			// This picks course segments: root objects with a SpriteRenderer and colliders below
			// them. The backgrounds have no colliders, and the Character check drops the player,
			// which has its own BoxCollider2D.
			if (floor != null && g.transform.parent == null && g.GetComponent<Character>() == null && g.GetComponentsInChildren<Collider2D>().Length > 0)
				Console.WriteLine(g.name + ": course y " + F(g.transform.position.y) + " tint " + F(floor.color.r) + "," + F(floor.color.g) + "," + F(floor.color.b));
		}
		// Lists only what OnGUI drew during the last frame; EngineLoop clears the list at the
		// start of each frame's GUI pass.
		foreach (var d in EngineLoop.draws)
			Console.WriteLine("drawn [" + d.texture + "] at " + F(d.rect.x) + "," + F(d.rect.y) + " size " + F(d.rect.width) + "x" + F(d.rect.height) + " alpha " + F(d.alpha));
	}
}
