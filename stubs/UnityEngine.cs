// Stand-in for the Unity engine's object model (UnityEngine): objects, components, messages,
// Invoke, Instantiate and Destroy, and the life cycle of a scene. Unity does not run here, so
// the host program (example/) builds each level in code and steps the frames through Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		static int lastId;
		[NonSerialized] readonly int id = ++lastId;
		[NonSerialized] internal bool destroyed;
		public virtual string name { get; set; }

		public int GetInstanceID () { return id; }

		static bool Gone (Object o) { return ReferenceEquals (o, null) || o.destroyed; }

		public static implicit operator bool (Object o) { return !Gone (o); }
		public static bool operator == (Object a, Object b) { return ReferenceEquals (a, b) || Gone (a) && Gone (b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals (this, o); }
		public override int GetHashCode () { return id; }
		public override string ToString () { return name; }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object> ();
			GameObject copy = Engine.CloneTree (source, null, map);
			foreach (var pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					Engine.CopyFields (pair.Key, pair.Value, map);
				}
			}
			copy.name = source.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Activated (copy, true);
			return original is GameObject ? copy : map [original];
		}

		public static void Destroy (Object obj, float t = 0)
		{
			Engine.Later (Time.time + t, null, () => Engine.DestroyNow (obj));
		}

		public static void DontDestroyOnLoad (Object obj)
		{
			(obj as GameObject ?? ((Component)obj).gameObject).persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool persistent, prefab;
		internal readonly List<Component> components = new List<Component> ();

		public bool activeSelf { get; internal set; }
		public Transform transform { get; private set; }

		public GameObject (string name = "New Game Object")
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform ();
			Attach (transform);
			Engine.scene.Add (this);
		}

		internal void Attach (Component c)
		{
			c.gameObject = this;
			components.Add (c);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (activeSelf == value) {
				return;
			}
			bool was = activeInHierarchy;
			if (!value) {
				Engine.Activated (this, false);
			}
			activeSelf = value;
			if (value && !was) {
				Engine.Activated (this, true);
			}
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			Attach (c);
			if (activeInHierarchy && !Engine.loading) {
				Engine.Wake (c);
			}
			return c;
		}

		public T GetComponent<T> () where T : class
		{
			return components.FirstOrDefault (c => c is T && !c.destroyed) as T;
		}

		public bool CompareTag (string t) { return tag == t; }

		/// <summary>
		/// Calls the method on every MonoBehaviour of this object, enabled or not, with no parameter
		/// or with one that takes the value. An inactive object receives nothing.
		/// </summary>
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			if (activeInHierarchy) {
				foreach (var mb in components.OfType<MonoBehaviour> ().ToList ()) {
					MethodInfo m = Engine.FindMethod (mb.GetType (), methodName, value);
					if (m != null && !mb.destroyed) {
						received = true;
						Engine.Call (mb, m, value);
					}
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver) {
				// A message with no receiver throws here, stopping the command; Unity instead logs
				// an error and carries on.
				throw new InvalidOperationException ("SendMessage " + methodName + " has no receiver on " + name);
			}
		}

		public void SendMessage (string methodName, SendMessageOptions options) { SendMessage (methodName, null, options); }

		/// <summary>The first active object of that name in the scene.</summary>
		public static GameObject Find (string name)
		{
			// Only the object's own name is compared here; Unity's GameObject.Find also accepts a
			// path with slashes.
			return Engine.Objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public Animation animation { get { return GetComponent<Animation> (); } }
		public Collider collider { get { return GetComponent<Collider> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
	}

	public class Component : Object
	{
		[NonSerialized] GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public Transform transform { get { return owner.transform; } }
		public string tag { get { return owner.tag; } }
		public AudioSource audio { get { return owner.audio; } }
		public Animation animation { get { return owner.animation; } }
		public Collider collider { get { return owner.collider; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }

		public T GetComponent<T> () where T : class { return owner.GetComponent<T> (); }
		public bool CompareTag (string t) { return owner.CompareTag (t); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			owner.SendMessage (methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool _enabled = true;

		public bool enabled {
			get { return _enabled; }
			set {
				if (_enabled == value) {
					return;
				}
				_enabled = value;
				var mb = this as MonoBehaviour;
				if (mb != null && mb.awoken && gameObject.activeInHierarchy) {
					Engine.Message (mb, value ? "OnEnable" : "OnDisable");
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;

		/// <summary>Calls the method of that name on this behaviour after time seconds of scaled time.</summary>
		public void Invoke (string methodName, float time)
		{
			MethodInfo m = Engine.FindMethod (GetType (), methodName, null);
			if (m == null) {
				throw new MissingMethodException (GetType ().Name, methodName);
			}
			Engine.Later (Time.time + time, this, () => Engine.Call (this, m, null));
		}

		public static void print (object message) { Console.WriteLine (message); }
	}

	public class Transform : Component, System.Collections.IEnumerable
	{
		[NonSerialized] Transform _parent;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>Setting the parent keeps the world position and rotation.</summary>
		public Transform parent {
			get { return _parent; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				SetParent (value);
				position = p;
				rotation = r;
			}
		}

		internal void SetParent (Transform value)
		{
			if (_parent != null) {
				_parent.children.Remove (this);
			}
			_parent = value;
			if (value != null) {
				value.children.Add (this);
			}
		}

		public Vector3 position {
			// World position here combines only the parents' positions and rotations and ignores
			// their localScale, which Unity applies.
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse (_parent.rotation) * value; }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public System.Collections.IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }

		/// <summary>Finds a child by name, or a descendant by a path such as "Image/Health".</summary>
		public Transform Find (string path)
		{
			Transform t = this;
			foreach (string part in path.Split ('/')) {
				t = t.children.FirstOrDefault (c => c.gameObject.name == part);
				if (t == null) {
					return null;
				}
			}
			return t;
		}
	}

	/// <summary>
	/// The host's side of the stand-in: it loads levels through buildLevel and steps the frames.
	/// Objects built while a level loads wake once the whole level is built, as a scene load does.
	/// </summary>
	public static class Engine
	{
		public const float frameTime = 0.02f;
		/// <summary>Builds the level of that build index; Application.LoadLevel calls it.</summary>
		public static Action<int> buildLevel;
		public static bool quit;
		internal static bool loading;
		internal static int pendingLevel = -1;
		internal static readonly List<GameObject> scene = new List<GameObject> ();
		static readonly List<Timer> timers = new List<Timer> ();

		class Timer
		{
			public float time;
			public MonoBehaviour owner;
			public Action action;
		}

		public static IEnumerable<GameObject> Objects { get { return scene.Where (g => !g.destroyed); } }

		/// <summary>Keeps an object built in code out of the scene, as a prefab asset.</summary>
		public static void MakePrefab (GameObject go)
		{
			go.prefab = true;
			scene.Remove (go);
			foreach (Transform child in go.transform.children) {
				MakePrefab (child.gameObject);
			}
		}

		/// <summary>Destroys the scene (all but what survives loads) and builds that level.</summary>
		public static void LoadLevel (int level)
		{
			pendingLevel = -1;
			foreach (var go in scene.Where (g => !g.persistent && !g.destroyed).ToList ()) {
				Kill (go);
			}
			scene.RemoveAll (g => g.destroyed);
			Application.loadedLevel = level;
			loading = true;
			try {
				buildLevel (level);
			} finally {
				loading = false;
			}
			foreach (var go in scene.ToList ()) {
				if (go.activeInHierarchy) {
					foreach (var mb in go.components.OfType<MonoBehaviour> ().ToList ()) {
						Wake (mb);
					}
				}
			}
		}

		/// <summary>One frame of frameTime seconds: due Invokes and Destroys, FixedUpdate and
		/// rigidbody motion while time runs, Update, then a pending level load.</summary>
		public static void Step ()
		{
			Time.deltaTime = frameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var timer in timers.Where (t => t.time <= Time.time).ToList ()) {
				timers.Remove (timer);
				if (ReferenceEquals (timer.owner, null) || timer.owner) {
					timer.action ();
				}
			}
			if (Time.timeScale > 0) {
				Each ("FixedUpdate");
				foreach (var body in Objects.Where (g => g.activeInHierarchy).Select (g => g.rigidbody).Where (b => b && !b.isKinematic).ToList ()) {
					// Bodies only move by their velocity; there is no gravity, drag or collision,
					// unlike Unity's physics.
					body.transform.position += body.velocity * Time.deltaTime;
				}
			}
			Each ("Update");
			if (pendingLevel >= 0) {
				LoadLevel (pendingLevel);
			}
		}

		static void Each (string message)
		{
			var live = Objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (var mb in live.Where (b => b.enabled && b.awoken && !b.started)) {
				mb.started = true;
				Message (mb, "Start");
			}
			foreach (var mb in live.Where (b => b.enabled && b.started && b && b.gameObject.activeInHierarchy)) {
				Message (mb, message);
			}
		}

		internal static void Later (float time, MonoBehaviour owner, Action action)
		{
			timers.Add (new Timer { time = time, owner = owner, action = action });
		}

		internal static void Wake (Component c)
		{
			var mb = c as MonoBehaviour;
			if (mb == null || mb.awoken) {
				return;
			}
			mb.awoken = true;
			Message (mb, "Awake");
			if (mb.enabled && mb.gameObject.activeInHierarchy) {
				Message (mb, "OnEnable");
			}
		}

		/// <summary>Wakes or enables, or disables, the behaviours of an object and its children
		/// as it turns active or inactive in the hierarchy.</summary>
		internal static void Activated (GameObject go, bool active)
		{
			if (loading || !go.activeInHierarchy) {
				return;
			}
			foreach (var mb in go.components.OfType<MonoBehaviour> ().ToList ()) {
				if (active && !mb.awoken) {
					Wake (mb);
				} else if (mb.awoken && mb.enabled) {
					Message (mb, active ? "OnEnable" : "OnDisable");
				}
			}
			foreach (Transform child in go.transform.children.ToList ()) {
				Activated (child.gameObject, active);
			}
		}

		internal static void DestroyNow (Object obj)
		{
			var go = obj as GameObject;
			if (!obj) {
				return;
			} else if (ReferenceEquals (go, null)) {
				var c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			if (go.transform.parent != null) {
				go.transform.SetParent (null);
			}
			Kill (go);
			scene.Remove (go);
		}

		static void Kill (GameObject go)
		{
			go.destroyed = true;
			foreach (var c in go.components) {
				c.destroyed = true;
			}
			foreach (Transform child in go.transform.children) {
				Kill (child.gameObject);
			}
		}

		internal static void Message (MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod (mb.GetType (), name, null);
			if (m != null) {
				Call (mb, m, null);
			}
		}

		internal static MethodInfo FindMethod (Type type, string name, object value)
		{
			for (; type != null && type != typeof (MonoBehaviour); type = type.BaseType) {
				foreach (MethodInfo m in type.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					ParameterInfo[] ps = m.GetParameters ();
					if (m.Name == name && (ps.Length == 0 || ps.Length == 1 && (value == null ? !ps [0].ParameterType.IsValueType : ps [0].ParameterType.IsInstanceOfType (value)))) {
						return m;
					}
				}
			}
			return null;
		}

		/// <summary>Calls a script's method; its exception is thrown on, not swallowed.</summary>
		internal static void Call (MonoBehaviour mb, MethodInfo m, object value)
		{
			try {
				m.Invoke (mb, m.GetParameters ().Length == 0 ? null : new [] { value });
			} catch (TargetInvocationException e) {
				// The script's exception propagates and aborts the rest of the frame; Unity logs a
				// script exception and keeps calling the other scripts.
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject (source.name) { tag = source.tag };
			copy.activeSelf = source.activeSelf;
			map [source] = copy;
			map [source.transform] = copy.transform;
			copy.transform.SetParent (parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where (c => !(c is Transform))) {
				var nc = (Component)Activator.CreateInstance (c.GetType ());
				copy.Attach (nc);
				map [c] = nc;
			}
			foreach (Transform child in source.transform.children) {
				CloneTree (child.gameObject, copy.transform, map);
			}
			return copy;
		}

		/// <summary>Copies the fields that Unity serializes (a script's public ones, all of the
		/// engine's own parts), pointing references inside the copied hierarchy at the copies.</summary>
		internal static void CopyFields (Object from, Object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType (); t != typeof (Component); t = t.BaseType) {
				bool engine = t.Assembly == typeof (Engine).Assembly;
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					// Private script fields marked SerializeField are skipped here, though Unity
					// copies them on Instantiate.
					if (f.IsDefined (typeof (NonSerializedAttribute), false) || !engine && !f.IsPublic) {
						continue;
					}
					object v = f.GetValue (from);
					var array = v as Object[];
					if (array != null) {
						var copy = (Object[])array.Clone ();
						for (int i = 0; i < copy.Length; i++) {
							copy [i] = Remap (copy [i], map);
						}
						v = copy;
					}
					f.SetValue (to, v is Object ? Remap ((Object)v, map) : v);
				}
			}
		}

		static Object Remap (Object o, Dictionary<Object, Object> map)
		{
			Object copy;
			return !ReferenceEquals (o, null) && map.TryGetValue (o, out copy) ? copy : o;
		}
	}
}
