// Stand-in for the Unity engine's built-in components and assets (GUIText, GUITexture, Texture,
// AudioSource, ParticleSystem, Animator, SpriteRenderer, Camera, 2D colliders): plain state that
// the game's scripts set and read. No rendering or audio: a sound that would be heard is logged.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIText : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1);
		public Vector2 pixelOffset;
	}

	public class GUITexture : Component
	{
		public Texture texture;
		public Color color = new Color(1, 1, 1);
		public Rect pixelInset;
	}

	public class AudioClip : Object { }

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			if (!mute)
				Debug.Log("sound: " + clip.name);
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class ParticleSystem : Component
	{
		public struct Particle { public Vector3 velocity; }

		public int particleCount;

		public int GetParticles(Particle[] particles) { return 0; }

		public void SetParticles(Particle[] particles, int size) { }

		public void Play() { }

		public void Stop() { }
	}

	/// <summary>
	/// Records the triggers set; a clip event (trigger, seconds, message) given by the scene sends
	/// its message to this object that long after its trigger. A new trigger replaces a pending event.
	/// </summary>
	public class Animator : Component
	{
		public readonly List<(string trigger, float seconds, string message)> clipEvents = new List<(string, float, string)>();
		public string lastTrigger;
		(double due, string message)? pending;

		public void SetTrigger(string name)
		{
			lastTrigger = name;
			pending = null;
			foreach (var e in clipEvents)
				if (e.trigger == name)
					pending = (EngineLoop.time + e.seconds - 1e-6, e.message);
		}

		internal override void Tick()
		{
			if (pending != null && EngineLoop.time >= pending.Value.due)
			{
				string message = pending.Value.message;
				pending = null;
				gameObject.SendMessage(message);
			}
		}
	}

	public class SpriteRenderer : Component
	{
		public Color color = new Color(1, 1, 1);
	}

	public class Camera : Component
	{
		public float orthographicSize;
	}

	/// <summary>A box (size, offset from the object's position); the scene uses it as is for triggers that are not BoxCollider2D.</summary>
	public class Collider2D : Component
	{
		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D { }

	public class Collision2D { }
}
