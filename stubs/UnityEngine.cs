// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves: a plain scene of
// objects and components, the frame loop, a translation-only transform chain, box triggers, input
// that the host sets, in-memory PlayerPrefs and the blank placeholders of the Resources folder.
// It holds only what the game's scripts and the example host call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal static List<Object> destroyed = new List<Object>();

		public static Object Instantiate(Object original) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.layer = source.layer;
			copy.transform.localPosition = source.transform.position;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			// Only the object's own components are copied, not its children, unlike Unity, which
			// clones the whole hierarchy.
			foreach (Component c in source.components.Skip(1)) copy.Attach((Component)c.MemberwiseClone());
			return copy;
		}

		public static void Destroy(Object o) {
			destroyed.Add(o);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal void Send(string message, params object[] args) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && gameObject.components.Contains(this)) method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public class GameObject : Object {
		/// <summary>The objects of the scene now loaded, in the order they were made.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform = new Transform();
		public int layer;

		public GameObject(string name) {
			this.name = name;
			Attach(transform);
			scene.Add(this);
		}

		public static GameObject Find(string name) {
			return scene.FirstOrDefault(g => g.name == name);
		}

		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new() {
			return (T)Attach(new T());
		}

		internal Component Attach(Component c) {
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour behaviour = c as MonoBehaviour;
			if (behaviour != null) {
				behaviour.started = false;
				behaviour.Send("Awake");
			}
			return c;
		}

		public GameObject gameObject { get { return this; } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public Transform parent;

		public Vector3 position {
			// Positions only add up along the parents, ignoring their rotation and scale, unlike
			// Unity's transform.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 lossyScale {
			get {
				Vector3 s = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
				return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
			}
		}

		public Quaternion rotation {
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		/// <summary>Turns the object's forward (z) axis toward the target.</summary>
		public void LookAt(Transform target) {
			Vector3 d = target.position - position;
			double degrees = 180 / Math.PI;
			eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * degrees), (float)(Math.Atan2(d.x, d.z) * degrees), 0);
		}

		internal bool IsUnder(Transform t) {
			return this == t || parent != null && parent.IsUnder(t);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0, 1);
		}

		public override string ToString() {
			return string.Format("({0:0.#}, {1:0.#}, {2:0.#})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Quaternion Euler(Vector3 euler) {
			return new Quaternion { eulerAngles = euler };
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString() {
			return string.Format("RGBA({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", r, g, b, a);
		}
	}

	public static class Mathf {
		public static float Abs(float f) { return Math.Abs(f); }

		public static float MoveTowards(float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in memory for the run only, unlike Unity, which saves PlayerPrefs to disk.
		/// </summary>
		static Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) ? (string)v : defaultValue; }
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public static class Resources {
		/// <summary>The placeholder of that name in the game's Resources folder: a sound as an AudioClip, anything else as a prefab kept out of the scene.</summary>
		public static Object Load(string path) {
			string file = Directory.GetFiles(Path.Combine(AppContext.BaseDirectory, "Resources"), path + ".*").FirstOrDefault();
			if (file == null) return null;
			if (Path.GetExtension(file) == ".wav") return new AudioClip { name = path };
			GameObject prefab = new GameObject(path);
			GameObject.scene.Remove(prefab);
			return prefab;
		}
	}

	public static class Application {
		/// <summary>Set by Quit; the host stops when it is.</summary>
		public static bool isQuit;
		/// <summary>The host's builder of a scene by name.</summary>
		public static Action<string> onLoad;
		internal static string levelToLoad;

		public static void Quit() { isQuit = true; }
		public static void LoadLevel(string name) { levelToLoad = name; }
	}

	public enum KeyCode { None, A }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The host sets these fields before each frame.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition;
		public static bool mouseDown, mouseUp;
		public static KeyCode key;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
	}

	/// <summary>A pixel camera: one world unit a pixel, the screen's corner at the camera's position.</summary>
	public class Camera : Component {
		/// <summary>
		/// Screen points map by a plain offset from the camera with no projection, unlike Unity,
		/// which projects through the camera's view.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.position + p; }
	}

	public class Material {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component {
		public Material material = new Material();
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool isKinematic;
	}

	/// <summary>A box of size times the object's scale along its parents, centred on the object.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3(1, 1, 1);
		public bool isTrigger;

		internal Vector3 half {
			get {
				Vector3 s = transform.lossyScale;
				return new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			}
		}

		/// <summary>Whether this box, when it has volume, meets a box of half size h around p.</summary>
		internal bool Meets(Vector3 p, Vector3 h) {
			// Boxes stay axis-aligned, ignoring rotation, unlike Unity's BoxCollider, which turns
			// with its object.
			Vector3 m = half, d = transform.position - p;
			return m.x * m.y * m.z > 0 && Math.Abs(d.x) <= m.x + h.x && Math.Abs(d.y) <= m.y + h.y && Math.Abs(d.z) <= m.z + h.z;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : MonoBehaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool isPlaying;
		float wait = float.MaxValue;

		public void PlayDelayed(float delay) {
			wait = delay;
			isPlaying = delay <= 0;
		}

		void Update () {
			wait -= Time.deltaTime;
			// A clip never ends here, so isPlaying stays true once set, unlike Unity, where it
			// turns false when the clip finishes.
			isPlaying |= wait <= 0;
		}
	}

	/// <summary>Not a Unity class: the host's one call that runs a frame.</summary>
	public static class Engine {
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		/// <summary>Start for the new behaviours, Update for all, the physics step, then the destroys and a level load that is due.</summary>
		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (!b.started) {
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in All<MonoBehaviour>()) if (b.started) b.Send("Update");
			// Bodies move by velocity alone, with no gravity, drag or collision response, unlike a
			// default Unity rigidbody.
			foreach (Rigidbody body in All<Rigidbody>()) if (!body.isKinematic) body.transform.position += body.velocity * deltaTime;
			List<Collider> colliders = All<Collider>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					// Trigger events need no rigidbody on either side here, unlike Unity, and only
					// Enter and Exit are sent, never OnTriggerStay.
					bool meet = (a.isTrigger || b.isTrigger) && a.Meets(b.transform.position, b.half) && b.Meets(a.transform.position, a.half);
					if (meet == touching.Contains((a, b))) continue;
					if (meet) touching.Add((a, b)); else touching.Remove((a, b));
					string message = meet ? "OnTriggerEnter" : "OnTriggerExit";
					foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(message, b);
					foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) m.Send(message, a);
				}
			}
			foreach (Object o in Object.destroyed) {
				GameObject g = o as GameObject;
				if (g != null) GameObject.scene.RemoveAll(x => x.transform.IsUnder(g.transform));
				else ((Component)o).gameObject.components.Remove((Component)o);
			}
			Object.destroyed.Clear();
			if (Application.levelToLoad != null) {
				string level = Application.levelToLoad;
				Application.levelToLoad = null;
				GameObject.scene.Clear();
				touching.Clear();
				Application.onLoad(level);
			}
		}

		static List<T> All<T>() where T : Component {
			return GameObject.scene.SelectMany(g => g.components).OfType<T>().ToList();
		}
	}
}
