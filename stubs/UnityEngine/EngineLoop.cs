// Stand-in for the Unity player's frame loop: what the host (example/, tests/) calls to load a
// scene, step frames of 1/60 s with that frame's touches and GUI click, and send the phone's
// back key and focus. Each frame: Start, Update, coroutines and clip events, 2D contacts, OnGUI.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public const float FrameTime = 1f / 60f;
		internal static int frame;
		internal static double time;
		internal static Vector2? click;
		static bool focused;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>();

		/// <summary>What GUI.DrawTexture drew in the last frame.</summary>
		public static readonly List<(string texture, Rect rect, float alpha)> draws = new List<(string, Rect, float)>();

		public static IEnumerable<GameObject> Objects { get { return objects; } }

		/// <summary>Ends the scene that was running and starts these objects as a new player run.</summary>
		public static void Load(params GameObject[] roots)
		{
			foreach (GameObject g in objects.ToArray())
				if (g.transform.parent == null && g.activeSelf)
					g.SetActive(false);
			objects.Clear();
			contacts.Clear();
			frame = 0;
			time = 0;
			focused = false;
			Application.isQuitting = false;
			Advertisements.Advertisement.initialized = false;
			Social.Active = null;
			foreach (GameObject root in roots)
				Add(root);
		}

		internal static void Add(GameObject g)
		{
			Register(g);
			if (g.activeInHierarchy)
				g.Activated(true);
		}

		static void Register(GameObject g)
		{
			g.inScene = true;
			objects.Add(g);
			foreach (Transform child in g.transform.children)
				Register(child.gameObject);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray()
				.Where(b => b.gameObject.activeInHierarchy);
		}

		public static void Frame(Touch[] touches = null, Vector2? guiClick = null)
		{
			frame++;
			time += FrameTime;
			Input.touches = touches ?? new Touch[0];
			foreach (MonoBehaviour b in Live())
				if (!b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			if (!focused)
				Focus();
			foreach (MonoBehaviour b in Live())
				if (b.started)
					b.Send("Update");
			foreach (GameObject g in objects.ToArray())
				foreach (Component c in g.components.ToArray())
					if (g.activeInHierarchy)
						c.Tick();
			Contacts();
			draws.Clear();
			GUI.color = new Color(1, 1, 1, 1);
			click = guiClick;
			foreach (MonoBehaviour b in Live())
				b.Send("OnGUI");
			click = null;
			Input.touches = new Touch[0];
		}

		/// <summary>The player gets the focus back: OnApplicationFocus(true) on every active behaviour.</summary>
		public static void Focus()
		{
			focused = true;
			foreach (MonoBehaviour b in Live())
				b.Send("OnApplicationFocus", true);
		}

		/// <summary>The phone's back key: the activity sends onBackPressed to the object it was given.</summary>
		public static void Back()
		{
			foreach (GameObject g in objects.Where(g => g.name == AndroidJavaObject.gameObjectName).ToArray())
				g.SendMessage("onBackPressed");
		}

		/// <summary>A click on an active object sends it OnMouseDown.</summary>
		public static bool Click(string name)
		{
			GameObject target = objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
			if (target != null)
				target.SendMessage("OnMouseDown");
			return target != null;
		}

		static void Contacts()
		{
			Collider2D[] live = objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider2D>()).ToArray();
			foreach (var gone in contacts.Keys.Where(k => !live.Contains(k.Item1) || !live.Contains(k.Item2)).ToArray())
				contacts.Remove(gone);
			for (int i = 0; i < live.Length; i++)
				for (int j = i + 1; j < live.Length; j++)
				{
					Collider2D a = live[i], b = live[j];
					bool trigger;
					bool known = contacts.TryGetValue((a, b), out trigger);
					bool overlap = Overlap(a, b);
					if (overlap && !known)
					{
						trigger = a.isTrigger || b.isTrigger;
						contacts[(a, b)] = trigger;
						if (trigger)
						{
							a.gameObject.SendMessage("OnTriggerEnter2D", b);
							b.gameObject.SendMessage("OnTriggerEnter2D", a);
						}
						else
						{
							a.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
							b.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D());
						}
					}
					else if (known && !overlap)
					{
						contacts.Remove((a, b));
						if (!trigger)
						{
							a.gameObject.SendMessage("OnCollisionExit2D", new Collision2D());
							b.gameObject.SendMessage("OnCollisionExit2D", new Collision2D());
						}
					}
				}
		}

		static bool Overlap(Collider2D a, Collider2D b)
		{
			Vector3 pa = a.transform.position, pb = b.transform.position;
			float dx = System.Math.Abs(pa.x + a.offset.x - pb.x - b.offset.x);
			float dy = System.Math.Abs(pa.y + a.offset.y - pb.y - b.offset.y);
			return dx < (a.size.x + b.size.x) / 2 && dy < (a.size.y + b.size.y) / 2;
		}
	}
}
