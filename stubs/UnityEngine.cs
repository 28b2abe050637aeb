// Stands in for the Unity engine: only the members that the game's scripts and the example call, each
// doing what Unity does. Engine is the stand-in's own class: the scenes, the frames and the Invokes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		static List<string> scene_names = new List<string> ();
		static List<Action> scene_builders = new List<Action> ();
		static List<(MonoBehaviour script, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static bool loading;
		const float frame_length = 0.02f;
		internal static int pending_level = -1;
		public static List<GameObject> objects = new List<GameObject> ();
		public static bool quit_requested;

		public static void add_scene (string name, Action build) {
			scene_names.Add (name);
			scene_builders.Add (build);
		}

		internal static int scene_index (string name) {
			return scene_names.IndexOf (name);
		}

		internal static void add_invoke (MonoBehaviour script, string method, float time) {
			invokes.Add ((script, method, Time.time + time));
		}

		// Drops every object, builds the scene asked for, then wakes and enables what is active.
		public static bool apply_load () {
			if (pending_level < 0) {
				return false;
			}
			Application.loadedLevel = pending_level;
			pending_level = -1;
			objects.Clear ();
			invokes.Clear ();
			loading = true;
			scene_builders [Application.loadedLevel] ();
			loading = false;
			foreach (GameObject obj in objects.ToArray ()) {
				if (obj.activeSelf) {
					obj.enable ();
				}
			}
			return true;
		}

		// Frames for that much real time, each moving game time on by its length times Time.timeScale.
		public static void wait (float seconds) {
			for (int i = 0; i < Math.Round (seconds / frame_length); i++) {
				frame ();
			}
		}

		// True where the frame ended with a scene load.
		public static bool frame () {
			// Each frame lasts exactly 0.02 s times timeScale here, while in Unity deltaTime
			// follows the real length of each frame.
			Time.deltaTime = frame_length * Time.timeScale;
			Time.time += Time.deltaTime;
			each_script (script => {
				if (!script.started) {
					script.started = true;
					script.call ("Start");
				}
			});
			each_script (script => script.call ("Update"));
			foreach (var invoke in invokes.ToArray ()) {
				if (invoke.due <= Time.time) {
					invokes.Remove (invoke);
					invoke.script.call (invoke.method);
				}
			}
			return apply_load ();
		}

		static void each_script (Action<MonoBehaviour> action) {
			foreach (GameObject obj in objects.ToArray ()) {
				foreach (Component component in obj.components.ToArray ()) {
					if (obj.activeSelf && component is MonoBehaviour script && script.enabled) {
						action (script);
					}
				}
			}
		}
	}

	public class Object {
		public string name;

		public static Object FindObjectOfType (Type type) {
			foreach (GameObject obj in Engine.objects) {
				if (obj.activeSelf) {
					foreach (Component component in obj.components) {
						if (type.IsInstanceOfType (component)) {
							return component;
						}
					}
				}
			}
			return null;
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// Any string is taken as a tag in this stub, while Unity throws when setting a tag that is
		/// not defined.
		/// </summary>
		public string tag = "Untagged";
		internal List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name) {
			this.name = name;
			Engine.objects.Add (this);
		}

		public bool activeSelf { get { return active; } }
		/// <summary>
		/// With no parents in this stub this is the object's own flag; in Unity it is also false
		/// under an inactive parent.
		/// </summary>
		public bool activeInHierarchy { get { return active; } }

		/// <summary>
		/// Deactivating calls no OnDisable here, unlike Unity.
		/// </summary>
		public void SetActive (bool value) {
			if (active != value) {
				active = value;
				if (value && !Engine.loading) {
					enable ();
				}
			}
		}

		internal void enable () {
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour script) {
					if (!script.awoken) {
						script.awoken = true;
						script.call ("Awake");
					}
					script.call ("OnEnable");
				}
			}
		}

		/// <summary>
		/// Awake waits here until a load or SetActive enables the object, while Unity calls it at
		/// once when adding to an active object.
		/// </summary>
		public Component AddComponent (Type type) {
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof(T));
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found) {
					return found;
				}
			}
			return default(T);
		}

		public static GameObject Find (string name) {
			return Engine.objects.Find (obj => obj.active && obj.name == name);
		}

		/// <summary>
		/// Unity throws for a tag that is not defined; this stub gives null.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			return Engine.objects.Find (obj => obj.active && obj.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.FindAll (obj => obj.active && obj.tag == tag).ToArray ();
		}

		public void SendMessage (string methodName, SendMessageOptions options) {
			SendMessage (methodName, null, options);
		}

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			if (!active) {
				return;
			}
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				if (component is MonoBehaviour script && script.call (methodName, value)) {
					received = true;
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			gameObject.SendMessage (methodName, null, options);
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Calls the script's method of that name, whatever its access; false where there is none.
		internal bool call (string method, object value = null) {
			MethodInfo info = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null) {
				return false;
			}
			object[] args = info.GetParameters ().Length == 0 ? null : new object[] { value };
			info.Invoke (this, BindingFlags.DoNotWrapExceptions, null, args, null);
			return true;
		}

		public void Invoke (string methodName, float time) {
			Engine.add_invoke (this, methodName, time);
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				GameObject obj = GameObject.FindGameObjectWithTag ("MainCamera");
				return obj == null ? null : obj.GetComponent<Camera> ();
			}
		}
	}

	public class AudioSource : Behaviour {
		public bool mute;

		/// <summary>
		/// Prints a line instead of playing a sound.
		/// </summary>
		public void Play () {
			Console.WriteLine (gameObject.name + " plays" + (mute ? ", muted" : ""));
		}
	}

	public class Animator : Behaviour {
	}

	public class SpriteRenderer : Component {
	}

	public class Sprite : Object {
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red { get { return new Color (1, 0, 0, 1); } }
		public static Color black { get { return new Color (0, 0, 0, 1); } }
		public static Color clear { get { return new Color (0, 0, 0, 0); } }
	}

	public class WaitForSeconds {
		/// <summary>
		/// The seconds are ignored; this stub runs no coroutines.
		/// </summary>
		public WaitForSeconds (float seconds) {
		}
	}

	public class RequireComponent : Attribute {
		public RequireComponent (Type type) {
		}
	}

	public class HideInInspector : Attribute {
	}

	public enum SendMessageOptions {
		RequireReceiver,
		DontRequireReceiver
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum ScreenOrientation {
		Landscape,
		LandscapeLeft
	}

	public enum RuntimePlatform {
		LinuxPlayer,
		IPhonePlayer
	}

	public static class Application {
		public static RuntimePlatform platform;
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (int index) {
			Engine.pending_level = index;
		}

		public static void LoadLevel (string name) {
			LoadLevel (Engine.scene_index (name));
		}

		/// <summary>
		/// Prints the address instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}

		public static void Quit () {
			Engine.quit_requested = true;
		}
	}

	// Kept in memory; Save writes them to a plain file in the working directory, read back at first use.
	public static class PlayerPrefs {
		/// <summary>
		/// Unity keeps prefs in a store of the platform and also saves them on quit; this stub uses
		/// this text file and writes it only in Save.
		/// </summary>
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, object> keys;

		static Dictionary<string, object> prefs {
			get {
				if (keys == null) {
					keys = new Dictionary<string, object> ();
					if (File.Exists (file)) {
						foreach (string line in File.ReadAllLines (file)) {
							string[] parts = line.Split ('\t');
							keys [parts [0]] = parts [1] == "int" ? int.Parse (parts [2]) : parts [2];
						}
					}
				}
				return keys;
			}
		}

		public static int GetInt (string key, int defaultValue = 0) {
			return prefs.TryGetValue (key, out object value) && value is int number ? number : defaultValue;
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static string GetString (string key) {
			return prefs.TryGetValue (key, out object value) && value is string text ? text : "";
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}

		public static void DeleteAll () {
			keys = new Dictionary<string, object> ();
		}

		public static void Save () {
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, object> pair in prefs) {
				lines.Add (pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
			}
			File.WriteAllLines (file, lines);
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout;
		public static ScreenOrientation orientation;
		public static bool lockCursor;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogError (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Mathf {
		public static float Floor (float f) {
			return (float)Math.Floor (f);
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1;
		public Color color = new Color (1, 1, 1, 1);
	}

	public class Slider : Behaviour {
		public float value;
	}
}
