// Stand-in for the engine's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): objects with components and a transform hierarchy, Instantiate and Destroy, and
// the behaviour helpers (Invoke, coroutines, print). The frame loop that drives them is Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}

	public class Object
	{
		string mName = string.Empty;

		public virtual string name {
			get { return mName; }
			set { mName = value; }
		}

		public static Object Instantiate (Object original)
		{
			return Engine.clone ((GameObject)original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.clone ((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			Destroy (obj, 0);
		}

		public static void Destroy (Object obj, float t)
		{
			Engine.destroyLater ((GameObject)obj, Time.time + t);
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool destroyed;
		internal bool asset;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.owner = this;
			components.Add (transform);
			Engine.created (this);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (string type)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies ()) {
				foreach (Type t in a.GetTypes ()) {
					if (t.Name == type && typeof(Component).IsAssignableFrom (t)) {
						return AddComponent (t);
					}
				}
			}
			return null;
		}

		internal Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type, true);
			c.owner = this;
			components.Add (c);
			Engine.added (c);
			// A text brings its renderer with it.
			if (c is TextMesh && GetComponent<MeshRenderer> () == null) {
				AddComponent<MeshRenderer> ();
			}
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components) {
				if (c is T) {
					return (T)c;
				}
			}
			return null;
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		// Alive, and so are all its parents.
		public bool activeInHierarchy {
			get { return !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
	}

	public class Component : Object
	{
		internal GameObject owner;
		internal bool started;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name {
			get { return owner.name; }
			set { owner.name = value; }
		}

		public string tag { get { return owner.tag; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public Light light { get { return GetComponent<Light> (); } }

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public ConstantForce constantForce { get { return GetComponent<ConstantForce> (); } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void Invoke (string method, float time)
		{
			Engine.invoke (this, method, time, -1);
		}

		public void InvokeRepeating (string method, float time, float repeatRate)
		{
			Engine.invoke (this, method, time, repeatRate);
		}

		// Runs the coroutine up to its first yield before returning.
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.startCoroutine (this, routine);
		}

		public void StartCoroutine (string method)
		{
			StartCoroutine ((IEnumerator)Engine.send (this, method));
		}

		// Every caller passes a new enumerator, which matches no running coroutine.
		public void StopCoroutine (IEnumerator routine)
		{
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		Transform mParent;
		internal List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return mParent; }
			set {
				// Keeps the world pose.
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				attach (value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? new Vector3 (1, 1, 1) : value.lossyScale;
				localScale = new Vector3 (s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		internal void attach (Transform p)
		{
			if (mParent != null) {
				mParent.children.Remove (this);
			}
			mParent = p;
			if (p != null) {
				p.children.Add (this);
			}
		}

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.TransformPoint (localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint (value); }
		}

		public Quaternion rotation {
			get { return mParent == null ? localRotation.orIdentity () : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value.orIdentity () : Quaternion.Inverse (mParent.rotation) * value; }
		}

		// The angles Quaternion.Euler takes (Z first, then X, then Y), in degrees from 0 to 360.
		public Vector3 eulerAngles {
			get {
				Quaternion q = rotation;
				float degrees (float radians) { return (radians * 180 / MathF.PI + 360) % 360; }
				return new Vector3 (
					degrees (MathF.Asin (Math.Clamp (-2 * (q.y * q.z - q.w * q.x), -1, 1))),
					degrees (MathF.Atan2 (2 * (q.x * q.z + q.w * q.y), 1 - 2 * (q.x * q.x + q.y * q.y))),
					degrees (MathF.Atan2 (2 * (q.x * q.y + q.w * q.z), 1 - 2 * (q.x * q.x + q.z * q.z))));
			}
		}

		public Vector3 lossyScale {
			get { return mParent == null ? localScale : Vector3.Scale (mParent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint (Vector3 p)
		{
			Vector3 q = localPosition + localRotation.orIdentity () * Vector3.Scale (localScale, p);
			return mParent == null ? q : mParent.TransformPoint (q);
		}

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 q = mParent == null ? p : mParent.InverseTransformPoint (p);
			Vector3 v = Quaternion.Inverse (localRotation) * (q - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index)
		{
			return children [index];
		}

		// A path of child names, such as "Text/Amount".
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.Find (c => c.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}

		public void DetachChildren ()
		{
			foreach (Transform c in children.ToArray ()) {
				c.parent = null;
			}
		}

		// Along the rotated axes, unscaled.
		public void Translate (float x, float y, float z)
		{
			position = position + rotation * new Vector3 (x, y, z);
		}

		public void Rotate (float x, float y, float z)
		{
			localRotation = localRotation.orIdentity () * Quaternion.Euler (x, y, z);
		}

		public void Rotate (Vector3 euler)
		{
			Rotate (euler.x, euler.y, euler.z);
		}

		public void LookAt (Vector3 point)
		{
			Vector3 forward = point - position;
			if (forward.magnitude > 0) {
				rotation = Quaternion.LookRotation (forward, new Vector3 (0, 1, 0));
			}
		}
	}
}
