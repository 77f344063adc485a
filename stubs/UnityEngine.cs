// Stand-in for the Unity engine, which can't be had here and is not rebuilt: only the members that src/ and example/ call.
// It keeps Unity's message order (Awake, OnEnable, Start, Update, OnGUI, OnDisable) and holds the main loop that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class GameObject {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }

		/// <summary>
		/// The name is ignored here, unlike Unity, where it becomes the object's name.
		/// </summary>
		public GameObject (string name) {
			activeSelf = true;
			all.Add(this);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			Refresh();
			return component;
		}

		public T GetComponent<T> () where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive (bool value) {
			activeSelf = value;
			Refresh();
		}

		internal void Refresh () {
			if (Application.loading) return;
			foreach (Behaviour behaviour in components.OfType<Behaviour>().ToArray()) {
				if (activeSelf && !behaviour.awoken) {
					behaviour.awoken = true;
					behaviour.Send("Awake");
				}
				behaviour.Refresh();
			}
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		internal bool awoken, started, live;

		public bool enabled {
			get { return isEnabled; }
			set { isEnabled = value; Refresh(); }
		}

		// OnEnable when it becomes active and enabled, OnDisable only when it stops being so.
		internal void Refresh () {
			bool now = isEnabled && gameObject.activeSelf && !Application.loading;
			if (now == live) return;
			live = now;
			Send(live ? "OnEnable" : "OnDisable");
		}

		internal void Send (string message) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null) method.Invoke(this, null);
		}
	}

	public class MonoBehaviour : Behaviour {
		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Application.repeats.Add(new Application.Repeat { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public static class Application {
		internal class Repeat { public Behaviour target; public string method; public float next, rate; }
		internal static List<Repeat> repeats = new List<Repeat>();
		internal static bool loading;
		static int level;

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();	// the host's builder of each scene
		public static Dictionary<string, float> streamProgress = new Dictionary<string, float>();	// each level's download, set by the host
		public static string loadedLevelName, openedURL;

		public static void LoadLevel (string name) {
			// Old objects are only deactivated and forgotten, so they get OnDisable but no
			// OnDestroy, unlike Unity, which destroys them.
			foreach (GameObject go in GameObject.all.ToArray()) go.SetActive(false);
			GameObject.all.Clear();
			repeats.Clear();
			level++;
			loadedLevelName = name;
			loading = true;
			scenes[name]();
			loading = false;
			foreach (GameObject go in GameObject.all.ToArray()) go.Refresh();
		}

		public static float GetStreamProgressForLevel (string levelName) {
			float progress;
			return streamProgress.TryGetValue(levelName, out progress) ? progress : 0;
		}

		public static bool CanStreamedLevelBeLoaded (string levelName) {
			return GetStreamProgressForLevel(levelName) >= 1;
		}

		/// <summary>
		/// This only records the URL, whereas Unity opens it in a browser.
		/// </summary>
		public static void OpenURL (string url) {
			openedURL = url;
		}

		// The engine's main loop: one frame of deltaTime seconds. A level loaded during the frame ends it.
		public static void RunFrame (float deltaTime) {
			int frameLevel = level;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			GUI.drawn.Clear();
			Behaviour[] behaviours = GameObject.all.SelectMany(go => go.components).OfType<Behaviour>().ToArray();
			foreach (Behaviour behaviour in behaviours) {
				if (level == frameLevel && behaviour.live && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			foreach (Behaviour behaviour in behaviours) if (level == frameLevel && behaviour.live) behaviour.Send("Update");
			foreach (Repeat repeat in repeats.ToArray()) {
				while (level == frameLevel && repeat.next <= Time.time) {
					repeat.next += repeat.rate;
					repeat.target.Send(repeat.method);
				}
			}
			foreach (Behaviour behaviour in behaviours) if (level == frameLevel && behaviour.live) behaviour.Send("OnGUI");
			Input.released.Clear();
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public enum KeyCode { B, M }

	public static class Input {
		internal static HashSet<KeyCode> released = new HashSet<KeyCode>();

		public static void Release (KeyCode key) {	// the host: the player lets go of key in the next frame
			released.Add(key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return released.Contains(key);
		}
	}

	public static class Screen {
		/// <summary>
		/// These are writable fields here, while in Unity they are read-only properties.
		/// </summary>
		public static int width, height;	// set by the host
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Prefs live only in memory for the process, unlike Unity, which saves them to disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		static T Get<T> (string key, T defaultValue) {
			object value;
			return prefs.TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue) { return Get(key, defaultValue); }
		public static int GetInt (string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static void DeleteAll () { prefs.Clear(); }
	}

	public static class Random {
		static System.Random random = new System.Random();

		public static float Range (float min, float max) {
			// NextDouble is below 1, so max is never returned, unlike Unity's float Range, which
			// includes max.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public struct Color {
		/// <summary>
		/// Only r, g and b are held here, while Unity's Color also has an alpha, which its
		/// three-argument constructor sets to 1.
		/// </summary>
		public float r, g, b;

		public Color (float r, float g, float b) {
			this.r = r; this.g = g; this.b = b;
		}

		public override string ToString () { return string.Format("RGB({0:0.00}, {1:0.00}, {2:0.00})", r, g, b); }
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}

		public override string ToString () { return string.Format("(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
	}

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		Material own;
		public Material sharedMaterial = new Material();

		public Material material {	// this renderer's own copy of the shared material, made on first use
			get { return own ?? (own = new Material { color = sharedMaterial.color }); }
		}
	}

	public class Camera : Behaviour {
		public float[] layerCullDistances = new float[32];
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Texture2D {
	}

	public static class GUI {
		public static List<Rect> drawn = new List<Rect>();	// what was drawn this frame, for the host to show

		/// <summary>
		/// This only records the rectangle, whereas Unity draws the texture.
		/// </summary>
		public static void DrawTexture (Rect position, Texture2D image) {
			drawn.Add(position);
		}
	}
}
