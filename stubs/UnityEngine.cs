// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.UI): only the
// members the game's scripts call, run by the example host, which plays the editor's and the
// player's part. It renders nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		/// <summary>Components of type T on the loaded scene's objects that are active in the hierarchy.</summary>
		public static T[] FindObjectsOfType<T> () {
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<T> ()).ToArray ();
		}
		public static T FindObjectOfType<T> () {
			return FindObjectsOfType<T> ().FirstOrDefault ();
		}
	}

	public class GameObject : Object {
		/// <summary>The loaded scene's objects; loading another scene drops them.</summary>
		public static List<GameObject> all = new List<GameObject> ();
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;
		bool active = true;

		public GameObject (string name = "GameObject") {
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Activating runs OnEnable on the scripts that become active, but deactivating runs
		/// nothing. Unity also sends OnDisable to scripts that become inactive.
		/// </summary>
		public void SetActive (bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (was || !activeInHierarchy) {
				return;
			}
			foreach (var g in all.ToArray ()) {
				if (g.activeInHierarchy && g.IsBelow (this)) {
					foreach (var b in g.components.OfType<MonoBehaviour> ().ToArray ()) {
						b.Call ("OnEnable");
					}
				}
			}
		}
		bool IsBelow (GameObject other) {
			for (var t = transform; t != null; t = t.parent) {
				if (t.gameObject == other) {
					return true;
				}
			}
			return false;
		}
		/// <summary>
		/// A new script on an active object gets only OnEnable. Unity runs Awake first, and this
		/// stub never calls Awake.
		/// </summary>
		public T AddComponent<T> () where T : Component, new () {
			var c = new T ();
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b && activeInHierarchy) {
				b.Call ("OnEnable");
			}
			return c;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		/// <summary>This object's component first, then its active children's, depth first.</summary>
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			foreach (var g in all) {
				if (found == null && g.activeSelf && g.transform.parent == transform) {
					found = g.GetComponentInChildren<T> ();
				}
			}
			return found;
		}
		public static GameObject Find (string name) {
			return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}
		public T GetComponentInChildren<T> () {
			return gameObject.GetComponentInChildren<T> ();
		}
	}
	public class Transform : Component {
		public Transform parent;
		public Vector3 position;
		public Vector3 eulerAngles;
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		internal bool started;
		/// <summary>Runs one of Unity's messages (Start, Update, OnEnable ...), private ones included, if the script has it.</summary>
		internal void Call (string message) {
			GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
	public class Camera : Behaviour {
		public static Camera main {
			get { return GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> (); }
		}
	}
	public class Canvas : Behaviour {
	}
	public class Collider : Component {
	}
	public class Renderer : Component {
		Material[] shared = new Material[1];
		/// <summary>Reads a copy of the array; assigning replaces it.</summary>
		public Material[] materials {
			get { return (Material[])shared.Clone (); }
			set { shared = (Material[])value.Clone (); }
		}
		public Material material {
			get { return shared[0]; }
			set { shared[0] = value; }
		}
	}
	public class SkinnedMeshRenderer : Renderer {
	}
	public class MeshRenderer : Renderer {
	}
	public class Material : Object {
	}
	public class Sprite : Object {
	}
	public class AudioClip : Object {
	}
	public class HeaderAttribute : Attribute {
		public HeaderAttribute (string header) {
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
	}
	public struct RaycastHit {
		public Vector3 point;
	}
	public static class Physics {
		/// <summary>Each Collider is taken as a flat horizontal plane at its object's height; the nearest hit wins.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hit) {
			hit = new RaycastHit ();
			float nearest = float.MaxValue;
			foreach (var c in Object.FindObjectsOfType<Collider> ()) {
				float y = c.transform.position.y;
				float distance = (y - origin.y) / direction.y;
				if (distance >= 0 && distance < nearest) {
					nearest = distance;
					hit.point = new Vector3 (origin.x + direction.x * distance, y, origin.z + direction.z * distance);
				}
			}
			return nearest < float.MaxValue;
		}
	}

	/// <summary>Kept in a file, so that progress stays between runs.</summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> prefs;
		static Dictionary<string, object> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, object> ();
					foreach (var line in File.Exists (path) ? File.ReadAllLines (path) : new string[0]) {
						string[] part = line.Split ('\t');
						prefs[part[1]] = part[0] == "int" ? int.Parse (part[2]) : part[2];
					}
				}
				return prefs;
			}
		}
		public static int GetInt (string key, int defaultValue = 0) {
			return Prefs.TryGetValue (key, out object value) && value is int i ? i : defaultValue;
		}
		public static string GetString (string key) {
			return Prefs.TryGetValue (key, out object value) && value is string s ? s : "";
		}
		public static bool HasKey (string key) {
			return Prefs.ContainsKey (key);
		}
		public static void SetInt (string key, int value) {
			Prefs[key] = value;
			Save ();
		}
		public static void SetString (string key, string value) {
			Prefs[key] = value;
			Save ();
		}
		public static void DeleteAll () {
			Prefs.Clear ();
			Save ();
		}
		/// <summary>
		/// Every change rewrites the whole file at once. Unity writes PlayerPrefs to disk only on
		/// quit or on PlayerPrefs.Save.
		/// </summary>
		static void Save () {
			File.WriteAllLines (path, Prefs.Select (p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();
		/// <summary>The maximum is left out.</summary>
		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
		public static int RandomRange (int min, int max) {
			return Range (min, max);
		}
	}
	public static class Mathf {
		public static int Abs (int value) {
			return Math.Abs (value);
		}
	}
	public enum KeyCode {
		A,
		Z,
		Escape
	}
	public static class Input {
		/// <summary>The keys and mouse buttons that go down in the next frame, set by the host.</summary>
		public static HashSet<object> next = new HashSet<object> ();
		static HashSet<object> down = new HashSet<object> ();
		public static bool GetKeyDown (KeyCode key) {
			return down.Contains (key);
		}
		public static bool GetMouseButtonDown (int button) {
			return down.Contains (button);
		}
		internal static void NextFrame () {
			down = next;
			next = new HashSet<object> ();
		}
	}
	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// Unity's deltaTime follows timeScale and is 0 while paused. This stays at 0.02, so each
		/// Host.Frames call moves UFE's clock by one second even while paused.
		/// </summary>
		public static float deltaTime = 0.02f;
	}
	public static class Debug {
		/// <summary>The host runs as a release player.</summary>
		public static bool isDebugBuild {
			get { return false; }
		}
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
	public static class Application {
		public static void LoadLevel (int index) {
			SceneManagement.SceneManager.LoadScene (index);
		}
		/// <summary>One frame as the host drives it: Start once for scripts that have not started, then Update, on active objects.</summary>
		public static void RunFrame () {
			Input.NextFrame ();
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (b.enabled && !b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					b.Call ("Start");
				}
			}
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) {
				if (b.enabled && b.started && b.gameObject.activeInHierarchy) {
					b.Call ("Update");
				}
			}
		}
		public static void Quit () {
			foreach (var b in Object.FindObjectsOfType<MonoBehaviour> ()) {
				b.Call ("OnApplicationQuit");
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public int buildIndex;
	}
	public static class SceneManager {
		/// <summary>What builds each build index, registered by the host.</summary>
		public static Dictionary<int, Action> builders = new Dictionary<int, Action> ();
		static Scene active;
		public static Scene GetActiveScene () {
			return active;
		}
		/// <summary>
		/// The old objects are dropped and the new scene is built before this returns. Unity's
		/// LoadScene finishes only in the next frame.
		/// </summary>
		public static void LoadScene (int buildIndex) {
			foreach (var g in GameObject.all) {
				g.destroyed = true;
			}
			GameObject.all.Clear ();
			active.buildIndex = buildIndex;
			builders[buildIndex] ();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
	public class Image : Behaviour {
		public float fillAmount = 1;
		public Sprite sprite;
	}
}
