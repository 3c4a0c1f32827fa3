// Stand-in for the Unity engine: objects, transforms, input, time, scene loading and the frame
// loop that sends the scripts their messages, as plain C# that the host program drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public override string ToString() => name;

		/// <summary>
		/// Removes the object at once; Unity destroys it only after the current frame's updates.
		/// </summary>
		public static void Destroy(GameObject o)
		{
			o.destroyed = true;
			Engine.objects.Remove(o);
			Engine.Print(o.name + " destroyed");
		}

		public static void DontDestroyOnLoad(GameObject o) => o.kept = true;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal bool destroyed, kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (value != activeSelf)
				Engine.Print(name + (value ? " shown" : " hidden"));
			activeSelf = value;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component
	{
		internal readonly HashSet<string> ran = new HashSet<string>();
	}

	public class Collider : Component { }

	/// <summary>
	/// Position and facing (yaw, in degrees) are kept relative to the parent, so children follow it.
	/// </summary>
	public class Transform : Component
	{
		Vector3 local;
		float localYaw;
		readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		/// <summary>
		/// Always world up, whatever the facing; Unity's transform.up turns with the object.
		/// </summary>
		public Vector3 up => Vector3.up;
		float yaw => (parent?.yaw ?? 0) + localYaw;

		public Vector3 position
		{
			get => parent == null ? local : parent.position + Turn(local, parent.yaw);
			set => local = parent == null ? value : Turn(value - parent.position, -parent.yaw);
		}

		public void Translate(float x, float y, float z) => position += Turn(new Vector3(x, y, z), yaw);

		/// <summary>
		/// Only turns about y; the x and z angles are ignored, unlike Unity.
		/// </summary>
		public void Rotate(float x, float y, float z) => localYaw += y;

		public Transform GetChild(int index) => children[index];

		public void SetParent(Transform p)
		{
			var (world, worldYaw) = (position, yaw);
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = world;
			localYaw = worldYaw - (p?.yaw ?? 0);
			Engine.Print($"{gameObject.name} re-parented to {p?.gameObject.name ?? "none"}");
		}

		static Vector3 Turn(Vector3 v, float degrees)
		{
			double r = degrees * Math.PI / 180, c = Math.Cos(r), s = Math.Sin(r);
			return new Vector3((float)(v.x * c + v.z * s), v.y, (float)(v.z * c - v.x * s));
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public enum KeyCode { Space, E, LeftShift }

	public static class Input
	{
		internal static ICollection<KeyCode> held = new KeyCode[0], before = new KeyCode[0];
		internal static IDictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
		public static bool GetKeyUp(KeyCode key) => !held.Contains(key) && before.Contains(key);
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
	}

	public static class Time
	{
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f, time, fixedTime, timeScale = 1;
		public static int frameCount;
	}

	/// <summary>
	/// The engine's loop: the host registers a builder per scene index, loads one and runs frames.
	/// </summary>
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		public static int scene;
		internal static int? pending;
		static bool building;
		static HashSet<(GameObject, GameObject)> touching = new HashSet<(GameObject, GameObject)>();

		internal static void Print(string line)
		{
			if (!building)
				Console.WriteLine($"[{Time.frameCount}] {line}");
		}

		public static void Load(int index)
		{
			foreach (var o in objects.Where(o => !Kept(o)).ToList())
			{
				o.destroyed = true;
				objects.Remove(o);
			}
			touching.Clear();
			building = true;
			scenes[index]();
			building = false;
			scene = index;
			Print($"Scene {index} loaded");
			Each("Awake", true);
		}

		/// <summary>
		/// One frame: keys and axes held in it, and the (collider, trigger) pairs touching in it.
		/// Physics steps (FixedUpdate and the trigger messages) run once every fixedDeltaTime of game
		/// time, so a frame shorter or longer than that has none or several.
		/// </summary>
		public static void Frame(ICollection<KeyCode> keys, IDictionary<string, float> axes, IEnumerable<(GameObject, GameObject)> contacts)
		{
			(Input.before, Input.held, Input.axes) = (Input.held, keys, axes);
			Each("Awake", true);
			Each("Start", true);
			for (; Time.fixedTime < Time.time + Time.deltaTime - 0.001f; Time.fixedTime += Time.fixedDeltaTime)
			{
				Each("FixedUpdate");
				var now = contacts.Where(c => c.Item1.activeInHierarchy && c.Item2.activeInHierarchy).ToHashSet();
				foreach (var c in now.Except(touching))
					Touch(c, "OnTriggerEnter");
				foreach (var c in now)
					Touch(c, "OnTriggerStay");
				foreach (var c in touching.Except(now))
					Touch(c, "OnTriggerExit");
				touching = now;
			}
			Each("Update");
			if (pending is int index)
			{
				pending = null;
				Load(index);
			}
			Time.time += Time.deltaTime;
			Time.frameCount++;
		}

		static bool Kept(GameObject o) => o.kept || o.transform.parent != null && Kept(o.transform.parent.gameObject);

		static void Each(string message, bool once = false)
		{
			foreach (var b in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()))
				if (b.gameObject.activeInHierarchy && (once ? b.ran.Add(message) : b.ran.Contains("Start")))
					Call(b, message);
		}

		static void Touch((GameObject a, GameObject b) contact, string message)
		{
			Send(contact.a, contact.b, message);
			Send(contact.b, contact.a, message);
		}

		static void Send(GameObject to, GameObject other, string message)
		{
			// Gives the other object a Collider if it has none, so any named pair gets trigger
			// messages; Unity sends them only where colliders exist.
			var collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
			foreach (var b in to.components.OfType<MonoBehaviour>().ToList())
				if (to.activeInHierarchy)
					Call(b, message, collider);
		}

		static void Call(MonoBehaviour b, string message, params object[] args)
		{
			try
			{
				b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Print($"{b.GetType().Name}.{message}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.pending = sceneBuildIndex;
	}
}
