// Engine stand-in (not Unity): objects, components, transforms and the script lifecycle that the
// host part in Host.cs drives.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Only the object's own name is compared, so a path such as "Parent/Child" finds nothing here,
	/// unlike Unity, whose GameObject.Find also accepts hierarchy paths with slashes.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public static bool operator == (Object a, Object b) { return IsNull (a) || IsNull (b) ? IsNull (a) && IsNull (b) : ReferenceEquals (a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return o is Object && this == (Object)o; }
		public override int GetHashCode () { return base.GetHashCode (); }

		public static void Destroy (Object o) { Destroy (o, 0); }
		public static void Destroy (Object o, float t) { Host.DestroyLater (o, t); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = source.CloneInto (map, null);
			copy.name = source.name + "(Clone)";
			foreach (Object o in map.Values)
				if (o is Component)
					((Component)o).Remap (map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Host.Awaken (copy);
			return original is GameObject ? copy : map [original];
		}

		internal Object ShallowCopy () { return (Object)MemberwiseClone (); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component> ();
		public Transform transform { get; private set; }

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			bool rect = Array.IndexOf (components, typeof(RectTransform)) >= 0;
			transform = rect ? new RectTransform () : new Transform ();
			Attach (transform);
			Host.Register (this);
			foreach (Type t in components)
				if (t != typeof(RectTransform))
					AddComponent (t);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public Component AddComponent (Type t)
		{
			var c = (Component)Activator.CreateInstance (t);
			Attach (c);
			if (c is MonoBehaviour && activeInHierarchy)
				Host.Wake ((MonoBehaviour)c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }

		Component GetComponent (Type t)
		{
			foreach (Component c in components)
				if (t.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}

		public T GetComponent<T> () where T : Component { return (T)GetComponent (typeof(T)); }
		public Component[] GetComponents (Type t) { return components.FindAll (c => t.IsInstanceOfType (c) && !c.destroyed).ToArray (); }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Host.ActiveChanged (this, value);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public static GameObject Find (string name)
		{
			foreach (GameObject g in Host.Objects ())
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}

		/// <summary>
		/// A tag that no object carries gives an empty array here, unlike Unity, which throws when
		/// the tag is not defined in its tag list.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			var found = new List<GameObject> ();
			foreach (GameObject g in Host.Objects ())
				if (g.tag == tag && g.activeInHierarchy)
					found.Add (g);
			return found.ToArray ();
		}

		internal GameObject CloneInto (Dictionary<Object, Object> map, Transform parent)
		{
			var copy = new GameObject (name);
			copy.components.Clear ();
			copy.tag = tag;
			copy.active = active;
			map [this] = copy;
			foreach (Component c in components) {
				var cc = (Component)c.ShallowCopy ();
				cc.ResetCopy ();
				copy.Attach (cc);
				map [c] = cc;
				if (c == transform)
					copy.transform = (Transform)cc;
			}
			copy.transform.SetParent (parent);
			foreach (Transform child in transform.children.ToArray ())
				child.gameObject.CloneInto (map, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }

		/// <summary>
		/// Inactive children are searched too, unlike Unity, whose overload without an
		/// includeInactive argument skips components on inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			var found = new List<T> ();
			Collect (transform, found);
			return found.ToArray ();
		}

		static void Collect<T> (Transform t, List<T> found) where T : Component
		{
			foreach (Component c in t.gameObject.components)
				if (c is T && !c.destroyed)
					found.Add ((T)c);
			foreach (Transform child in t.children)
				Collect (child, found);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		internal virtual void ResetCopy () { }

		// Points a copied component's references into the copied hierarchy, as Instantiate does.
		internal void Remap (Dictionary<Object, Object> map)
		{
			for (Type t = GetType (); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue (this);
					if (v is Object && map.ContainsKey ((Object)v))
						f.SetValue (this, map [(Object)v]);
					else if (v is Object[] && !f.IsInitOnly) {
						var a = (Object[])((Array)v).Clone ();
						for (int i = 0; i < a.Length; i++)
							if (!ReferenceEquals (a [i], null) && map.ContainsKey (a [i]))
								a [i] = map [a [i]];
						f.SetValue (this, a);
					}
				}
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value)
					return;
				isEnabled = value;
				if (this is MonoBehaviour && gameObject.activeInHierarchy)
					Host.EnabledChanged ((MonoBehaviour)this, value);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal override void ResetCopy ()
		{
			awoken = false;
			started = false;
		}

		public void Invoke (string methodName, float time) { Host.AddInvoke (this, methodName, time); }
		public void CancelInvoke (string methodName) { Host.CancelInvoke (this, methodName); }

		public Coroutine StartCoroutine (IEnumerator routine) { return Host.StartRoutine (this, routine); }

		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal override void ResetCopy ()
		{
			parentTransform = null;
			children = new List<Transform> ();
		}

		public Transform parent { get { return parentTransform; } set { SetParent (value); } }

		internal void SetParent (Transform p)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (parentTransform != null)
				parentTransform.children.Remove (this);
			parentTransform = p;
			if (p != null)
				p.children.Add (this);
			position = pos;
			rotation = rot;
		}

		public Vector3 position {
			// A parent's scale is left out of both directions here, unlike Unity, where a parent's
			// scale also stretches the child's offset before rotation.
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse (parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformDirection (float x, float y, float z) { return rotation * new Vector3 (x, y, z); }
		public void Translate (float x, float y, float z) { position += rotation * new Vector3 (x, y, z); }
		public void Rotate (float x, float y, float z) { localRotation = localRotation * Quaternion.Euler (x, y, z); }
		public void LookAt (Vector3 target) { rotation = Quaternion.LookRotation (target - position); }
		public void LookAt (Transform target) { LookAt (target.position); }
	}

	public class RectTransform : Transform
	{
	}
}
