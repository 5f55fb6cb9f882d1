// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), not Unity itself: only the members
// that the game's scripts call, under their Unity 4 and 5 names. It does the engine's part with no
// rendering, physics or sound output: scenes that the host builds, the frame loop with Awake,
// OnEnable, Start, Update and LateUpdate, Invoke and coroutines on the scaled clock, SendMessage,
// PlayerPrefs and input that the host sets for one frame. What the player would hear or see
// outside the screen (sounds, pages, animations, logs, quit) is reported as a line in Engine.Reports.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The engine's side that the host drives: scenes by name, frames, input and reports.</summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static readonly List<string> Reports = new List<string> ();
		public static readonly Dictionary<string, int> Prefs = new Dictionary<string, int> ();
		public static readonly List<Touch> Touches = new List<Touch> ();
		public static readonly HashSet<KeyCode> Keys = new HashSet<KeyCode> ();
		public const float FrameTime = 1 / 30f;
		internal static readonly List<Routine> routines = new List<Routine> ();
		internal static string pendingLevel;
		internal static bool loading;
		internal static int frame;

		/// <summary>A fresh install: no saved data, no scene, the clock at zero, desktop platform.</summary>
		public static void Reset ()
		{
			Prefs.Clear ();
			Reports.Clear ();
			Unload ();
			Time.time = 0;
			Time.timeScale = 1;
			Application.platform = RuntimePlatform.LinuxPlayer;
			Application.loadedLevelName = null;
		}

		public static void Report (string line)
		{
			Reports.Add (line);
		}

		/// <summary>Runs one frame; returns whether it ended by loading a level.</summary>
		public static bool Frame ()
		{
			frame++;
			Time.time += FrameTime * Time.timeScale;
			List<MonoBehaviour> live = Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour b in live)
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					IEnumerator co = Call (b, "Start") as IEnumerator;
					if (co != null)
						b.StartCoroutine (co);
				}
			foreach (MonoBehaviour b in live)
				if (b.gameObject.activeInHierarchy)
					Call (b, "Update");
			foreach (Routine r in routines.ToList ())
				if (routines.Contains (r) && frame > r.frame && Time.time >= r.at)
					r.Run ();
			foreach (MonoBehaviour b in live)
				if (b.gameObject.activeInHierarchy)
					Call (b, "LateUpdate");
			Touches.Clear ();
			Keys.Clear ();
			if (pendingLevel == null)
				return false;
			string name = pendingLevel;
			pendingLevel = null;
			if (!Scenes.ContainsKey (name)) {
				Report ("level '" + name + "' couldn't be loaded");
				return false;
			}
			Unload ();
			Application.loadedLevelName = name;
			loading = true;
			Scenes [name] ();
			loading = false;
			Report ("level " + name);
			foreach (GameObject g in Objects.ToList ())
				if (g.activeInHierarchy)
					g.Enable ();
			return true;
		}

		static void Unload ()
		{
			foreach (GameObject g in Objects)
				g.destroyed = true;
			Objects.Clear ();
			routines.Clear ();
		}

		/// <summary>Calls a script's method by name, private ones too; null when it has none.</summary>
		internal static object Call (object target, string method)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			return m == null ? null : m.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null) ?? true;
		}
	}

	/// <summary>An Invoke, InvokeRepeating or coroutine waiting for its frame and time.</summary>
	class Routine
	{
		public MonoBehaviour owner;
		public string method;
		public IEnumerator co;
		public float at, repeat = -1;
		public int frame = Engine.frame;

		public void Run ()
		{
			frame = Engine.frame;
			if (co == null) {
				if (repeat < 0)
					Engine.routines.Remove (this);
				else
					at += repeat;
				Engine.Call (owner, method);
			} else if (!co.MoveNext ())
				Engine.routines.Remove (this);
			else if (co.Current is WaitForSeconds)
				at = Time.time + ((WaitForSeconds)co.Current).seconds;
		}
	}

	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }

		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			activeSelf = true;
			transform = (Transform)AddComponent (types.Contains (typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
			foreach (Type t in types.Where (t => !typeof(Transform).IsAssignableFrom (t)))
				AddComponent (t);
			Engine.Objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { set { Activate (value, false); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour && activeInHierarchy && !Engine.loading)
				Enable ();
			return c;
		}

		public void SetActive (bool value)
		{
			Activate (value, false);
		}

		public void SetActiveRecursively (bool value)
		{
			Activate (value, true);
		}

		List<GameObject> Tree ()
		{
			return new [] { this }.Concat (transform.children.SelectMany (t => t.gameObject.Tree ())).ToList ();
		}

		/// <summary>Objects that become active get Awake (once) and OnEnable; those that go
		/// inactive lose their coroutines.</summary>
		void Activate (bool value, bool all)
		{
			List<GameObject> tree = Tree ();
			List<GameObject> was = tree.Where (g => g.activeInHierarchy).ToList ();
			foreach (GameObject g in all ? tree : new List<GameObject> { this })
				g.activeSelf = value;
			foreach (GameObject g in tree)
				if (g.activeInHierarchy && !was.Contains (g))
					g.Enable ();
				else if (!g.activeInHierarchy && was.Contains (g))
					Engine.routines.RemoveAll (r => r.co != null && r.owner.gameObject == g);
		}

		internal void Enable ()
		{
			if (Engine.loading)
				return;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ()) {
				if (!b.awake) {
					b.awake = true;
					Engine.Call (b, "Awake");
				}
				Engine.Call (b, "OnEnable");
			}
		}

		public void SendMessage (string methodName, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
					received |= Engine.Call (b, methodName) != null;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Engine.Report ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>An active object by name, or by a "parent/child" path.</summary>
		public static GameObject Find (string name)
		{
			string[] path = name.Split ('/');
			return Engine.Objects.FirstOrDefault (g => g.activeInHierarchy && Matches (g.transform, path));
		}

		static bool Matches (Transform t, string[] path)
		{
			for (int i = path.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.name != path [i])
					return false;
			return true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awake, started;

		public void Invoke (string methodName, float time)
		{
			Engine.routines.Add (new Routine { owner = this, method = methodName, at = Time.time + time });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			Engine.routines.Add (new Routine { owner = this, method = methodName, at = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			Engine.routines.RemoveAll (r => r.owner == this && r.method == methodName);
		}

		/// <summary>Runs the coroutine to its first yield now, then on later frames.</summary>
		public void StartCoroutine (IEnumerator routine)
		{
			Routine r = new Routine { owner = this, co = routine };
			Engine.routines.Add (r);
			r.Run ();
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 position;
		public Vector3 forward = new Vector3 (0, 0, 1);
		public Vector3 up = new Vector3 (0, 1, 0);

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public void LookAt (Transform target)
		{
			forward = (target.position - position).normalized;
			Vector3 right = Vector3.Cross (new Vector3 (0, 1, 0), forward).normalized;
			up = Vector3.Cross (forward, right);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}

	public class GUITexture : Component
	{
		public Texture texture;
		/// <summary>The screen rectangle that HitTest checks.</summary>
		public Rect pixelInset;

		/// <summary>
		/// Only pixelInset is checked; Unity also offsets the rectangle by the object's transform
		/// position on screen.
		/// </summary>
		public bool HitTest (Vector3 screenPosition)
		{
			return pixelInset.Contains (screenPosition);
		}
	}

	public class GUIText : Component
	{
		public string text;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		/// <summary>
		/// Reports "sound" and the clip name instead of playing audio as Unity does.
		/// </summary>
		public void PlayOneShot (AudioClip clip)
		{
			Engine.Report ("sound " + clip.name);
		}

		/// <summary>
		/// Reports the clip as playing; no sound is output, unlike Unity.
		/// </summary>
		public void Play ()
		{
			Engine.Report ("music " + clip.name + " plays");
		}

		public void Stop ()
		{
			Engine.Report ("music " + clip.name + " stops");
		}
	}

	public class Animation : Component
	{
		/// <summary>
		/// Plays nothing and always returns true, whereas Unity returns false when the named
		/// animation cannot be played.
		/// </summary>
		public bool Play (string animation)
		{
			Engine.Report ("animation " + animation + " on " + name);
			return true;
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		/// <summary>
		/// Ignores rect and pivot, which Unity uses to cut and centre the sprite, and names the
		/// sprite after its texture.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot)
		{
			return new Sprite { texture = texture, name = texture.name };
		}
	}

	/// <summary>Reads file:// addresses and plain paths; there is no network.</summary>
	public class WWW
	{
		readonly string path;
		readonly byte[] bytes;

		public WWW (string url)
		{
			// Reads the whole file from disk at once, so a missing file throws from this
			// constructor. Unity's WWW instead downloads in the background and reports a failure
			// through its error property.
			path = url.StartsWith ("file://") ? url.Substring (7) : url;
			bytes = File.ReadAllBytes (path);
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString (bytes); } }

		/// <summary>The image's size comes from the PNG header (width and height, big-endian).</summary>
		public Texture2D texture {
			get {
				// No pixels are decoded, unlike Unity, which loads the image data; only the size
				// is taken from the header.
				return new Texture2D (BigEndian (16), BigEndian (20)) { name = Path.GetFileNameWithoutExtension (path) };
			}
		}

		int BigEndian (int at)
		{
			return bytes [at] << 24 | bytes [at + 1] << 16 | bytes [at + 2] << 8 | bytes [at + 3];
		}
	}

	public class WaitForSeconds
	{
		public readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public Vector2 center { get { return new Vector2 (x + width / 2, y + height / 2); } }

		public bool Contains (Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v)
		{
			return new Vector3 (v.x, v.y);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3 normalized {
			get {
				float length = (float)Math.Sqrt (x * x + y * y + z * z);
				return length > 0 ? this * (1 / length) : this;
			}
		}

		public static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}

		public override string ToString ()
		{
			return string.Format (System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Max (0, Math.Min (1, t));
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static float Range (float min, float max)
		{
			return min + (float)random.NextDouble () * (max - min);
		}

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Time
	{
		/// <summary>
		/// Unlike Unity's read-only, clock-driven Time.time, this is a plain field that
		/// Engine.Frame advances by a fixed 1/30 second times timeScale.
		/// </summary>
		public static float time, timeScale = 1;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.Touches.Count; } }

		public static Touch GetTouch (int index)
		{
			return Engine.Touches [index];
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.Keys.Contains (key);
		}
	}

	public static class PlayerPrefs
	{
		public static int GetInt (string key)
		{
			int value;
			return Engine.Prefs.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			// Held only in memory in Engine.Prefs, whereas Unity's PlayerPrefs keep values on disk
			// between runs.
			Engine.Prefs [key] = value;
		}

		public static bool HasKey (string key)
		{
			return Engine.Prefs.ContainsKey (key);
		}
	}

	public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		public static string loadedLevelName;

		/// <summary>The level replaces the scene at the end of this frame.</summary>
		public static void LoadLevel (string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL (string url)
		{
			// Reports the address instead of opening it as Unity does.
			Engine.Report ("open " + url);
		}

		public static void Quit ()
		{
			// Reports "quit" and keeps running, where Unity closes the player.
			Engine.Report ("quit");
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			// Goes to Engine.Reports with a "log " prefix rather than to Unity's console.
			Engine.Report ("log " + message);
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : MonoBehaviour
	{
		public Sprite sprite;
	}
}
