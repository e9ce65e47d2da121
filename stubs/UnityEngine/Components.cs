// Stand-in for the engine (UnityEngine), not the engine: the built-in components, assets and
// attributes that the game's scripts name. Nothing is drawn or heard: what would be is recorded
// for the host to read (marked "host").
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage (AttributeTargets.Method)]
	public sealed class ContextMenu : Attribute
	{
		public ContextMenu (string itemName) { }
	}

	public struct LayerMask
	{
		public int value;
	}

	/// <summary>A perspective camera; screen points are in pixels from the bottom left.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera on the first active object tagged "MainCamera".</summary>
		public static Camera main {
			get {
				foreach (GameObject g in Engine.SceneObjects ()) {
					var c = g.GetComponent<Camera> ();
					if (c != null && c.enabled && g.tag == "MainCamera" && g.activeInHierarchy)
						return c;
				}
				return null;
			}
		}

		Vector3 View (Vector3 screen)
		{
			float t = (float)Math.Tan (fieldOfView * Mathf.Deg2Rad / 2);
			return new Vector3 ((screen.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (screen.y / Screen.height * 2 - 1) * t, 1);
		}

		/// <summary>The point under the screen point, z units in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return transform.position + transform.rotation * (View (position) * position.z);
		}

		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (transform.position, transform.rotation * View (position));
		}
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled collider of an active object that the ray meets within
		/// maxDistance.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			var ray = new Ray (origin, direction);
			RaycastHit hit;
			foreach (GameObject g in Engine.SceneObjects ())
				if (g.activeInHierarchy)
					foreach (Component c in g.components)
						if (c is Collider && ((Collider)c).Raycast (ray, out hit, maxDistance)
						    && (hitInfo.collider == null || hit.distance < hitInfo.distance))
							hitInfo = hit;
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;

		/// <summary>Whether the ray meets this collider, from outside, within maxDistance.</summary>
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			float distance;
			Vector3 normal;
			if (!enabled || !Meets (ray, out distance, out normal) || distance > maxDistance)
				return false;
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * distance, normal = normal, distance = distance, collider = this };
			return true;
		}

		internal virtual bool Meets (Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			return false;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override bool Meets (Ray ray, out float distance, out Vector3 normal)
		{
			distance = 0;
			normal = Vector3.zero;
			Quaternion turn = transform.rotation, back = Quaternion.Inverse (turn);
			Vector3 scale = transform.lossyScale;
			Vector3 o = back * (ray.origin - transform.position) - Vector3.Scale (scale, center), d = back * ray.direction;
			Vector3 h = Vector3.Scale (scale, size) * 0.5f;
			float[] origin = { o.x, o.y, o.z }, dir = { d.x, d.y, d.z }, half = { Math.Abs (h.x), Math.Abs (h.y), Math.Abs (h.z) };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			float side = -1;
			for (int i = 0; i < 3; i++) {
				if (Math.Abs (dir [i]) < 1e-9f) {
					if (origin [i] < -half [i] || origin [i] > half [i])
						return false;
					continue;
				}
				float t1 = (-half [i] - origin [i]) / dir [i], t2 = (half [i] - origin [i]) / dir [i], s = -1;
				if (t1 > t2) {
					float t = t1;
					t1 = t2;
					t2 = t;
					s = 1;
				}
				if (t1 > near) {
					near = t1;
					axis = i;
					side = s;
				}
				far = Math.Min (far, t2);
				if (near > far)
					return false;
			}
			if (near < 0)
				return false;
			distance = near;
			normal = turn * new Vector3 (axis == 0 ? side : 0, axis == 1 ? side : 0, axis == 2 ? side : 0);
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		/// <summary>Pushes the body away from the explosion: full force at its centre, none past
		/// radius (a radius of 0 reaches everywhere); the push lands in velocity, as on a body of mass 1.</summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = transform.position - (explosionPosition - Vector3.up * upwardsModifier);
			float distance = Vector3.Distance (transform.position, explosionPosition);
			if (explosionRadius > 0 && distance > explosionRadius)
				return;
			float falloff = explosionRadius > 0 ? 1 - distance / explosionRadius : 1;
			velocity += away.normalized * (explosionForce * falloff);
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }

		internal Collision (GameObject other)
		{
			gameObject = other;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class MeshRenderer : Renderer { }

	/// <summary>Assets: blank placeholders with a name, as the art is not here.</summary>
	public class Material : Object
	{
		public Material (string name) { this.name = name; }
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
	}

	public class AudioClip : Object
	{
		public AudioClip (string name) { this.name = name; }
	}

	public class GUIStyle { }

	public class Light : Behaviour { }

	public class AudioSource : Behaviour
	{
		/// <summary>Host: each clip played as a one-shot, in order.</summary>
		public readonly List<AudioClip> OneShots = new List<AudioClip> ();

		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void PlayOneShot (AudioClip clip) { OneShots.Add (clip); }

		internal override Component Copy ()
		{
			var c = (AudioSource)base.Copy ();
			c.OneShots.Clear ();
			return c;
		}
	}

	public enum WrapMode { Default, Once, Loop, ClampForever }

	public enum PlayMode { StopSameLayer, StopAll }

	public class AnimationState
	{
		public float speed = 1;
	}

	/// <summary>Records the clip that plays, the wrap mode and each clip's speed.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		string playing;

		public WrapMode wrapMode;

		public AnimationState this [string name] {
			get {
				AnimationState s;
				if (!states.TryGetValue (name, out s))
					states [name] = s = new AnimationState ();
				return s;
			}
		}

		public bool Play (string animation)
		{
			playing = animation;
			return true;
		}

		public bool Play (string animation, PlayMode mode) { return Play (animation); }
		public void Stop () { playing = null; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	/// <summary>A picture on the screen: its transform's x and y place its centre in screen
	/// fractions, its scale sizes it in screen fractions, pixelInset adds pixels.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;

		public bool HitTest (Vector3 screenPosition)
		{
			Vector3 p = transform.position, s = transform.localScale;
			float w = Screen.width, h = Screen.height;
			var area = new Rect (p.x * w - s.x * w / 2 + pixelInset.x, p.y * h - s.y * h / 2 + pixelInset.y,
			                     s.x * w + pixelInset.width, s.y * h + pixelInset.height);
			return area.Contains (screenPosition);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public static class GUI
	{
		/// <summary>Host: the boxes drawn by this frame's OnGUI calls.</summary>
		public static readonly List<KeyValuePair<Rect, string>> boxes = new List<KeyValuePair<Rect, string>> ();

		public static void Box (Rect position, string text, GUIStyle style)
		{
			boxes.Add (new KeyValuePair<Rect, string> (position, text));
		}
	}
}
