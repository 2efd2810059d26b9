// Stand-in for the Unity engine (namespace UnityEngine), which cannot be had here: only the members
// that src/ and the example host call. No physics, sound output or rendering: an rpm, a contact or a
// sound is a plain value that the host sets or reads. Engine runs the scripts' messages as Unity does.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public override string ToString() { return name + " (" + GetType().FullName + ")"; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.persistent = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		private bool isEnabled = true;
		internal bool started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (gameObject.awoken && gameObject.activeInHierarchy)
					Engine.call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class GameObject : Object
	{
		/// <summary>
		/// Any string may be set here; Unity throws for a tag that is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public readonly Transform transform;
		internal bool persistent;
		internal bool awoken;
		private List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; }
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (activeInHierarchy != was)
				Engine.toggle(this, value);
		}

		/// <summary>
		/// Unity calls Awake and OnEnable inside AddComponent on an active object. Here they wait
		/// until Engine.frame or SetActive first wakes the object, and a component added to an
		/// object that is already woken gets no Awake at all.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// A message that no behaviour handles is dropped silently here; Unity's SendMessage logs
		/// an error for it by default.
		/// </summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Behaviour b in GetComponents<Behaviour>())
				Engine.call(b, methodName, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}
	}

	public class Transform : Component
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		private Vector3 angles;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		/// <summary>
		/// Only adds up the parents' local positions; Unity also applies each parent's rotation and
		/// scale.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
		}

		// Read back within 0..360, as Unity does.
		public Vector3 localEulerAngles
		{
			get { return angles; }
			set { angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360); }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Transform root { get { return parent == null ? this : parent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y) : this(x, y, 0) { }

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
	}

	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 s, so 50 frames always make one second; in Unity it is each frame's
		/// measured time.
		/// </summary>
		public static float deltaTime = 0.02f;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		// The scene asked for; the host loads it at the end of the frame.
		public static string levelAsked;

		public static void LoadLevelAsync(string name) { levelAsked = name; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Camera : Behaviour { }

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class BoxCollider : Component
	{
		public bool isTrigger;
	}

	public class WheelCollider : Component
	{
		public float rpm;
		public float motorTorque;
	}

	/// <summary>
	/// The engine's loop, driven by the host: Awake and OnEnable when an object first becomes active,
	/// Start once before a component's first frame, then FixedUpdate and Update of every enabled
	/// component on an active object. Messages are found by name, whatever their access.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();

		public static void frame()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy && !go.awoken)
					toggle(go, true);
			run("Start");
			// Exactly one FixedUpdate runs per frame here; Unity runs it zero or more times a
			// frame, by its fixed time step.
			run("FixedUpdate");
			run("Update");
		}

		// Every object goes but those marked by DontDestroyOnLoad.
		public static void unloadScene()
		{
			objects.RemoveAll(go => !go.transform.root.gameObject.persistent);
		}

		private static void run(string method)
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Behaviour b in go.GetComponents<Behaviour>())
					// Start runs for those not started yet, the other messages for those started.
					if (go.activeInHierarchy && b.enabled && b.started == (method != "Start"))
					{
						b.started = true;
						call(b, method);
					}
		}

		internal static void toggle(GameObject go, bool on)
		{
			if (on && !go.awoken)
			{
				go.awoken = true;
				foreach (Behaviour b in go.GetComponents<Behaviour>())
					call(b, "Awake");
			}
			if (go.awoken)
				foreach (Behaviour b in go.GetComponents<Behaviour>())
					if (b.enabled)
						call(b, on ? "OnEnable" : "OnDisable");
			for (int i = 0; i < go.transform.childCount; i++)
				if (go.transform.GetChild(i).gameObject.activeSelf)
					toggle(go.transform.GetChild(i).gameObject, on);
		}

		internal static void call(object target, string method, object value = null)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new object[] { value }, null);
		}
	}
}
