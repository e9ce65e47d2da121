// Stand-in for the engine (UnityEngine), not the engine: the frame loop that a host drives
// (Engine), and the time, input, screen, application, settings and log services that the game's
// scripts call. Engine, and the members marked "host", are what a host uses to drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>Host: the scene and its frame loop.</summary>
	public static class Engine
	{
		static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly Dictionary<Object, double> doomed = new Dictionary<Object, double> (ReferenceEqualityComparer.Instance);
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>Host: errors and exceptions that the scripts logged, since the last Reset.</summary>
		public static readonly List<string> Errors = new List<string> ();

		internal static double Now;
		internal static int Frame;

		/// <summary>Host: an object outside the scene, as a prefab or a loaded resource is: its
		/// scripts do not run, Find does not see it, Instantiate copies it into the scene.</summary>
		public static GameObject Asset (string name) { return new GameObject (name, false); }

		/// <summary>Host: one frame: Start where due, Update, invokes, coroutines, OnGUI, then the
		/// objects destroyed this frame go.</summary>
		public static void Step (float seconds = 0.02f)
		{
			Frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Now += Time.deltaTime;
			Input.BeginFrame ();
			MonoBehaviour[] scripts = Scripts ();
			foreach (MonoBehaviour s in scripts)
				if (Runs (s) && !s.started) {
					s.started = true;
					Call (s, "Start", null);
				}
			Input.SendMouseEvents (scripts);
			foreach (MonoBehaviour s in scripts)
				if (Runs (s) && s.started)
					Call (s, "Update", null);
			foreach (MonoBehaviour s in Scripts ())
				foreach (MonoBehaviour.Invocation i in s.invocations.ToArray ())
					if (i.at <= Now && s.invocations.Contains (i) && Live (s)) {
						if (i.repeatRate < 0)
							s.invocations.Remove (i);
						else
							i.at += i.repeatRate;
						Call (s, i.method, null);
					}
			foreach (MonoBehaviour s in Scripts ())
				foreach (Coroutine c in s.coroutines.ToArray ())
					if (c.resumeFrame <= Frame && c.resumeAt <= Now && s.coroutines.Contains (c) && Live (s))
						Resume (s, c);
			GUI.boxes.Clear ();
			foreach (MonoBehaviour s in Scripts ())
				if (Runs (s) && s.started)
					Call (s, "OnGUI", null);
			foreach (KeyValuePair<Object, double> d in doomed.ToArray ())
				if (d.Value <= Now) {
					doomed.Remove (d.Key);
					Remove (d.Key);
				}
			Input.EndFrame ();
		}

		/// <summary>Host: frames of the given length for that many seconds of real time.</summary>
		public static void Run (float seconds, float frame = 0.02f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += frame)
				Step (frame);
		}

		/// <summary>Host: hands a collision to both objects' OnCollisionEnter.</summary>
		public static void Collide (GameObject a, GameObject b)
		{
			Send (a, "OnCollisionEnter", new Collision (b));
			Send (b, "OnCollisionEnter", new Collision (a));
		}

		/// <summary>Host: a with its collider entering (or leaving) the trigger zone b; both hear of it.</summary>
		public static void Trigger (GameObject a, GameObject b, bool enter = true)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			Send (a, message, b.GetComponent<Collider> ());
			Send (b, message, a.GetComponent<Collider> ());
		}

		static void Send (GameObject target, string message, object value)
		{
			if (target.activeInHierarchy)
				foreach (Component c in target.components.ToArray ())
					if (c is MonoBehaviour)
						Call ((MonoBehaviour)c, message, value);
		}

		/// <summary>Host: empties the scene and the settings, input, time and records, for a new run.</summary>
		public static void Reset ()
		{
			foreach (GameObject g in scene.ToArray ())
				if (g.transform.parent == null)
					Remove (g);
			scene.Clear ();
			doomed.Clear ();
			Errors.Clear ();
			Now = 0;
			Time.deltaTime = 0;
			Time.timeScale = 1;
			Input.Reset ();
			PlayerPrefs.DeleteAll ();
			Screen.width = 800;
			Screen.height = 480;
			Screen.dpi = 160;
			Application.Reset ();
			GUI.boxes.Clear ();
		}

		internal static IEnumerable<GameObject> SceneObjects () { return scene.ToArray (); }

		static MonoBehaviour[] Scripts ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (GameObject g in scene)
				if (g.activeInHierarchy)
					list.AddRange (g.components.OfType<MonoBehaviour> ());
			return list.ToArray ();
		}

		static bool Live (MonoBehaviour s) { return !s.destroyed && s.gameObject.activeInHierarchy; }
		static bool Runs (MonoBehaviour s) { return Live (s) && s.enabled && s.awake; }

		internal static void AddToScene (GameObject g)
		{
			g.inScene = true;
			scene.Add (g);
			foreach (Transform child in g.transform.children)
				AddToScene (child.gameObject);
			if (g.transform.parent == null && g.activeInHierarchy)
				Activation (g, true);
		}

		/// <summary>The object became active or inactive in the scene: Awake (once) and OnEnable,
		/// or OnDisable and the end of its coroutines, for it and its active children.</summary>
		internal static void Activation (GameObject g, bool nowActive)
		{
			foreach (Component c in g.components.ToArray ()) {
				if (nowActive)
					Wake (c);
				else if (c is MonoBehaviour) {
					var s = (MonoBehaviour)c;
					if (s.awake && s.enabled)
						Call (s, "OnDisable", null);
					s.coroutines.Clear ();
				}
			}
			foreach (Transform child in g.transform.children.ToArray ())
				if (child.gameObject.activeSelf)
					Activation (child.gameObject, nowActive);
		}

		internal static void Wake (Component c)
		{
			var s = c as MonoBehaviour;
			if (s == null || !s.gameObject.activeInHierarchy)
				return;
			if (!s.awake) {
				s.awake = true;
				Call (s, "Awake", null);
			}
			if (s.enabled && s.gameObject.activeInHierarchy)
				Call (s, "OnEnable", null);
		}

		internal static void EnabledChanged (Behaviour b)
		{
			var s = b as MonoBehaviour;
			if (s != null && s.awake && s.gameObject.activeInHierarchy)
				Call (s, s.enabled ? "OnEnable" : "OnDisable", null);
		}

		internal static void ScheduleDestroy (Object obj, float delay)
		{
			if (obj == null)
				return;
			double at = Now + delay;
			double earlier;
			if (!doomed.TryGetValue (obj, out earlier) || at < earlier)
				doomed [obj] = at;
		}

		static void Remove (Object obj)
		{
			if (obj == null)
				return;
			var g = obj as GameObject;
			if (g == null) {
				var c = (Component)obj;
				var s = c as MonoBehaviour;
				if (s != null && s.awake && s.enabled && s.gameObject.activeInHierarchy)
					Call (s, "OnDisable", null);
				c.gameObject.components.Remove (c);
				c.destroyed = true;
				return;
			}
			if (g.activeInHierarchy)
				Activation (g, false);
			g.destroyed = true;
			foreach (Component c in g.components)
				c.destroyed = true;
			foreach (Transform child in g.transform.children.ToArray ())
				Remove (child.gameObject);
			if (g.transform.parent != null)
				g.transform.parent.children.RemoveAll (t => ReferenceEquals (t, g.transform));
			scene.RemoveAll (x => ReferenceEquals (x, g));
		}

		internal static Coroutine StartCoroutine (MonoBehaviour s, IEnumerator routine)
		{
			var c = new Coroutine (routine);
			s.coroutines.Add (c);
			Resume (s, c);
			return c;
		}

		static void Resume (MonoBehaviour s, Coroutine c)
		{
			bool more;
			try {
				more = c.routine.MoveNext ();
			} catch (Exception e) {
				Debug.LogException (e);
				more = false;
			}
			if (!more) {
				s.coroutines.Remove (c);
				return;
			}
			var wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait == null ? 0 : Now + wait.seconds;
			c.resumeFrame = Frame + 1;
		}

		/// <summary>Calls the script's method of that name, if it has one, with the value where it
		/// takes one; a method that returns IEnumerator runs as a coroutine. What it throws is
		/// logged, as the engine does. Says whether the script has the method.</summary>
		internal static bool Call (MonoBehaviour s, string name, object value)
		{
			MethodInfo m = Method (s.GetType (), name);
			if (m == null)
				return false;
			ParameterInfo[] p = m.GetParameters ();
			object[] args = p.Length == 0 ? null : new object[] { Argument (value, p [0].ParameterType) };
			try {
				object result = m.Invoke (s, args);
				if (result is IEnumerator)
					StartCoroutine (s, (IEnumerator)result);
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
			}
			return true;
		}

		static object Argument (object value, Type type)
		{
			if (value == null || type.IsInstanceOfType (value))
				return value;
			return Convert.ChangeType (value, type);
		}

		static MethodInfo Method (Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue (key, out m))
				return m;
			for (Type t = type; m == null && t != null && t != typeof (MonoBehaviour); t = t.BaseType)
				m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault (x => x.Name == name && x.GetParameters ().Length <= 1);
			methods [key] = m;
			return m;
		}
	}

	public static class Time
	{
		/// <summary>Game time in seconds: it stands still while timeScale is 0.</summary>
		public static float time { get { return (float)Engine.Now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		// What the host holds, what this frame sees, and what the frame before saw.
		static readonly HashSet<string> keys = new HashSet<string> (), keysNow = new HashSet<string> (), keysBefore = new HashSet<string> ();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static Touch[] next = new Touch[0];
		static GameObject[] pressed = new GameObject[0];

		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount { get { return touches.Length; } }

		/// <summary>Host: where the mouse is, in screen pixels.</summary>
		public static Vector3 mousePosition { get; set; }

		/// <summary>Host: the touches of the next frame (they last that frame only).</summary>
		public static void SetTouches (params Touch[] frameTouches) { next = frameTouches; }

		/// <summary>Host: holds or releases a key (by name, as "z" or "escape"), a named button
		/// (as "Fire") or a mouse button (as "mouse 0"); they stay until changed.</summary>
		public static void SetKey (string name, bool down)
		{
			if (down)
				keys.Add (name);
			else
				keys.Remove (name);
		}

		public static void SetKey (KeyCode key, bool down) { SetKey (Name (key), down); }

		/// <summary>Host: the value of a named axis, as "Horizontal" or "Mouse X".</summary>
		public static void SetAxis (string name, float value) { axes [name] = value; }

		static string Name (KeyCode key) { return key.ToString ().ToLowerInvariant (); }

		public static bool GetKey (KeyCode key) { return GetKey (Name (key)); }
		public static bool GetKey (string name) { return keysNow.Contains (name); }
		public static bool GetKeyDown (KeyCode key) { return GetKeyDown (Name (key)); }
		public static bool GetKeyDown (string name) { return keysNow.Contains (name) && !keysBefore.Contains (name); }
		public static bool GetKeyUp (string name) { return !keysNow.Contains (name) && keysBefore.Contains (name); }
		public static bool GetButton (string name) { return GetKey (name); }
		public static bool GetButtonDown (string name) { return GetKeyDown (name); }
		public static bool GetMouseButtonDown (int button) { return GetKeyDown ("mouse " + button); }

		public static float GetAxis (string name)
		{
			float v;
			return axes.TryGetValue (name, out v) ? v : 0;
		}

		internal static void BeginFrame ()
		{
			touches = next;
			next = new Touch[0];
			keysNow.Clear ();
			keysNow.UnionWith (keys);
		}

		internal static void EndFrame ()
		{
			keysBefore.Clear ();
			keysBefore.UnionWith (keysNow);
		}

		/// <summary>OnMouseDown to the scripts of the objects whose GUITexture is under the
		/// mouse as button 0 goes down, OnMouseUp to them as it comes up.</summary>
		internal static void SendMouseEvents (MonoBehaviour[] scripts)
		{
			if (GetMouseButtonDown (0)) {
				pressed = scripts.Select (s => s.gameObject).Distinct ()
					.Where (g => g.GetComponent<GUITexture> () != null && g.GetComponent<GUITexture> ().HitTest (mousePosition)).ToArray ();
				foreach (GameObject g in pressed)
					g.SendMessage ("OnMouseDown", SendMessageOptions.DontRequireReceiver);
			} else if (GetKeyUp ("mouse 0")) {
				foreach (GameObject g in pressed)
					g.SendMessage ("OnMouseUp", SendMessageOptions.DontRequireReceiver);
				pressed = new GameObject[0];
			}
		}

		internal static void Reset ()
		{
			keys.Clear ();
			keysBefore.Clear ();
			keysNow.Clear ();
			axes.Clear ();
			next = touches = new Touch[0];
			pressed = new GameObject[0];
			mousePosition = Vector3.zero;
		}
	}

	public static class Screen
	{
		/// <summary>Host settings.</summary>
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
		public static float dpi { get; set; } = 160;
	}

	public enum RuntimePlatform { WindowsPlayer, IPhonePlayer, Android }

	public static class Application
	{
		/// <summary>Host setting; the game is a mobile one, so Android unless set.</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static string loadedLevelName { get; private set; } = "";
		public static int loadedLevel { get; private set; }

		/// <summary>Host: each level the game asked to load (a name or an index), in order.
		/// Scenes are not here, so loading one changes no objects.</summary>
		public static readonly List<object> LevelLoads = new List<object> ();

		/// <summary>Host: each page the game asked to open.</summary>
		public static readonly List<string> OpenedURLs = new List<string> ();

		/// <summary>Host: the level that the host has loaded, as the engine would have.</summary>
		public static void SetLoadedLevel (string name, int index)
		{
			loadedLevelName = name;
			loadedLevel = index;
		}

		public static void LoadLevel (string name)
		{
			LevelLoads.Add (name);
			loadedLevelName = name;
		}

		public static void LoadLevel (int index)
		{
			LevelLoads.Add (index);
			loadedLevel = index;
		}

		public static void OpenURL (string url) { OpenedURLs.Add (url); }

		internal static void Reset ()
		{
			platform = RuntimePlatform.Android;
			SetLoadedLevel ("", 0);
			LevelLoads.Clear ();
			OpenedURLs.Clear ();
		}
	}

	/// <summary>Settings kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int> ();

		/// <summary>0 where the key was never set.</summary>
		public static int GetInt (string key)
		{
			int v;
			return ints.TryGetValue (key, out v) ? v : 0;
		}

		public static void SetInt (string key, int value) { ints [key] = value; }

		public static void Save () { }

		public static void DeleteAll () { ints.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message == null ? "Null" : message.ToString ()); }

		public static void LogError (object message)
		{
			Engine.Errors.Add (message.ToString ());
			Console.WriteLine ("Error: " + message);
		}

		public static void LogException (Exception exception)
		{
			Engine.Errors.Add (exception.ToString ());
			Console.WriteLine ("Exception: " + exception);
		}
	}

	public static class Resources
	{
		/// <summary>The art and the ad screens are not here: a blank placeholder object.</summary>
		public static Object Load (string path, Type systemTypeInstance) { return Engine.Asset (path); }
	}
}
