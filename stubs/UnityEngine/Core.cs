// Stand-in for the Unity engine, which is not rebuilt here: the objects, scripts, audio, scene loading,
// input and PlayerPrefs that the game's scripts and the example host call, written from those callers.
// Engine does the engine's own part: it runs the frames and loads the scenes that the host builds.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object FindObjectOfType (Type type) {
			return Engine.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
		}

		/// <summary>
		/// Takes only a GameObject and removes it at once; Unity also destroys components and waits
		/// until the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			var gameObject = (GameObject)obj;
			if (Engine.objects.Remove(gameObject)) {
				foreach (var c in gameObject.components) Engine.Call(c, "OnDestroy", null);
			}
		}

		public static void DontDestroyOnLoad (Object target) {
			((GameObject)target).kept = true;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal bool kept;
		internal List<Component> components = new List<Component>();

		public GameObject (string name) {
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		/// <summary>
		/// Only sets the flag; Unity also calls OnEnable or OnDisable on the object's scripts.
		/// </summary>
		public void SetActive (bool value) {
			activeSelf = value;
		}

		public Component AddComponent (Type componentType) {
			var c = (Component)Activator.CreateInstance(componentType);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T> () where T : Component {
			return GetComponents<T>().FirstOrDefault();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T>().ToArray();
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.Active().Where(o => o.tag == tag).ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.collider; } }
		public Rigidbody rigidbody { get { return gameObject.GetComponent<Rigidbody>(); } }

		public bool CompareTag (string tag) {
			return gameObject.tag == tag;
		}

		/// <summary>
		/// A component without the method is passed over in silence; Unity, by default, logs an
		/// error when no component receives the message.
		/// </summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (var c in gameObject.components.ToList()) Engine.Call(c, methodName, value);
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print (object message) {
			Debug.Log(message);
		}

		public void Invoke (string methodName, float time) {
			Engine.invokes.Add((this, methodName, Engine.time + time));
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	public class WheelCollider : Collider {
		public float rpm;
		public float motorTorque;
	}

	public class Rigidbody : Component {
		public Vector3 centerOfMass;
		public float drag;
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	[Flags]
	public enum RigidbodyConstraints {
		None = 0,
		FreezePosition = 14,
		FreezeRotationX = 16,
		FreezeRotation = 112
	}

	public class AudioClip : Object {
	}

	/// <summary>Plays no sound: Play and PlayOneShot write a line naming the clip and the volume.</summary>
	public class AudioSource : Component {
		public AudioClip clip;
		public bool loop;
		private float _volume = 1f;

		public float volume {
			get { return _volume; }
			set { _volume = Math.Clamp(value, 0f, 1f); }
		}

		public void Play () {
			PlayOneShot(clip);
		}

		/// <summary>
		/// Does nothing here, while Unity stops the source's playback.
		/// </summary>
		public void Stop () {
		}

		public void PlayOneShot (AudioClip clip) {
			Debug.Log("play " + clip?.name + " at " + volume);
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public static class Application {
		public static int loadedLevel;
		public static string loadedLevelName;
		internal static int? pending;

		public static void LoadLevel (string name) {
			LoadLevel(Array.IndexOf(Engine.scenes, name));
		}

		/// <summary>Takes effect at the end of the frame, as in Unity.</summary>
		public static void LoadLevel (int index) {
			pending = index;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public enum KeyCode {
		None = 0,
		Escape = 27
	}

	public static class Input {
		public static bool GetKeyUp (KeyCode key) {
			return key == Engine.keyUp;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static int GetInt (string key, int defaultValue = 0) {
			return values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue = 0f) {
			return values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		}

		public static string GetString (string key, string defaultValue = "") {
			return values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		}

		public static void SetInt (string key, int value) { values[key] = value; }
		public static void SetFloat (string key, float value) { values[key] = value; }

		public static bool HasKey (string key) {
			return values.ContainsKey(key);
		}

		public static void Save () {
		}
	}

	/// <summary>The engine's loop, driven by the host: the build list, the scene builder, the frames.</summary>
	public static class Engine {
		public static string[] scenes;
		public static Action<string> build;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> labels = new List<string>();
		/// <summary>The screen pixel clicked in the next frame, origin top left.</summary>
		public static Vector3? click;
		public static KeyCode keyUp;
		internal static float time;
		internal static readonly List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();

		public static List<GameObject> Active () {
			return objects.Where(o => o.activeSelf).ToList();
		}

		static List<MonoBehaviour> Scripts () {
			return Active().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>Start where not yet run, Update, OnGUI, the Invoke calls come due, then a pending load.</summary>
		public static void Frame (float deltaTime) {
			Time.deltaTime = deltaTime;
			labels.Clear();
			foreach (var s in Scripts().Where(s => !s.started)) {
				s.started = true;
				Call(s, "Start", null);
			}
			foreach (var s in Scripts().Where(s => s.started)) Call(s, "Update", null);
			// OnGUI is called once a frame here; Unity may call it several times a frame, once for
			// each GUI event.
			foreach (var s in Scripts().Where(s => s.started)) Call(s, "OnGUI", null);
			foreach (var i in invokes.Where(i => i.due <= time + 0.001f).ToList()) {
				invokes.Remove(i);
				if (objects.Contains(i.script.gameObject)) Call(i.script, i.method, null);
			}
			time += deltaTime;
			click = null;
			keyUp = KeyCode.None;
			if (Application.pending is int index) {
				Application.pending = null;
				foreach (var o in objects.Where(o => !o.kept).ToList()) Object.Destroy(o);
				Application.loadedLevel = index;
				Application.loadedLevelName = scenes[index];
				build(scenes[index]);
				foreach (var s in Scripts()) Call(s, "OnLevelWasLoaded", index);
			}
		}

		/// <summary>Calls a script's method by name, with the value where it takes one; an exception is written out.</summary>
		public static void Call (Component target, string method, object value) {
			var m = target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (m == null) return;
			try {
				m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Console.WriteLine(e.InnerException.GetType().Name + " in " + target.GetType().Name + "." + method + ": " + e.InnerException.Message);
			}
		}
	}
}
