// Stand-in for the Unity engine: objects, components and the transform hierarchy, written from what
// the game's scripts call. It is not the engine; Host.cs runs it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName = "";

		public virtual string name { get { return objectName; } set { objectName = value; } }

		internal virtual bool Alive { get { return !destroyed; } }

		static bool Missing(Object o)
		{
			return ReferenceEquals(o, null) || !o.Alive;
		}

		/// <summary>The engine's truth test: a destroyed or missing object is false.</summary>
		public static implicit operator bool(Object o)
		{
			return !Missing(o);
		}

		public static bool operator ==(Object a, Object b)
		{
			if (Missing(a) || Missing(b)) return Missing(a) && Missing(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		/// <summary>Destroys a GameObject (with its children) or one component at the end of the frame.</summary>
		public static void Destroy(Object obj)
		{
			Host.QueueDestroy(obj);
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied in this stub: a component argument fails the cast
			// with InvalidCastException, while Unity clones the component's object and returns the
			// copied component. The overload below does the same.
			return Host.Copy((GameObject)original, null);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Host.Copy((GameObject)original, t => { t.position = position; t.rotation = rotation; });
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.transform.Root.gameObject.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Host.objects.Add(this);
		}

		public Component AddComponent(Type componentType)
		{
			Component c = (Component)Activator.CreateInstance(componentType, true);
			c.owner = this;
			components.Add(c);
			if (c is MonoBehaviour) Host.Awaken((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public static GameObject Find(string name)
		{
			// The name is compared whole, so a/b matches only an object named exactly that, while
			// Unity reads '/' as a path through the hierarchy. Objects are skipped here only when
			// destroyed, while Unity's Find returns active objects only.
			foreach (GameObject g in Host.objects) if (!g.destroyed && g.name == name) return g;
			return null;
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
	}

	public class Component : Object
	{
		internal GameObject owner;

		internal override bool Alive { get { return !destroyed && !owner.destroyed; } }

		public GameObject gameObject { get { return owner; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public AudioSource audio { get { return owner.audio; } }
		public Collider collider { get { return owner.collider; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Animation animation { get { return owner.animation; } }
		public GUIText guiText { get { return owner.guiText; } }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return Host.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			// Writes to the console, while Unity's print sends the message to Debug.Log.
			Console.WriteLine(message);
		}
	}

	/// <summary>Position, rotation and scale relative to a parent; scale is taken without skew.</summary>
	public class Transform : Component, IEnumerable
	{
		Vector3 local;
		Quaternion localRotation = Quaternion.identity;
		Vector3 scale = new Vector3(1, 1, 1);
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		internal Transform Root { get { return parentTransform == null ? this : parentTransform.Root; } }

		internal Vector3 LossyScale
		{
			get { return parentTransform == null ? scale : Vector3.Scale(parentTransform.LossyScale, scale); }
		}

		public Vector3 localPosition { get { return local; } set { local = value; } }

		public Vector3 localScale { get { return scale; } set { scale = value; } }

		public Vector3 position
		{
			get
			{
				if (parentTransform == null) return local;
				return parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.LossyScale, local);
			}
			set
			{
				if (parentTransform == null) { local = value; return; }
				Vector3 s = parentTransform.LossyScale;
				Vector3 v = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
				local = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
			set { rotation = Quaternion.FromToRotation(Vector3.up, value); }
		}

		/// <summary>Setting a parent keeps the world position, rotation and scale.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position, s = LossyScale;
				Quaternion r = rotation;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? new Vector3(1, 1, 1) : value.LossyScale;
				scale = new Vector3(s.x / ps.x, s.y / ps.y, s.z / ps.z);
			}
		}

		/// <summary>Turns by Euler angles in degrees about the object's own axes.</summary>
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToArray().GetEnumerator();
		}

		internal void CopyFrom(Transform t)
		{
			local = t.local;
			localRotation = t.localRotation;
			scale = t.scale;
		}
	}
}
