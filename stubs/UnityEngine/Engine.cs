// Stand-in for the Unity engine's player loop (UnityEngine): the host builds objects and calls
// Engine.Frame, which sends the messages by name, runs fixed steps with movement and trigger
// contacts, invokes and coroutines, and ends the frame with destroys and scene requests. Time,
// Input, PlayerPrefs, Debug, Cursor, Screen and Application are here too.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// The fixed step is fixed at 0.02 s in this stub; Unity uses this as its default but lets
		/// a project change it.
		/// </summary>
		public const float FixedStep = 0.02f;

		internal class Invoke
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float next;
			internal float rate;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> pendingDestroy = new HashSet<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invoke> invokes = new List<Invoke>();
		static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static float accumulator;
		internal static int frameCount;
		internal static string activeScene = "";

		/// <summary>The scene the scripts asked for, or null; the host acts on it after the frame and may clear it.</summary>
		public static string RequestedScene { get; set; }

		/// <summary>Exceptions thrown by the scripts' messages, logged and passed over as the engine does.</summary>
		public static readonly List<Exception> Errors = new List<Exception>();

		/// <summary>Makes an object that stays out of the scene, to be instantiated.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			return new GameObject(name, true, components);
		}

		/// <summary>Empties the scene and starts a new one with this name; PlayerPrefs stay.</summary>
		public static void Reset(string sceneName)
		{
			foreach (GameObject go in objects) go.destroyed = true;
			objects.Clear();
			pendingDestroy.Clear();
			coroutines.Clear();
			invokes.Clear();
			contacts.Clear();
			Errors.Clear();
			accumulator = 0f;
			Time.time = 0f;
			Time.timeScale = 1f;
			Input.Set(null, null);
			Input.EndFrame();
			RequestedScene = null;
			activeScene = sceneName;
		}

		/// <summary>Replaces the buttons held and the axes; the rest are released or zero.</summary>
		public static void SetInput(IEnumerable<string> buttons, IDictionary<string, float> axes)
		{
			Input.Set(buttons, axes);
		}

		/// <summary>Runs one frame of deltaTime real seconds.</summary>
		public static void Frame(float deltaTime)
		{
			frameCount++;
			float scaled = deltaTime * Time.timeScale;
			Time.time += scaled;
			Time.frameDelta = scaled;
			accumulator += scaled;
			RunStarts();
			while (accumulator >= FixedStep - 1e-5f)
			{
				accumulator -= FixedStep;
				Time.inFixedStep = true;
				RunStarts();
				Send("FixedUpdate");
				Physics();
				Time.inFixedStep = false;
			}
			RunStarts();
			Send("Update");
			RunInvokes();
			RunCoroutines();
			EndFrame();
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.InScene) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour mb) found.Add(mb);
				}
			}
			return found;
		}

		static void RunStarts()
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started || !mb.enabled || mb.IsDestroyed) continue;
				mb.started = true;
				Call(mb, "Start");
			}
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour mb in Behaviours())
			{
				if (mb.started && mb.enabled && !mb.IsDestroyed) Call(mb, message);
			}
		}

		/// <summary>Awake and OnEnable, as a component enters the scene.</summary>
		internal static void Enter(Component c)
		{
			if (c is MonoBehaviour mb)
			{
				Call(mb, "Awake");
				if (mb.enabled) Call(mb, "OnEnable");
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name) { found = m; break; }
				}
			}
			methods[(type, name)] = found;
			return found;
		}

		internal static void Call(MonoBehaviour mb, string name, params object[] args)
		{
			MethodInfo m = Find(mb.GetType(), name);
			if (m == null) return;
			object[] pass = m.GetParameters().Length == 0 ? null : args;
			Guard(() => m.Invoke(mb, pass));
		}

		internal static bool Guard(Action action)
		{
			try
			{
				action();
				return true;
			}
			catch (Exception e)
			{
				if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				Errors.Add(e);
				Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
				return false;
			}
		}

		static void Physics()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.InScene) continue;
				Rigidbody body = go.GetComponent<Rigidbody>();
				if (body != null)
				{
					// Bodies move only by their set velocity, with no gravity or drag, unlike
					// Unity, where a Rigidbody falls under gravity by default.
					body.position = body.position + body.velocity * FixedStep;
					float speed = body.angularVelocity.magnitude;
					if (speed > 0f) body.rotation = Quaternion.AngleAxis(speed * FixedStep * Mathf.Rad2Deg, body.angularVelocity) * body.rotation;
				}
				Collider col = go.GetComponent<Collider>();
				if (col != null) colliders.Add(col);
			}
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> begun = new List<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					// Every pair of colliders whose spheres overlap gets OnTriggerEnter, whether
					// or not either one is a trigger or has a Rigidbody, unlike Unity, which needs
					// both. No OnTriggerStay or OnTriggerExit is sent.
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (!contacts.Contains((a, b))) begun.Add((a, b));
				}
			}
			contacts.Clear();
			contacts.UnionWith(now);
			foreach ((Collider a, Collider b) in begun)
			{
				Touch(a, b);
				Touch(b, a);
			}
		}

		static void Touch(Collider self, Collider other)
		{
			if (self.IsDestroyed) return;
			foreach (Component c in self.gameObject.components.ToArray())
			{
				if (c is MonoBehaviour mb && mb.enabled) Call(mb, "OnTriggerEnter", other);
			}
		}

		static void RunInvokes()
		{
			foreach (Invoke inv in invokes.ToArray())
			{
				while (!inv.owner.IsDestroyed && Time.time >= inv.next)
				{
					inv.next += inv.rate > 0f ? inv.rate : float.PositiveInfinity;
					Call(inv.owner, inv.method);
				}
			}
			invokes.RemoveAll(inv => inv.owner.IsDestroyed);
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (!c.done && !c.owner.IsDestroyed && c.steppedFrame < frameCount && Time.time >= c.resumeAt) c.Step();
			}
			coroutines.RemoveAll(c => c.done || c.owner.IsDestroyed);
		}

		static void EndFrame()
		{
			foreach (GameObject go in new List<GameObject>(pendingDestroy)) DestroyNow(go);
			pendingDestroy.Clear();
			Input.EndFrame();
		}

		static void DestroyNow(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
			go.destroyed = true;
			objects.Remove(go);
		}

		internal static T Clone<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<(Component, Component)> pairs = new List<(Component, Component)>();
			GameObject copy = CloneNode(source, null, map, pairs);
			copy.name = source.name + "(Clone)";
			foreach ((Component from, Component to) in pairs) CopyFields(from, to, from.GetType(), map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (GameObject go in Array.ConvertAll(copy.GetComponentsInChildren<Transform>(), t => t.gameObject))
			{
				foreach (Component c in go.components.ToArray()) Enter(c);
			}
			return (T)map[original];
		}

		static GameObject CloneNode(GameObject source, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject copy = new GameObject(source.name, true, source.transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
			copy.isPrefab = false;
			copy.tag = source.tag;
			if (parent != null)
			{
				copy.transform.parentTransform = parent;
				parent.children.Add(copy.transform);
			}
			map[source] = copy;
			map[source.transform] = copy.transform;
			pairs.Add((source.transform, copy.transform));
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component made = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.Attach(made);
				map[c] = made;
				pairs.Add((c, made));
			}
			foreach (Transform child in source.transform.children) CloneNode(child.gameObject, copy.transform, map, pairs);
			return copy;
		}

		/// <summary>Copies what the engine serializes: the scripts' public fields, and all of its own.</summary>
		static void CopyFields(object from, object to, Type type, Dictionary<Object, Object> map)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
			{
				bool own = t.Assembly == typeof(Engine).Assembly;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					// Only public script fields are copied here, unlike Unity, which also
					// serializes private fields marked SerializeField.
					if (!own && !f.IsPublic) continue;
					f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			if (value == null) return null;
			if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
			if (value is Array array)
			{
				Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
				for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			Type type = value.GetType();
			if (type.IsValueType || value is string || !type.IsSerializable) return value;
			object made = Activator.CreateInstance(type, true);
			CopyFields(value, made, type, map);
			return made;
		}
	}

	public static class Time
	{
		internal static float frameDelta;
		internal static bool inFixedStep;

		/// <summary>Scaled seconds since the scene began.</summary>
		public static float time { get; internal set; }

		/// <summary>Scaled seconds of this frame, or the fixed step inside FixedUpdate.</summary>
		public static float deltaTime { get { return inFixedStep ? Engine.FixedStep : frameDelta; } }

		public static float timeScale { get; set; } = 1f;
	}

	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>();
		static readonly HashSet<string> heldBefore = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		internal static void Set(IEnumerable<string> buttons, IDictionary<string, float> values)
		{
			held.Clear();
			axes.Clear();
			if (buttons != null) held.UnionWith(buttons);
			if (values != null)
			{
				// Axis values jump straight to the given value, unlike Unity, whose keyboard axes
				// ramp toward it.
				foreach (KeyValuePair<string, float> pair in values) axes[pair.Key] = Mathf.Clamp(pair.Value, -1f, 1f);
			}
		}

		internal static void EndFrame()
		{
			heldBefore.Clear();
			heldBefore.UnionWith(held);
		}

		public static float GetAxis(string axisName)
		{
			return axes.TryGetValue(axisName, out float v) ? v : 0f;
		}

		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }

		/// <summary>True in the frame the button is let go.</summary>
		public static bool GetButtonUp(string buttonName) { return heldBefore.Contains(buttonName) && !held.Contains(buttonName); }

		public static bool anyKey
		{
			get
			{
				if (held.Count > 0) return true;
				foreach (float v in axes.Values)
				{
					if (v != 0f) return true;
				}
				return false;
			}
		}
	}

	/// <summary>Kept in memory; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		/// <summary>
		/// Values last only while the process runs, unlike Unity, which saves PlayerPrefs to disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { return values.TryGetValue(key, out object v) && v is int i ? i : 0; }
		public static float GetFloat(string key) { return values.TryGetValue(key, out object v) && v is float f ? f : 0f; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Cursor
	{
		public static bool visible { get; set; } = true;
	}

	public static class Screen
	{
		public static bool fullScreen { get; set; }
	}

	public static class Application
	{
		/// <summary>
		/// The index is only recorded as a string for the host, and no scene is loaded, unlike
		/// Unity, which loads it.
		/// </summary>
		public static void LoadLevel(int index) { Engine.RequestedScene = index.ToString(); }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) { Engine.RequestedScene = sceneBuildIndex.ToString(); }
		public static void LoadScene(string sceneName) { Engine.RequestedScene = sceneName; }
		public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text;
	}

	public class Image : Graphic { }

	public class Slider : Behaviour
	{
		public float value;
	}
}
