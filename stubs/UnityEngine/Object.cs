// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// MonoBehaviour, Transform): only what the game's scripts, the scene and the other stand-ins call.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Clones the object with its children and components (fields copied); the clone is live at once.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Only a GameObject can be cloned in this stub, and any other Object fails this cast,
			// whereas Unity also takes a component, clones its object and returns the copied
			// component.
			GameObject clone = ((GameObject)original).Clone(null);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			EngineLoop.Add(clone);
			return clone;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>This object's components of type T and those of all its descendants.</summary>
		public T[] GetComponentsInChildren<T>()
		{
			// Inactive descendants are included here, unlike Unity, whose GetComponentsInChildren
			// without arguments skips components on inactive objects.
			return components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (inScene && was != activeInHierarchy)
				Activated(value);
		}

		internal void Activated(bool on)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Activated(on);
			foreach (Transform child in transform.children.ToArray())
				if (child.gameObject.active)
					child.gameObject.Activated(on);
		}

		/// <summary>Calls the public or private method of that name on each behaviour here; none: nothing happens.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Unity by default logs an error when no behaviour has the method, but this stub stays
			// silent.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
				b.Send(methodName, value);
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject g = new GameObject(name) { tag = tag, active = active };
			g.transform.parent = parent;
			g.transform.position = transform.position;
			g.transform.rotation = transform.rotation;
			foreach (Component c in components.Where(c => c != transform))
				g.components.Add(c.CopyTo(g));
			foreach (Transform child in transform.children)
				child.gameObject.Clone(g.transform);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			// This is a shallow copy, so a field that points into the original hierarchy keeps
			// pointing there, whereas Unity's Instantiate redirects such references to the
			// matching copies.
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}

		/// <summary>Once a frame, after Update, while the object is active.</summary>
		internal virtual void Tick() { }
	}

	public class Transform : Component
	{
		Vector3 pos;
		Transform up;
		public Quaternion rotation;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent
		{
			get { return up; }
			set
			{
				if (up != null) up.children.Remove(this);
				up = value;
				if (up != null) up.children.Add(this);
			}
		}

		/// <summary>World position; the children follow it.</summary>
		public Vector3 position
		{
			get { return pos; }
			set
			{
				Vector3 delta = value - pos;
				pos = value;
				foreach (Transform child in children)
					child.position += delta;
			}
		}

		public void Translate(Vector3 translation)
		{
			position += translation;
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine { public string name; public IEnumerator body; public int frame; public double due; }

		List<Routine> routines = new List<Routine>();
		bool awake;
		internal bool started;

		static readonly Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

		internal static MethodInfo Find(System.Type type, string name)
		{
			MethodInfo m;
			if (!methods.TryGetValue((type, name), out m))
			{
				m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == name).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
				methods[(type, name)] = m;
			}
			return m;
		}

		internal object Send(string name, object value = null)
		{
			MethodInfo m = Find(GetType(), name);
			if (m == null)
				return null;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal void Activated(bool on)
		{
			if (on)
			{
				if (!awake)
				{
					awake = true;
					Send("Awake");
				}
				Send("OnEnable");
			}
			else
			{
				Send("OnDisable");
				routines.Clear();
			}
		}

		internal override Component CopyTo(GameObject owner)
		{
			MonoBehaviour b = (MonoBehaviour)base.CopyTo(owner);
			b.routines = new List<Routine>();
			b.awake = b.started = false;
			return b;
		}

		/// <summary>Starts the IEnumerator method of that name and runs it to its first yield.</summary>
		public void StartCoroutine(string methodName)
		{
			Routine r = new Routine { name = methodName, body = (IEnumerator)Send(methodName) };
			routines.Add(r);
			Resume(r);
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(r => r.name == methodName);
		}

		void Resume(Routine r)
		{
			if (!r.body.MoveNext())
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = EngineLoop.frame;
			r.due = wait == null ? 0 : EngineLoop.time + wait.seconds - 1e-6;
		}

		internal override void Tick()
		{
			foreach (Routine r in routines.ToArray())
				if (routines.Contains(r) && r.frame < EngineLoop.frame && EngineLoop.time >= r.due)
					Resume(r);
		}
	}
}
