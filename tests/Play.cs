// Drives the example's scene through its commands, with PlayerPrefs in a file beside the tests and the
// log (standard output) captured.
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Play : IDisposable
{
	public readonly GameScene scene = new GameScene();
	public readonly Commands commands;
	readonly StringWriter log = new StringWriter();
	readonly TextWriter stdout = Console.Out;

	/// <summary>PlayerPrefs start empty unless kept from the Play before.</summary>
	public Play(bool keepPrefs = false, bool load = true)
	{
		Screen.width = 1080;
		Screen.height = 1920;
		UnityEngine.Advertisements.Advertisement.isSupported = true;
		PlayerPrefs.path = Path.Combine(AppContext.BaseDirectory, "playerprefs.txt");
		if (!keepPrefs)
			File.Delete(PlayerPrefs.path);
		Console.SetOut(log);
		commands = new Commands(scene);
		if (load)
			scene.Load();
	}

	public GameManager gm { get { return scene.gm; } }
	public Character player { get { return scene.player; } }

	public string Log { get { return log.ToString(); } }

	public bool Do(params string[] lines)
	{
		bool on = true;
		foreach (string line in lines)
			on = commands.Run(line);
		return on;
	}

	/// <summary>How often the log holds that text.</summary>
	public int Count(string text)
	{
		return Log.Split(text).Length - 1;
	}

	public string Show()
	{
		int from = log.GetStringBuilder().Length;
		commands.Show();
		return Log.Substring(from);
	}

	public int Meter { get { return int.Parse(Regex.Match(gm.resultMeter.text, @">(\d+)<").Groups[1].Value); } }

	/// <summary>Past the splash, starts a run.</summary>
	public Play Started()
	{
		Do("wait 3.1", "click StartLabel");
		Assert.Equal(GameState.PLAY, gm.state);
		return this;
	}

	/// <summary>Taps the character away from the side walls while the run lasts, for that many seconds.</summary>
	public void Steer(float seconds)
	{
		for (float t = 0; t < seconds && gm.state == GameState.PLAY; t += 0.05f)
		{
			float x = player.transform.position.x;
			if (player.state == CharacterState.RIGHT ? x > 3 : x < -3)
				Do("tap");
			else
				Commands.Wait(0.05f);
		}
	}

	/// <summary>Runs into a wall and waits for the end of the death animation.</summary>
	public void Crash()
	{
		for (int n = 0; n < 600 && gm.state == GameState.PLAY; n++)
			Commands.Wait(EngineLoop.FrameTime);
		Assert.Equal(GameState.OVER, gm.state);
		Do("wait 1.6");
	}

	public void Dispose()
	{
		Console.SetOut(stdout);
	}
}
