// Stand-in for the game engine's scripting API (UnityEngine): only the types and members the
// scripts call, plus what a host needs to lay a scene out and send its messages. It renders,
// simulates and plays nothing, and runs no life cycle by itself: the host calls Engine.Send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal virtual bool alive => true;
		public static implicit operator bool(Object o) => o != null && o.alive;
	}

	public sealed class GameObject : Object
	{
		static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool destroyed;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		internal override bool alive => !destroyed;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only sets the flag; Unity also sends OnEnable or OnDisable.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;

		public T AddComponent<T>() where T : Component, new()
		{
			// Sends no message, where Unity calls Awake and OnEnable at once on an active object.
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent == null ? default : transform.parent.gameObject.GetComponentInParent<T>());
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		public T[] GetComponentsInChildren<T>()
		{
			IEnumerable<T> found = components.OfType<T>();
			foreach (Transform child in transform)
			{
				if (child.gameObject.activeSelf)
				{
					found = found.Concat(child.gameObject.GetComponentsInChildren<T>());
				}
			}
			return found.ToArray();
		}

		/// <summary>Calls the named method, public or not, on each script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				script.Receive(methodName, value);
			}
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		internal static void Unload()
		{
			scene.ForEach(g => g.destroyed = true);
			scene = new List<GameObject>();
		}

		internal static List<MonoBehaviour> Scripts() => scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal override bool alive => gameObject.alive;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
		public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
		public void SendMessage(string methodName, object value = null) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal void Receive(string methodName, object value)
		{
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object result = method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
			if (result is IEnumerator routine)
			{
				StartCoroutine(routine);
			}
		}

		/// <summary>There is no clock, so the coroutine runs through at once.</summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext()) { }
		}

		public void StartCoroutine(string methodName, object value) => Receive(methodName, value);
	}

	/// <summary>The host's part: sends each message to the enabled scripts of active objects.</summary>
	public static class Engine
	{
		public static void Send(params string[] messages)
		{
			foreach (string message in messages)
			{
				foreach (MonoBehaviour script in GameObject.Scripts())
				{
					// Awake reaches only enabled scripts, while Unity also calls it on disabled
					// scripts of active objects.
					if (script && script.enabled && script.gameObject.activeInHierarchy)
					{
						script.Receive(message, null);
					}
				}
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 world = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = world;
			}
		}

		public Vector3 position
		{
			// Adds only the parent's position, ignoring the parent rotation and scale that Unity
			// applies.
			get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
			set => localPosition = parentTransform == null ? value : value - parentTransform.position;
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

		public void LookAt(Transform target)
		{
			if (target)
			{
				Vector3 d = target.position - position;
				float toDegrees = 180f / MathF.PI;
				localEulerAngles = new Vector3(-MathF.Atan2(d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees, MathF.Atan2(d.x, d.z) * toDegrees, 0);
			}
		}
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { }
	public class Renderer : Component { public bool enabled = true; }
	public class Rigidbody : Component { public bool isKinematic; }
	public class HingeJoint : Component { public Rigidbody connectedBody; }
	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class Animation : Behaviour
	{
		public void Play() => Debug.Log(name + " animation plays");
	}

	/// <summary>There is no sound device: nothing is ever playing.</summary>
	public class AudioSource : Behaviour
	{
		public bool isPlaying => false;
		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		/// <summary>
		/// Equal under 0.001 apart, a wider margin than Unity's.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-3f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object other) => other is Vector3 v && this == v;
		public override int GetHashCode() => 0;
		public override string ToString() => $"({x:0.0}, {y:0.0}, {z:0.0})";

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 d = target - current;
			float distance = d.magnitude;
			return distance <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / distance);
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f, 1);
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) { }
	}

	/// <summary>In memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static void Save() { }
		public static void DeleteAll() => values.Clear();
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	/// <summary>There are no scene files: loading one unloads the current scene and records it.</summary>
	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		/// <summary>
		/// Always LinuxPlayer, where Unity reports the running platform.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;

		public static void LoadLevel(string name)
		{
			// Unloads at once and sets only the name, and the int overload only the index; Unity
			// loads after the current frame.
			GameObject.Unload();
			loadedLevelName = name;
		}

		public static void LoadLevel(int index)
		{
			GameObject.Unload();
			loadedLevel = index;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) => Console.WriteLine(text);
	}

	public static class Screen
	{
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Time
	{
		/// <summary>
		/// Writable, 0.02 until set; Unity measures it each frame, scaled by timeScale, which
		/// nothing here reads.
		/// </summary>
		public static float deltaTime = 0.02f;
		public static float timeScale = 1;
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Resources
	{
		/// <summary>Gives an object named after Resources/path.png when it ships beside the program.</summary>
		public static T Load<T>(string path) where T : Object, new()
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists(file) ? new T { name = Path.GetFileNameWithoutExtension(file) } : null;
		}
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float value) ? value : 0;
		/// <summary>
		/// An unset axis reads 0, where Unity throws; SetAxis has no Unity counterpart.
		/// </summary>
		public static void SetAxis(string axisName, float value) => axes[axisName] = value;
	}
}

namespace UnityEngine.UI
{
	/// <summary>
	/// No clamping to a range and no change event, unlike Unity's Slider.
	/// </summary>
	public class Slider : Behaviour { public float value; }
	public class Image : Behaviour { public Sprite sprite; public Color color = Color.white; }
	public class Text : Behaviour { public string text = ""; public int fontSize = 14; }
}
