// Stand-in for the engine's components and assets (renderers, TextMesh, Camera, Light, AudioSource,
// Rigidbody, ConstantForce, colliders, Physics, Material, Sprite, AudioClip). Nothing is drawn or
// heard: renderers keep their state, sound prints one line, and Physics does rays and triggers.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Renderer : Behaviour
	{
		public Material material;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Light : Behaviour
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool playOnAwake;

		public void Play ()
		{
			Console.WriteLine ("play " + (clip == null ? string.Empty : clip.name));
		}

		public void Stop ()
		{
			Console.WriteLine ("stop " + (clip == null ? string.Empty : clip.name));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class ConstantForce : Behaviour
	{
		public Vector3 force;
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		// Half the screen height in world units.
		public float orthographicSize = 5;
		public float fieldOfView = 60;
		public Color backgroundColor;

		// The enabled camera tagged "MainCamera".
		public static Camera main {
			get {
				foreach (Component c in Engine.components) {
					if (c is Camera && ((Camera)c).enabled && c.tag == "MainCamera" && c.gameObject.activeInHierarchy) {
						return (Camera)c;
					}
				}
				return null;
			}
		}

		public float aspect { get { return Screen.width / (float)Screen.height; } }

		// The offset from the camera, in its own axes, of a screen point at depth z.
		Vector3 local (Vector3 p)
		{
			float nx = 2 * p.x / Screen.width - 1, ny = 2 * p.y / Screen.height - 1;
			float h = orthographic ? orthographicSize : MathF.Tan (fieldOfView * MathF.PI / 360) * p.z;
			return new Vector3 (nx * h * aspect, ny * h, p.z);
		}

		public Ray ScreenPointToRay (Vector3 p)
		{
			Quaternion r = transform.rotation;
			if (orthographic) {
				Vector3 o = local (new Vector3 (p.x, p.y, 0));
				return new Ray (transform.position + r * o, r * new Vector3 (0, 0, 1));
			}
			return new Ray (transform.position, r * local (new Vector3 (p.x, p.y, 1)));
		}

		public Vector3 ScreenToWorldPoint (Vector3 p)
		{
			return transform.position + transform.rotation * local (p);
		}

		// x and y in pixels from the bottom left, z the depth in front of the camera.
		public Vector3 WorldToScreenPoint (Vector3 p)
		{
			Vector3 v = Quaternion.Inverse (transform.rotation) * (p - transform.position);
			float h = orthographic ? orthographicSize : MathF.Tan (fieldOfView * MathF.PI / 360) * v.z;
			return new Vector3 ((v.x / (h * aspect) + 1) * Screen.width / 2, (v.y / h + 1) * Screen.height / 2, v.z);
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;

		// The distance along the ray at which it enters this collider, or -1. A ray that starts
		// inside does not hit it.
		internal float enter (Ray ray)
		{
			Vector3 o = transform.InverseTransformPoint (ray.origin);
			Vector3 d = transform.InverseTransformPoint (ray.origin + ray.direction) - o;
			return enterLocal (o, d);
		}

		internal virtual float enterLocal (Vector3 o, Vector3 d)
		{
			return -1;
		}
	}

	// A unit box under its object's transform.
	public class BoxCollider : Collider
	{
		internal override float enterLocal (Vector3 o, Vector3 d)
		{
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z };
			bool inside = true;
			for (int i = 0; i < 3; i++) {
				inside = inside && Math.Abs (os [i]) < 0.5f;
				if (ds [i] == 0) {
					if (Math.Abs (os [i]) > 0.5f) {
						return -1;
					}
					continue;
				}
				float t1 = (-0.5f - os [i]) / ds [i], t2 = (0.5f - os [i]) / ds [i];
				near = Math.Max (near, Math.Min (t1, t2));
				far = Math.Min (far, Math.Max (t1, t2));
			}
			return (inside || near > far || near < 0) ? -1 : near;
		}
	}

	// A sphere of radius 0.5 under its object's transform.
	public class SphereCollider : Collider
	{
		internal override float enterLocal (Vector3 o, Vector3 d)
		{
			float a = Vector3.Dot (d, d), b = 2 * Vector3.Dot (o, d), c = Vector3.Dot (o, o) - 0.25f;
			float disc = b * b - 4 * a * c;
			if (c < 0 || disc < 0) {
				return -1;
			}
			float t = (-b - MathF.Sqrt (disc)) / (2 * a);
			return t < 0 ? -1 : t;
		}

		internal Vector3 center { get { return transform.position; } }

		internal float radius {
			get {
				Vector3 s = transform.lossyScale;
				return 0.5f * Math.Max (Math.Abs (s.x), Math.Max (Math.Abs (s.y), Math.Abs (s.z)));
			}
		}
	}

	public static class Physics
	{
		// The nearest enabled collider of an active object that the ray enters within maxDistance.
		public static bool Raycast (Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit ();
			float best = maxDistance;
			bool found = false;
			foreach (Component c in Engine.components) {
				Collider col = c as Collider;
				if (col == null || !col.enabled || !col.gameObject.activeInHierarchy) {
					continue;
				}
				float t = col.enter (ray);
				if (t >= 0 && t <= best) {
					best = t;
					found = true;
					hit.transform = col.transform;
					hit.point = ray.origin + ray.direction * t;
					hit.distance = t;
				}
			}
			return found;
		}
	}
}
