// Stand-in for the Unity 4 engine (UnityEngine): objects, components and their lifecycle, as src/
// calls them. Engine.cs holds the frame loop that a host drives; nothing here renders.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		// Unity's destroyed objects compare equal to null and test false.
		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return a ? ReferenceEquals(a, b) : !b; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return base.GetHashCode(); }
		public override string ToString () { return name; }

		public static void Destroy (Object o)
		{
			// Destroying takes effect at once, children and components included. Unity waits until
			// the end of the current frame.
			if (o) o.Kill();
		}

		internal virtual void Kill () { destroyed = true; }

		public static Object FindObjectOfType (Type type)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		// Whether the camera sees this object, so that its renderers get OnWillRenderObject (the host's).
		public bool inView = true;
		internal List<Component> components = new List<Component>();
		internal bool active = true, shown = true;
		public readonly Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value) return;
			active = value;
			if (Engine.building) shown = value;
			else if (!Engine.changed.Contains(this)) Engine.changed.Add(this);
			if (activeInHierarchy && !Engine.building) Engine.AwakeAll(this);
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy && !Engine.building) Engine.Awake(c);
			return c;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T) return (T)c;
			return null;
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component
		{
			List<T> found = new List<T>();
			Collect(found, includeInactive);
			return found.ToArray();
		}

		void Collect<T> (List<T> found, bool includeInactive) where T : Component
		{
			if (!includeInactive && !activeInHierarchy) return;
			foreach (Component c in components)
				if (c is T) found.Add((T)c);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(found, includeInactive);
		}

		// Calls the method on every MonoBehaviour here, private ones too; inactive objects get no message.
		public void SendMessage (string methodName, object value = null)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call((MonoBehaviour)c, methodName, value);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		internal override void Kill ()
		{
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Kill();
			foreach (Component c in components.ToArray()) c.Kill();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			Engine.objects.Remove(this);
			destroyed = true;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T> (bool includeInactive) where T : Component { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage (string methodName, object value = null) { gameObject.SendMessage(methodName, value); }

		internal override void Kill ()
		{
			if (destroyed) return;
			if (this is MonoBehaviour) Engine.Call((MonoBehaviour)this, "OnDestroy", null);
			Engine.StopAll(this);
			gameObject.components.Remove(this);
			destroyed = true;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.Run(this, routine); }
		public void StopAllCoroutines () { Engine.StopAll(this); }
		public static void print (object message) { Debug.Log(message); }
	}

	public class Transform : Component
	{
		/// <summary>
		/// Positions are world positions and do not follow the parent. In Unity, moving a parent
		/// moves its children.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform mParent;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public void Rotate (float x, float y, float z)
		{
			// Adds the angles straight onto eulerAngles; Unity applies the turn in the object's
			// local space.
			eulerAngles = new Vector3((eulerAngles.x + x + 360) % 360, (eulerAngles.y + y + 360) % 360, (eulerAngles.z + z + 360) % 360);
		}

		public bool IsChildOf (Transform parent)
		{
			return this == parent || mParent != null && mParent.IsChildOf(parent);
		}

		public Transform FindChild (string name)
		{
			foreach (Transform child in children)
				if (child.name == name) return child;
			return null;
		}
	}

	public sealed class Coroutine
	{
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public sealed class RequireComponent : Attribute
	{
		public RequireComponent (Type type) {}
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) {}
	}
}
