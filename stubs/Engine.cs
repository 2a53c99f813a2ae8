// Stand-in for the Unity engine (not rebuilt): the objects, components, transforms, clock, audio and
// assets that the game's scripts call. Nothing is drawn or heard; EngineHost runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only GameObjects can be copied here, and a component throws an invalid cast. Unity
			// instead clones the component's whole object and returns the copy's component.
			GameObject copy = ((GameObject)(Object)original).Copy();
			copy.name += "(Clone)";
			copy.Wake();
			return (T)(Object)copy;
		}

		/// <summary>
		/// Takes effect at once, while Unity destroys at the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				component.destroyed = true;
				return;
			}
			GameObject go = (GameObject)obj;
			go.transform.Detach();
			foreach (Component c in go.GetComponentsInChildren<Component>(true))
			{
				c.destroyed = true;
				c.gameObject.destroyed = true;
			}
		}

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return EngineHost.roots.SelectMany(r => r.GetComponentsInChildren<T>(false)).ToArray();
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			// Every object gets a RectTransform here, while Unity's new GameObject gets a plain
			// Transform.
			transform = AddComponent<RectTransform>();
			EngineHost.roots.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			Wake();
		}

		// Awake for each behaviour below that is first active in the hierarchy.
		internal void Wake()
		{
			foreach (MonoBehaviour behaviour in GetComponentsInChildren<MonoBehaviour>(false))
				behaviour.Wake();
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				behaviour.Wake();
			return component;
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> found = new List<T>();
			if (includeInactive || activeInHierarchy)
			{
				found.AddRange(components.OfType<T>());
				foreach (Transform child in transform.children)
					found.AddRange(child.gameObject.GetComponentsInChildren<T>(includeInactive));
			}
			return found.ToArray();
		}

		// A copy with its components and children, none of its behaviours awake yet.
		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name);
			copy.active = false;
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component clone = c.Clone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour behaviour)
					behaviour.awake = false;
				copy.components.Add(clone);
			}
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.Copy().transform.SetParent(copy.transform, false);
			copy.active = active;
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		internal Component Clone() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public virtual bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake;

		internal void Wake()
		{
			if (awake)
				return;
			awake = true;
			Call("Awake");
			EngineHost.starting.Add(this);
		}

		// Calls a method of this script by name, private ones too, as the engine does.
		internal void Call(string method)
		{
			for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
			{
				MethodInfo info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
				if (info != null)
				{
					info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
					return;
				}
			}
		}

		public void Invoke(string methodName, float time)
		{
			EngineHost.Schedule(new EngineHost.Timer { owner = this, method = methodName }, time);
		}

		public void StartCoroutine(IEnumerator routine)
		{
			new EngineHost.Timer { owner = this, routine = routine }.Run();
		}

		// As in Unity, only a coroutine started by its name stops by name, and the game starts each
		// of its coroutines from an IEnumerator: so this stops none.
		public void StopCoroutine(string methodName) { }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component
	{
		public Transform parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			// Only adds local positions, leaving out the parent rotation and scale that Unity
			// applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			Detach();
			parent = newParent;
			if (parent == null)
				EngineHost.roots.Add(gameObject);
			else
				parent.children.Add(this);
			if (worldPositionStays)
				position = world;
			gameObject.Wake();
		}

		internal void Detach()
		{
			if (parent == null)
				EngineHost.roots.Remove(gameObject);
			else
				parent.children.Remove(this);
		}
	}

	public class RectTransform : Transform { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color(1, 1, 1); } }
		public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public static class Time
	{
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Application
	{
		public static event Action quitting;

		public static void Quit()
		{
			Console.WriteLine("Application: quit");
			quitting?.Invoke();
		}

		/// <summary>
		/// Only prints the address, where Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("Application: open " + url); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Mathf
	{
		public static int Max(params int[] values) { return values.Max(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		// Art and sound are not shipped: each asset is a blank placeholder named after its path.
		public static T Load<T>(string path) where T : Object, new() { return new T { name = path }; }
	}

	public class Sprite : Object { }

	public class AudioClip : Object { }

	/// <summary>
	/// Unity has no parameterless Material constructor and needs a shader; here new Material()
	/// works.
	/// </summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public void SetColor(string name, Color value) { colors[name] = value; }
		public Color GetColor(string name) { return colors.TryGetValue(name, out Color value) ? value : default(Color); }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class AudioListener : Behaviour { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying { get; private set; }

		// A disabled source stops.
		public override bool enabled { get { return base.enabled; } set { base.enabled = value; isPlaying &= value; } }
		public void Play() { isPlaying = enabled; }
		public void PlayOneShot(AudioClip clip) { isPlaying = enabled; }
	}

	public class SerializeField : Attribute { }

	public class HideInInspector : Attribute { }
}
