// Stand-in for the engine (UnityEngine), not the engine: objects, components, the transform
// hierarchy and the script base classes that the game's scripts call. The frame loop that drives
// them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name {
			get { return objectName; }
			set { objectName = value; }
		}

		static bool Alive (Object o) { return (object)o != null && !o.destroyed; }

		/// <summary>A destroyed object counts as null, as in the engine.</summary>
		public static implicit operator bool (Object o) { return Alive (o); }

		public static bool operator == (Object a, Object b)
		{
			if (!Alive (a) || !Alive (b))
				return !Alive (a) && !Alive (b);
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return other is Object && this == (Object)other; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().FullName + ")"; }

		/// <summary>A copy of a game object, or of a component's object, with copies of its
		/// components, named with "(Clone)", placed in the scene.</summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if (!Alive (original))
				throw new ArgumentException ("The Object you want to instantiate is null.");
			Component part = original as Component;
			GameObject source = part != null ? part.gameObject : (GameObject)original;
			var copies = new Dictionary<Component, Component> (ReferenceEqualityComparer.Instance);
			GameObject copy = source.Clone (null, copies);
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.AddToScene (copy);
			return part != null ? copies [part] : (Object)copy;
		}

		/// <summary>Removes the object at the end of the frame.</summary>
		public static void Destroy (Object obj) { Destroy (obj, 0); }

		/// <summary>Removes the object once t seconds of game time have passed; the earliest
		/// request wins.</summary>
		public static void Destroy (Object obj, float t) { Engine.ScheduleDestroy (obj, t); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool inScene;
		bool activeSelfValue = true;

		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) : this (name, true) { }

		internal GameObject (string name, bool addToScene)
		{
			this.name = name;
			Attach (new Transform ());
			if (addToScene)
				Engine.AddToScene (this);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return activeSelfValue; } }

		public bool activeInHierarchy {
			get {
				Transform parent = transform.parent;
				return activeSelfValue && inScene && !destroyed && (parent == null || parent.gameObject.activeInHierarchy);
			}
		}

		public bool active {
			get { return activeSelfValue; }
			set { SetActive (value); }
		}

		public void SetActive (bool value)
		{
			if (activeSelfValue == value)
				return;
			bool was = activeInHierarchy;
			activeSelfValue = value;
			if (was != activeInHierarchy)
				Engine.Activation (this, !was);
		}

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		/// <summary>Adds the component; on an active object in the scene it wakes at once.</summary>
		public Component AddComponent (Type componentType)
		{
			var c = (Component)Activator.CreateInstance (componentType);
			Attach (c);
			if (activeInHierarchy)
				Engine.Wake (c);
			return c;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof (T)); }

		public Component GetComponent (Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType (c))
					return c;
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SendMessage (string methodName) { SendMessage (methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, object value) { SendMessage (methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		/// <summary>Calls the method on every script of an active object; where none has it,
		/// RequireReceiver logs an error.</summary>
		public void SendMessage (string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			if (activeInHierarchy)
				foreach (Component c in components.ToArray ())
					if (c is MonoBehaviour && Engine.Call ((MonoBehaviour)c, methodName, value))
						received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>The first active object with that name, or null.</summary>
		public static GameObject Find (string name)
		{
			foreach (GameObject g in Engine.SceneObjects ())
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		public static GameObject FindWithTag (string tag) { return FindGameObjectWithTag (tag); }

		/// <summary>
		/// Any string works as a tag here: a tag that no object carries simply gives null, unlike
		/// Unity, which throws for a tag that is not defined in the project's tag list.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag)
		{
			foreach (GameObject g in Engine.SceneObjects ())
				if (g.tag == tag && g.activeInHierarchy)
					return g;
			return null;
		}

		internal GameObject Clone (Transform parent, Dictionary<Component, Component> copies)
		{
			var copy = new GameObject (name, false);
			copy.tag = tag;
			copy.activeSelfValue = activeSelfValue;
			Transform from = transform, to = copy.transform;
			to.Place (parent, from.localPosition, from.localRotation, from.localScale);
			copies [from] = to;
			foreach (Component c in components)
				if (!(c is Transform)) {
					Component d = c.Copy ();
					copy.Attach (d);
					copies [c] = d;
				}
			foreach (Transform child in from.children)
				child.gameObject.Clone (to, copies);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		/// <summary>The object's active flag, as the engine's older API gave it on components.</summary>
		public bool active {
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
		public Component GetComponent (Type type) { return gameObject.GetComponent (type); }

		/// <summary>Components of that type on this object and its active children.</summary>
		public Component[] GetComponentsInChildren (Type type)
		{
			var found = new List<Component> ();
			Collect (transform, type, found);
			return found.ToArray ();
		}

		static void Collect (Transform t, Type type, List<Component> found)
		{
			if (!t.gameObject.activeInHierarchy)
				return;
			foreach (Component c in t.gameObject.components)
				if (type.IsInstanceOfType (c))
					found.Add (c);
			foreach (Transform child in t.children)
				Collect (child, type, found);
		}

		public void SendMessage (string methodName) { gameObject.SendMessage (methodName); }
		public void SendMessage (string methodName, object value) { gameObject.SendMessage (methodName, value); }
		public void SendMessage (string methodName, SendMessageOptions options) { gameObject.SendMessage (methodName, options); }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		internal virtual Component Copy ()
		{
			// MemberwiseClone copies fields shallowly, so a field that points at a component or
			// object of the original hierarchy still points at the original after Instantiate.
			// Unity's Instantiate instead points such references at the matching copies.
			var c = (Component)MemberwiseClone ();
			c.destroyed = false;
			return c;
		}
	}

	public class Transform : Component
	{
		Transform parentValue;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = Vector3.one;

		internal Vector3 lossyScale {
			get { return parentValue == null ? localScale : Vector3.Scale (parentValue.lossyScale, localScale); }
		}

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return parentValue; }
			// Only world position and rotation are kept across the reparenting; localScale stays
			// as it was, so the world scale changes with the new parent's scale, whereas Unity's
			// parent setter also adjusts localScale to keep the world scale where it can.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				bool was = gameObject.activeInHierarchy;
				SetParent (value);
				position = p;
				rotation = r;
				if (was != gameObject.activeInHierarchy)
					Engine.Activation (gameObject, !was);
			}
		}

		void SetParent (Transform value)
		{
			if (parentValue != null)
				parentValue.children.Remove (this);
			parentValue = value;
			if (value != null)
				value.children.Add (this);
		}

		internal void Place (Transform newParent, Vector3 localPos, Quaternion localRot, Vector3 scale)
		{
			SetParent (newParent);
			localPosition = localPos;
			localRotation = localRot;
			localScale = scale;
		}

		public Transform root { get { return parentValue == null ? this : parentValue.root; } }

		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.TransformPoint (localPosition); }
			set { localPosition = parentValue == null ? value : parentValue.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse (parentValue.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (Vector3 direction) { return rotation * direction; }

		Vector3 TransformPoint (Vector3 point) { return position + rotation * Vector3.Scale (lossyScale, point); }

		Vector3 InverseTransformPoint (Vector3 point)
		{
			Vector3 s = lossyScale, local = Quaternion.Inverse (rotation) * (point - position);
			return new Vector3 (s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate (float x, float y, float z) { Translate (new Vector3 (x, y, z)); }

		public void Translate (Vector3 translation) { position += TransformDirection (translation); }

		/// <summary>Turns about the object's own axes, z then x then y, in degrees.</summary>
		public void Rotate (float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler (xAngle, yAngle, zAngle);
		}
	}

	public class Behaviour : Component
	{
		bool enabledValue = true;

		/// <summary>Turning a script on or off on an active object calls its OnEnable or
		/// OnDisable.</summary>
		public bool enabled {
			get { return enabledValue; }
			set {
				if (enabledValue == value)
					return;
				enabledValue = value;
				Engine.EnabledChanged (this);
			}
		}
	}

	public class Coroutine
	{
		internal readonly IEnumerator routine;
		internal double resumeAt;
		internal int resumeFrame;

		internal Coroutine (IEnumerator routine)
		{
			this.routine = routine;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		/// <summary>Waits this long in game time, so not while the time scale is 0.</summary>
		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		internal List<Coroutine> coroutines = new List<Coroutine> ();
		internal List<Invocation> invocations = new List<Invocation> ();

		internal class Invocation
		{
			internal string method;
			internal double at;
			internal float repeatRate;
		}

		/// <summary>Runs the routine up to its first yield now, and on from there in later
		/// frames.</summary>
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }

		public Coroutine StartCoroutine_Auto (IEnumerator routine) { return StartCoroutine (routine); }

		public void Invoke (string methodName, float time)
		{
			invocations.Add (new Invocation { method = methodName, at = Engine.Now + time, repeatRate = -1 });
		}

		/// <summary>Calls the method after time seconds, then every repeatRate seconds, at most
		/// once a frame.</summary>
		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invocations.Add (new Invocation { method = methodName, at = Engine.Now + time, repeatRate = repeatRate });
		}

		public void CancelInvoke (string methodName)
		{
			invocations.RemoveAll (i => i.method == methodName);
		}

		internal override Component Copy ()
		{
			var c = (MonoBehaviour)base.Copy ();
			c.awake = c.started = false;
			c.coroutines = new List<Coroutine> ();
			c.invocations = new List<Invocation> ();
			return c;
		}
	}
}
