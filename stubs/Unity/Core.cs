// Stand-in for the Unity engine, which can't be had here: objects, components, transforms, the frame
// loop with its messages, coroutines, serialization and Instantiate, device input, time, saved prefs,
// level loading, and the host API that the example and the tests drive it with.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string ownName;

		internal bool destroyed;

		public virtual string name
		{
			get { return ownName; }
			set { ownName = value; }
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		static bool IsNull(Object o)
		{
			return ReferenceEquals(o, null) || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b))
			{
				return IsNull(a) && IsNull(b);
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return other is Object o ? this == o : other == null && IsNull(this);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		public static void Destroy(Object o)
		{
			if (!IsNull(o))
			{
				Scene.toDestroy.Add(o);
			}
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Scene.Copy(original, position, rotation);
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();

		internal bool prefab;

		bool self = true;

		public string tag = "Untagged";

		public int layer;

		public bool isStatic;

		public Transform transform;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Scene.objects.Add(this);
			Scene.version++;
		}

		public override string name { get; set; }

		public GameObject gameObject
		{
			get { return this; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public bool activeSelf
		{
			get { return self; }
		}

		public bool activeInHierarchy
		{
			get { return self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public bool active
		{
			get { return activeInHierarchy; }
			set { SetActive(value); }
		}

		internal bool live
		{
			get { return !destroyed && !Root().prefab; }
		}

		internal GameObject Root()
		{
			Transform t = transform;
			while (t.parent != null)
			{
				t = t.parent;
			}
			return t.gameObject;
		}

		internal void SetActiveQuietly(bool value)
		{
			self = value;
			Scene.version++;
		}

		public void SetActive(bool value)
		{
			self = value;
			Scene.version++;
			if (value)
			{
				Scene.Wake(this);
			}
		}

		void Attach(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			Scene.version++;
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour)
			{
				Scene.FillFields(c);
			}
			Scene.Wake(this);
			return c;
		}

		public Component AddComponent(string type)
		{
			return AddComponent(Scene.TypeNamed(type));
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public bool CompareTag(string tag)
		{
			return this.tag == tag;
		}

		public void SendMessage(string method)
		{
			SendMessage(method, null);
		}

		/// <summary>
		/// A method that no behaviour has is skipped without a word here, unlike Unity, whose
		/// SendMessage by default logs an error when no component receives the message.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
			{
				Scene.Call(b, method, value);
			}
		}

		public static GameObject FindWithTag(string tag)
		{
			// Any tag name is accepted, and one that no live, active object has gives null here,
			// unlike Unity, which throws when the tag is not defined.
			return Scene.objects.FirstOrDefault(o => o.tag == tag && o.live && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public bool active
		{
			get { return gameObject.active; }
			set { gameObject.active = value; }
		}

		public Rigidbody rigidbody
		{
			get { return GetComponent<Rigidbody>(); }
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public bool CompareTag(string tag)
		{
			return gameObject.CompareTag(tag);
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public Component GetComponent(string type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		public void SendMessage(string method, object value)
		{
			gameObject.SendMessage(method, value);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class YieldInstruction
	{
	}

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame : YieldInstruction
	{
	}

	public class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;

		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();

		internal object waiting;

		internal float until;

		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;

		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			Scene.Step(c);
			if (!c.done)
			{
				Scene.coroutines.Add(c);
			}
			return c;
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return StartCoroutine(routine);
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform parentTransform;

		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;

		public Quaternion localRotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				Scene.version++;
				if (value != null)
				{
					value.children.Add(this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.name == part);
				if (t == null)
				{
					return null;
				}
			}
			return t;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * p;
		}

		public Vector3 TransformDirection(Vector3 d)
		{
			return rotation * d;
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			return Quaternion.Inverse(rotation) * (p - position);
		}

		public Vector3 InverseTransformDirection(Vector3 d)
		{
			return Quaternion.Inverse(rotation) * d;
		}

		public void Rotate(Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
			{
				localRotation = localRotation * Quaternion.Euler(eulers);
			}
			else
			{
				rotation = Quaternion.Euler(eulers) * rotation;
			}
		}

		public void LookAt(Vector3 target)
		{
			Vector3 d = target - position;
			if (d.sqrMagnitude > 0f)
			{
				rotation = Quaternion.LookRotation(d, Vector3.up);
			}
		}

		public void LookAt(Transform target)
		{
			LookAt(target.position);
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;

		public Vector2 position;

		public Vector2 deltaPosition;

		public TouchPhase phase;
	}

	/// <summary>
	/// Only None and Escape exist here, so the key step can name no other key; Unity's KeyCode has
	/// many more.
	/// </summary>
	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static int touchCount
		{
			get { return Host.touches.Count; }
		}

		public static Touch GetTouch(int index)
		{
			return Host.touches[index];
		}

		public static Vector3 acceleration
		{
			// Always (tilt, 0, -1) here, unlike Unity, where all three axes come from the device's
			// accelerometer.
			get { return new Vector3(Host.tilt, 0f, -1f); }
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.key == key;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1280 by 720 and writable here, unlike Unity, where Screen.width and height
		/// report the display and are read-only.
		/// </summary>
		public static int width = 1280;

		public static int height = 720;

		public static int sleepTimeout;
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float time;

		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime
		{
			// A fixed 0.02 s per frame scaled by timeScale, unlike Unity, where deltaTime follows
			// the measured frame time.
			get { return 0.02f * timeScale; }
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Kept only in memory for the run, unlike Unity, which stores player prefs between runs.
		/// </summary>
		internal static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue = 0f)
		{
			return values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			// Writes to standard error here, not to Unity's console.
			Console.Error.WriteLine(message);
		}
	}

	public static class Application
	{
		internal static object pending;

		public static int loadedLevel;

		public static bool isLoadingLevel
		{
			get { return pending != null; }
		}

		public static void LoadLevel(string name)
		{
			pending = name;
		}

		public static void LoadLevel(int index)
		{
			pending = index;
		}

		public static void Quit()
		{
			Host.quit = true;
		}
	}

	// The engine's side of a running scene: its objects, the messages of a frame, coroutines,
	// destroys, the serializer's filling of fields, and Instantiate's copy.
	internal static class Scene
	{
		internal static List<GameObject> objects = new List<GameObject>();

		internal static List<Object> toDestroy = new List<Object>();

		internal static List<Coroutine> coroutines = new List<Coroutine>();

		internal static bool building;

		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// Bumped by every change of which objects and components are live; Live<T> lists are kept
		// until then.
		internal static int version;

		static Dictionary<Type, (int, object)> lists = new Dictionary<Type, (int, object)>();

		internal static List<T> Live<T>()
		{
			if (lists.TryGetValue(typeof(T), out (int, object) kept) && kept.Item1 == version)
			{
				return (List<T>)kept.Item2;
			}
			List<T> list = new List<T>();
			lists[typeof(T)] = (version, list);
			foreach (GameObject go in objects)
			{
				if (go.live && go.activeInHierarchy)
				{
					list.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
				}
			}
			return list;
		}

		internal static Type TypeNamed(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetTypes().FirstOrDefault(t => t.Name == name)).First(t => t != null);
		}

		static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
			{
				for (Type t = type; t != null && m == null; t = t.BaseType)
				{
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
				}
				methods[(type, name)] = m;
			}
			return m;
		}

		internal static void Call(MonoBehaviour b, string name, object value = null)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null)
			{
				return;
			}
			object result;
			try
			{
				result = m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			if (result is IEnumerator routine)
			{
				b.StartCoroutine(routine);
			}
		}

		// Awake, then Main, once for each script of a live, active object tree.
		internal static void Wake(GameObject go)
		{
			if (building || !go.live || !go.activeInHierarchy)
			{
				return;
			}
			foreach (Transform t in Tree(go.transform))
			{
				if (!t.gameObject.activeInHierarchy)
				{
					continue;
				}
				foreach (MonoBehaviour b in t.gameObject.components.OfType<MonoBehaviour>().ToList())
				{
					if (!b.awoken && !b.destroyed)
					{
						b.awoken = true;
						Call(b, "Awake");
						Call(b, "Main");
					}
				}
			}
		}

		internal static List<Transform> Tree(Transform root)
		{
			List<Transform> list = new List<Transform> { root };
			for (int i = 0; i < list.Count; i++)
			{
				list.AddRange(list[i].children);
			}
			return list;
		}

		static void Send(string name)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>().Where(b => b.awoken && b.started).ToList())
			{
				if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy)
				{
					Call(b, name);
				}
			}
		}

		internal static void Frame()
		{
			for (List<MonoBehaviour> starting; (starting = Live<MonoBehaviour>().Where(b => b.awoken && !b.started && b.enabled).ToList()).Count > 0;)
			{
				foreach (MonoBehaviour b in starting)
				{
					b.started = true;
					Call(b, "Start");
				}
			}
			if (Time.timeScale != 0f)
			{
				// FixedUpdate runs once in every frame here, while Unity runs it as many times as
				// fixedDeltaTime steps fit the elapsed time, which may be none or several.
				Send("FixedUpdate");
				Physics.Step();
			}
			Send("Update");
			Resume(false);
			GUI.BeginFrame();
			Send("OnGUI");
			Resume(true);
			foreach (Object o in toDestroy.ToList())
			{
				Remove(o);
			}
			toDestroy.Clear();
			Time.time += Time.deltaTime;
			if (Application.pending != null)
			{
				object level = Application.pending;
				Application.pending = null;
				Host.Load(level);
			}
		}

		static void Resume(bool endOfFrame)
		{
			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
				{
					c.done = true;
				}
				else if ((c.waiting is WaitForEndOfFrame) == endOfFrame && Time.time >= c.until)
				{
					Step(c);
				}
			}
			coroutines.RemoveAll(c => c.done);
		}

		internal static void Step(Coroutine c)
		{
			while (c.stack.Count > 0)
			{
				IEnumerator e = c.stack.Peek();
				if (!e.MoveNext())
				{
					c.stack.Pop();
					continue;
				}
				c.waiting = e.Current;
				c.until = e.Current is WaitForSeconds s ? Time.time + s.seconds : 0f;
				if (e.Current is IEnumerator inner)
				{
					c.stack.Push(inner);
					continue;
				}
				return;
			}
			c.done = true;
		}

		static void Remove(Object o)
		{
			version++;
			if (o is GameObject go)
			{
				foreach (Transform t in Tree(go.transform))
				{
					t.gameObject.destroyed = true;
					t.gameObject.components.ForEach(c => c.destroyed = true);
					objects.Remove(t.gameObject);
				}
				go.transform.parent = null;
			}
			else if (o is Component c && !(o is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else
			{
				o.destroyed = true;
			}
		}

		// A new script's null public strings, arrays and [Serializable] classes are filled as the
		// serializer does.
		internal static void FillFields(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				if (f.GetValue(c) != null || f.IsDefined(typeof(NonSerializedAttribute), false))
				{
					continue;
				}
				Type t = f.FieldType;
				if (t == typeof(string))
				{
					f.SetValue(c, "");
				}
				else if (t.IsArray)
				{
					f.SetValue(c, System.Array.CreateInstance(t.GetElementType(), 0));
				}
				else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null)
				{
					f.SetValue(c, Activator.CreateInstance(t));
				}
			}
		}

		static IEnumerable<FieldInfo> CopiedFields(Type type)
		{
			for (Type t = type; t != typeof(Object); t = t.BaseType)
			{
				if (t == typeof(MonoBehaviour) || t == typeof(Component))
				{
					continue;
				}
				// Private and non-serialized fields are copied too, unlike Unity's Instantiate,
				// which copies only the fields it serializes.
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					yield return f;
				}
			}
		}

		// Instantiate: the whole object tree with every component's fields; references inside the
		// copied tree point to the copies.
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<Transform> tree = Tree(root.transform);
			foreach (Transform t in tree)
			{
				GameObject from = t.gameObject;
				GameObject to = new GameObject(from == root ? from.name + "(Clone)" : from.name) { tag = from.tag, layer = from.layer, isStatic = from.isStatic };
				to.SetActiveQuietly(from.activeSelf);
				map[from] = to;
				map[t] = to.transform;
				to.transform.localPosition = t.localPosition;
				to.transform.localRotation = t.localRotation;
				foreach (Component c in from.components)
				{
					if (!(c is Transform) && !c.destroyed)
					{
						Component n = (Component)Activator.CreateInstance(c.GetType());
						n.gameObject = to;
						to.components.Add(n);
						map[c] = n;
					}
				}
			}
			foreach (Transform t in tree)
			{
				if (t != root.transform)
				{
					Transform n = (Transform)map[t];
					Vector3 lp = n.localPosition;
					Quaternion lr = n.localRotation;
					n.parent = (Transform)map[t.parent];
					n.localPosition = lp;
					n.localRotation = lr;
				}
				foreach (Component c in t.gameObject.components.Where(c => !(c is Transform) && map.ContainsKey(c)))
				{
					foreach (FieldInfo f in CopiedFields(c.GetType()))
					{
						f.SetValue(map[c], Remap(f.GetValue(c), map));
					}
				}
			}
			version++;
			GameObject copy = (GameObject)map[root];
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Wake(copy);
			return map[original];
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object mapped))
			{
				return mapped;
			}
			if (value is System.Array a)
			{
				System.Array b = (System.Array)a.Clone();
				for (int i = 0; i < b.Length; i++)
				{
					b.SetValue(Remap(b.GetValue(i), map), i);
				}
				return b;
			}
			return value;
		}
	}

	// The host's side: what the example and the tests use to load scenes, run frames and give input.
	public static class Host
	{
		static List<(string name, Action build)> scenes = new List<(string, Action)>();

		internal static List<Touch> touches = new List<Touch>();

		public static Vector2? tap;

		public static float tilt;

		public static KeyCode key;

		public static bool quit;

		public static string scene = "";

		public static List<GUI.Draw> Draws
		{
			get { return GUI.draws; }
		}

		public static IEnumerable<KeyValuePair<string, object>> Prefs
		{
			get { return PlayerPrefs.values; }
		}

		public static List<T> Live<T>()
		{
			return Scene.Live<T>();
		}

		public static void AddScene(string name, Action build)
		{
			scenes.Add((name, build));
		}

		public static void Load(string name)
		{
			Load((object)name);
		}

		internal static void Load(object level)
		{
			int index = level is int i ? i : scenes.FindIndex(s => string.Equals(s.name, (string)level, StringComparison.OrdinalIgnoreCase));
			foreach (GameObject go in Scene.objects)
			{
				go.destroyed = true;
				go.components.ForEach(c => c.destroyed = true);
			}
			Scene.objects.Clear();
			Scene.version++;
			Scene.coroutines.Clear();
			Scene.toDestroy.Clear();
			Application.loadedLevel = index;
			scene = scenes[index].name;
			Scene.building = true;
			try
			{
				scenes[index].build();
			}
			finally
			{
				Scene.building = false;
			}
			foreach (GameObject go in Scene.objects.ToList())
			{
				Scene.Wake(go);
			}
		}

		public static void Prefab(GameObject go)
		{
			go.prefab = true;
			Scene.version++;
		}

		public static void Frame()
		{
			Scene.Frame();
			tap = null;
			key = KeyCode.None;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.fingerId < 0);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				touches[i] = t;
			}
		}

		public static void Frames(int count)
		{
			for (int i = 0; i < count && !quit; i++)
			{
				Frame();
			}
		}

		// A finger down at screen pixels (origin bottom left): Began, then Stationary each frame.
		public static void Touch(float x, float y)
		{
			touches.Clear();
			touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
		}

		public static void Release()
		{
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Ended;
				touches[i] = t;
			}
		}

		// One Moved frame; without a finger down, a passing one at the screen's centre.
		public static void Swipe(float dx, float dy)
		{
			if (touches.Count == 0)
			{
				touches.Add(new Touch { fingerId = -1, position = new Vector2(Screen.width / 2, Screen.height / 2) });
			}
			Touch t = touches[0];
			t.phase = TouchPhase.Moved;
			t.deltaPosition = new Vector2(dx, dy);
			t.position = t.position + t.deltaPosition;
			touches[0] = t;
		}

		public static void Key(KeyCode code)
		{
			key = code;
		}

		public static void Reset()
		{
			PlayerPrefs.values.Clear();
			Time.time = 0f;
			Time.timeScale = 1f;
			touches.Clear();
			tap = null;
			tilt = 0f;
			key = KeyCode.None;
			quit = false;
			Application.pending = null;
		}
	}
}

namespace UnityScript.Lang
{
	public class Array : IEnumerable
	{
		List<object> items = new List<object>();

		public Array()
		{
		}

		public Array(params object[] values)
		{
			items.AddRange(values);
		}

		public int length
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		public void Push(object value)
		{
			items.Add(value);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	public static class Extensions
	{
		public static int get_length(System.Array a)
		{
			return a.Length;
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string a, string b)
		{
			return a + b;
		}

		public static float UnboxSingle(object value)
		{
			return System.Convert.ToSingle(value);
		}
	}
}
