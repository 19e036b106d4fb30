// Stand-in for the Unity engine's objects (UnityEngine): Object, GameObject, the components the
// scripts use, and the messages, coroutines and invokes of MonoBehaviour. Engine.cs runs them.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;

		public virtual string name { get; set; }

		internal virtual bool IsDestroyed { get { return destroyed; } }

		internal static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.IsDestroyed; }

		/// <summary>A destroyed object compares equal to null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a), bNull = IsNull(b);
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object other) { return ReferenceEquals(this, other) || (other == null && IsDestroyed); }

		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		/// <summary>Clones the object with its children and components; with a Component it returns the clone's own.</summary>
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Clone(original, position, rotation);
		}

		/// <summary>The first live scene object's component of this type, or null.</summary>
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
			{
				if (!go.InScene) continue;
				foreach (Component c in go.components)
				{
					if (type.IsInstanceOfType(c)) return c;
				}
			}
			return null;
		}

		/// <summary>Removes a GameObject at the end of the frame; null does nothing.</summary>
		public static void Destroy(Object obj)
		{
			// Only a GameObject is queued here, so a component or any other Object passed in is
			// left alone in this stub, while Unity's Destroy also removes components and other
			// objects.
			GameObject go = obj as GameObject;
			if (!IsNull(go)) Engine.pendingDestroy.Add(go);
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component>();
		[NonSerialized] internal bool isPrefab;

		public string tag { get; set; }
		public Transform transform { get; private set; }

		public GameObject(string name, params Type[] components) : this(name, false, components) { }

		internal GameObject(string name, bool prefab, params Type[] types)
		{
			this.name = name;
			tag = "Untagged";
			isPrefab = prefab;
			bool rect = Array.IndexOf(types, typeof(RectTransform)) >= 0;
			transform = rect ? new RectTransform() : new Transform();
			Attach(transform);
			Engine.objects.Add(this);
			foreach (Type t in types)
			{
				if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
			}
		}

		/// <summary>In the scene: not destroyed and not part of a prefab.</summary>
		internal bool InScene
		{
			get
			{
				if (destroyed) return false;
				Transform t = transform;
				while (t.parentTransform != null) t = t.parentTransform;
				return !t.gameObject.isPrefab;
			}
		}

		internal void Attach(Component c)
		{
			c.owner = this;
			components.Add(c);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (InScene) Engine.Enter(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T found) return found;
			}
			return null;
		}

		/// <summary>Self first, then the children depth first in child order.</summary>
		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> found = new List<T>();
			Collect(this, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> found) where T : class
		{
			foreach (Component c in go.components)
			{
				if (c is T t) found.Add(t);
			}
			foreach (Transform child in go.transform.children) Collect(child.gameObject, found);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects)
			{
				// Matches the whole name only; Unity's GameObject.Find also reads a name
				// containing a slash as a path down the hierarchy.
				if (go.InScene && go.name == name) return go;
			}
			return null;
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined just gives null here, and an empty array in
			// FindGameObjectsWithTag, unlike Unity, where both throw.
			foreach (GameObject go in Engine.objects)
			{
				if (go.InScene && go.tag == tag) return go;
			}
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> found = new List<GameObject>();
			foreach (GameObject go in Engine.objects)
			{
				if (go.InScene && go.tag == tag) found.Add(go);
			}
			return found.ToArray();
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		internal override bool IsDestroyed { get { return destroyed || owner == null; } }

		public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() where T : class { return owner.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component
	{
		[NonSerialized] internal Transform parentTransform;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition = Vector3.zero;
		internal Quaternion localRotation = Quaternion.identity;

		/// <summary>World position; children follow their parent.</summary>
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 p = position;
			Quaternion r = rotation;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays)
			{
				position = p;
				rotation = r;
			}
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled { get { return isEnabled; } set { isEnabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool started;

		/// <summary>Runs the routine to its first yield now, then on in the frames that follow.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine(this, routine);
			Engine.coroutines.Add(c);
			c.Step();
			return c;
		}

		/// <summary>Calls the method by name after time, then every repeatRate, in scaled seconds.</summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Time.time + time, rate = repeatRate });
		}
	}

	public sealed class Coroutine
	{
		internal readonly MonoBehaviour owner;
		readonly IEnumerator routine;
		internal float resumeAt;
		internal int steppedFrame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Step()
		{
			if (!Engine.Guard(() => done = !routine.MoveNext())) done = true;
			steppedFrame = Engine.frameCount;
			if (done) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			resumeAt = wait != null ? Time.time + wait.seconds : Time.time;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	/// <summary>A sphere that reports the start of an overlap with another to both objects' behaviours.</summary>
	public class Collider : Component
	{
		public float radius = 0.5f;
	}

	public class Canvas : Behaviour { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		Material ownMaterial;

		public Material material
		{
			get { return ownMaterial ?? (ownMaterial = new Material()); }
			set { ownMaterial = value; }
		}
	}

	public class MeshRenderer : Renderer { }
}
