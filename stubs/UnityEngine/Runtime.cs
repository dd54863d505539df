// Stand-in for the Unity engine's runtime services (Input, Time, Screen, Application, Debug,
// PlayerPrefs, WaitForSeconds, UnityException) and its immediate-mode GUI: only what the game's
// scripts and the host call.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	/// <summary>The touches the host gives for the current frame.</summary>
	public static class Input
	{
		internal static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Time
	{
		public static float deltaTime { get { return EngineLoop.FrameTime; } }
	}

	public struct Resolution
	{
		public int height;
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;

		public static Resolution currentResolution { get { return new Resolution { height = height }; } }
	}

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static int targetFrameRate;

		/// <summary>Set by Quit: the host ends the player.</summary>
		public static bool isQuitting { get; internal set; }

		public static void Quit()
		{
			isQuitting = true;
			Debug.Log("Application.Quit");
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console.WriteLine(message);
		}
	}

	/// <summary>Ints kept as key=value lines in a small text file.</summary>
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, int> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}

		static Dictionary<string, int> Values()
		{
			if (values == null)
				values = File.Exists(file)
					? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
					: new Dictionary<string, int>();
			return values;
		}

		public static int GetInt(string key)
		{
			int v;
			return Values().TryGetValue(key, out v) ? v : 0;
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public class UnityException : System.Exception
	{
		public UnityException(string message) : base(message) { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public enum ScaleMode { StretchToFill, ScaleToFit }

	public class GUIStyle
	{
		public static readonly GUIStyle none = new GUIStyle();
	}

	/// <summary>
	/// Draws are recorded for the host (EngineLoop.draws); a button is hit on the frame the host
	/// clicks inside it, with the offsets of the open groups and scroll views applied.
	/// </summary>
	public static class GUI
	{
		public static Color color = new Color(1, 1, 1);
		public static int depth;
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();

		static Vector2 Offset()
		{
			return offsets.Count > 0 ? offsets.Peek() : Vector2.zero;
		}

		static Rect Place(Rect r)
		{
			Vector2 o = Offset();
			return new Rect(r.x + o.x, r.y + o.y, r.width, r.height);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill, bool alphaBlend = true, float imageAspect = 0)
		{
			EngineLoop.draws.Add((image.name, Place(position), color.a));
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (EngineLoop.click == null || !Place(position).Contains(EngineLoop.click.Value))
				return false;
			EngineLoop.click = null;
			return true;
		}

		static void Push(float x, float y)
		{
			Vector2 o = Offset();
			offsets.Push(new Vector2(o.x + x, o.y + y));
		}

		public static void BeginGroup(Rect position, Texture image)
		{
			Push(position.x, position.y);
		}

		public static void EndGroup()
		{
			offsets.Pop();
		}

		/// <summary>viewRect's corner shows at position's corner; the scroll is clamped to the content.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect, GUIStyle horizontalScrollbar, GUIStyle verticalScrollbar)
		{
			scrollPosition.x = System.Math.Clamp(scrollPosition.x, 0, System.Math.Max(0, viewRect.width - position.width));
			scrollPosition.y = System.Math.Clamp(scrollPosition.y, 0, System.Math.Max(0, viewRect.height - position.height));
			Push(position.x - viewRect.x - scrollPosition.x, position.y - viewRect.y - scrollPosition.y);
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			offsets.Pop();
		}
	}
}
