// Stand-in for the Unity engine, which can't be had here and is not rebuilt: the members that the
// scripts, the scene and the host call, and a frame (Engine.Tick) with a physics step of circles
// and an animator step, so that messages, collisions, triggers, state exits and clip events happen.
#pragma warning disable CS0660, CS0661
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool destroyed;

		internal virtual bool IsDestroyed { get { return destroyed; } }

		static bool Dead (Object o) { return o is null || o.IsDestroyed; }

		// As in Unity, a destroyed object equals null and is false as a bool.
		public static bool operator == (Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !Dead(o); }

		public static T Instantiate<T> (T original) where T : Object {
			// Only a GameObject can be copied: a Component argument fails the cast, whereas Unity
			// copies that component's object and returns the copied component.
			return (T)(Object)((GameObject)(Object)original).Copy(null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			T copy = Instantiate(original);
			Transform t = ((GameObject)(Object)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// The object is removed at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			// Anything but a GameObject is ignored, whereas Unity removes a component passed in.
			if (obj is GameObject go) Engine.destroying.Add(go);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool IsDestroyed { get { return gameObject.IsDestroyed; } }

		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }

		internal virtual Component Clone () { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		public static void print (object message) { Debug.Log(message); }
	}

	public class GameObject : Object
	{
		public readonly Transform transform;
		public bool activeSelf = true;
		public int layer;
		internal readonly List<Component> components = new List<Component>();

		/// <summary>
		/// The new object is in the scene at once, as a root.
		/// </summary>
		public GameObject (string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
			Engine.roots.Add(transform);
		}

		public bool activeInHierarchy {
			get { return activeSelf && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value) { activeSelf = value; }

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T t) return t;
			return default(T);
		}

		public Component AddComponent (Type type) {
			// No Awake or OnEnable is sent, unlike Unity; the component's first message is Start
			// from a later Tick.
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		/// <summary>
		/// "/A/B" follows names from the roots, "Name" finds that name anywhere; active objects only.
		/// </summary>
		public static GameObject Find (string name) {
			// A name holding '/' without a leading one is compared whole here, while Unity walks
			// it as a path.
			if (!name.StartsWith("/")) return Engine.Active(Engine.roots).FirstOrDefault(go => go.name == name);
			GameObject found = null;
			IEnumerable<Transform> level = Engine.roots;
			foreach (string part in name.Substring(1).Split('/')) {
				found = level.Select(t => t.gameObject).FirstOrDefault(go => go.activeSelf && go.name == part);
				if (found is null) return null;
				level = found.transform.children;
			}
			return found;
		}

		internal GameObject Copy (Transform parent) {
			GameObject copy = new GameObject(parent is null ? name + "(Clone)" : name) { activeSelf = activeSelf, layer = layer };
			foreach (Component c in components) {
				Component clone = c.Clone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			if (!(parent is null)) copy.transform.SetParent(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localRotation = transform.localRotation;
			foreach (Transform child in transform.children) child.gameObject.Copy(copy.transform);
			return copy;
		}

		internal void MarkDestroyed () {
			destroyed = true;
			foreach (Transform child in transform.children) child.gameObject.MarkDestroyed();
		}
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parent;
		internal readonly List<Transform> children = new List<Transform>();
		internal Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;

		public Vector3 position {
			get { return parent is null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent is null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		/// <summary>
		/// Keeps the world position and rotation.
		/// </summary>
		public void SetParent (Transform newParent) {
			Vector3 p = position;
			Quaternion r = rotation;
			(parent is null ? Engine.roots : parent.children).Remove(this);
			parent = newParent;
			newParent.children.Add(this);
			position = p;
			rotation = r;
		}

		/// <summary>
		/// A child by name, active or not.
		/// </summary>
		public Transform Find (string childName) { return children.Find(c => c.name == childName); }

		public IEnumerator GetEnumerator () { return new List<Transform>(children).GetEnumerator(); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public Vector2 normalized {
			get { float m = MathF.Sqrt(x * x + y * y); return m > 0 ? this * (1 / m) : this; }
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3(v.x, v.y, 0); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// <summary>
		/// Angle in degrees about a unit axis.
		/// </summary>
		public static Quaternion AngleAxis (float angle, Vector3 axis) {
			float half = angle * MathF.PI / 360;
			Vector3 v = axis * MathF.Sin(half);
			return new Quaternion(v.x, v.y, v.z, MathF.Cos(half));
		}

		/// <summary>
		/// Turns about z, then x, then y, as Unity does.
		/// </summary>
		public static Quaternion Euler (Vector3 euler) {
			return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, Vector3.forward);
		}

		public static Quaternion Inverse (Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

		/// <summary>
		/// t is clamped to 0..1, and the result is a unit rotation even from an all-zero one.
		/// </summary>
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) {
			t = Math.Clamp(t, 0f, 1f);
			float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0 ? -1 : 1;
			// A normalized linear blend, not Unity's spherical one: the ends match but the angle
			// does not grow evenly with t; s flips b to take the shorter way.
			Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t, a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
			float m = MathF.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return m > 0 ? new Quaternion(q.x / m, q.y / m, q.z / m, q.w / m) : identity;
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Atan2 (float y, float x) { return MathF.Atan2(y, x); }
	}

	public static class Random
	{
		/// <summary>
		/// Fixed seed 1, reset by Engine.Clear, so runs repeat exactly; Unity seeds its generator
		/// differently each run.
		/// </summary>
		internal static System.Random generator = new System.Random(1);

		public static float value { get { return (float)generator.NextDouble(); } }

		public static float Range (float min, float max) { return min + (max - min) * value; }
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	/// <summary>
	/// Fire1 and the pointer, as the host sets them.
	/// </summary>
	public static class Input
	{
		public static bool fire1;
		public static Vector3 mousePosition;

		/// <summary>
		/// Any other button name gives false, where Unity throws an ArgumentException for a button
		/// that is not set up.
		/// </summary>
		public static bool GetButton (string buttonName) { return buttonName == "Fire1" && fire1; }
	}

	public enum ScreenOrientation { LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static void OpenURL (string url) { Console.WriteLine("open URL " + url); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine(message); }
		public static void LogError (object message) { Console.WriteLine("error: " + message); }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

		public static Object Load (string path) {
			Object prefab;
			prefabs.TryGetValue(path, out prefab);
			return prefab;
		}
	}

	/// <summary>
	/// Maps the screen to the world one to one.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main {
			// The first active camera in scene order; the MainCamera tag that Unity looks for is
			// not checked.
			get { return Engine.Active(Engine.roots).Select(go => go.GetComponent<Camera>()).FirstOrDefault(c => !(c is null)); }
		}

		public Vector3 ScreenToWorldPoint (Vector3 position) { return position; }
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public bool isKinematic;
		internal Vector2 force;

		public void AddForce (Vector2 f) { force = force + f; }
	}

	/// <summary>
	/// A circle about its object's position.
	/// </summary>
	public class Collider2D : Component
	{
		public float radius;
		public bool isTrigger;

		public bool IsTouching (Collider2D other) {
			Vector3 d = transform.position - other.transform.position;
			float r = radius + other.radius;
			return d.x * d.x + d.y * d.y < r * r;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	public struct AnimatorStateInfo
	{
	}

	public abstract class StateMachineBehaviour
	{
		public virtual void OnStateExit (Animator animator, AnimatorStateInfo stateInfo, int layerIndex) {
		}
	}

	/// <summary>
	/// Bool parameters and a current state. The states' transitions, behaviours and clip events are
	/// what a controller asset would hold; the scene sets them and copies share them.
	/// </summary>
	public class Animator : Component
	{
		public string state;
		public List<(string from, string to, string parameter, bool value)> transitions = new List<(string, string, string, bool)>();
		public Dictionary<string, StateMachineBehaviour> behaviours = new Dictionary<string, StateMachineBehaviour>();
		public Dictionary<string, string> clipEvents = new Dictionary<string, string>();
		private Dictionary<string, bool> parameters = new Dictionary<string, bool>();

		public void SetBool (string parameter, bool value) { parameters[parameter] = value; }

		public bool GetBool (string parameter) {
			bool value;
			parameters.TryGetValue(parameter, out value);
			return value;
		}

		public void Play (string stateName) { Enter(stateName); }

		public void CrossFade (string stateName, float transitionDuration) { Enter(stateName); }

		internal void Step () {
			// A matching transition fires in the same frame, with none of Unity's exit time or
			// blending; only the first match in list order is taken.
			foreach (var t in transitions) {
				if (t.from == state && GetBool(t.parameter) == t.value) {
					Enter(t.to);
					return;
				}
			}
		}

		void Enter (string next) {
			if (next == state) return;
			StateMachineBehaviour behaviour;
			if (state != null && behaviours.TryGetValue(state, out behaviour)) behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
			state = next;
			string clipEvent;
			// The clip's event is sent on entering the state, not when playback reaches the
			// event's time as in Unity.
			if (clipEvents.TryGetValue(next, out clipEvent)) Engine.Send(gameObject, clipEvent);
		}

		internal override Component Clone () {
			Animator copy = (Animator)base.Clone();
			copy.parameters = new Dictionary<string, bool>(parameters);
			return copy;
		}
	}

	public class AudioSource : Component
	{
		public float pitch = 1;

		public void Play () { Console.WriteLine("sound " + gameObject.name + " pitch " + pitch.ToString("0.00", CultureInfo.InvariantCulture)); }
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class ParticleSystemRenderer : Component
	{
		public int sortingOrder;
	}

	/// <summary>
	/// The engine's part that the host drives: the scene's roots and one frame at a time.
	/// </summary>
	public static class Engine
	{
		public static readonly List<Transform> roots = new List<Transform>();
		internal static readonly List<GameObject> destroying = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> triggers = new HashSet<(Collider2D, Collider2D)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Destroys the scene's objects and starts time, input and Random afresh.
		/// </summary>
		internal static void Clear () {
			foreach (Transform root in roots) root.gameObject.MarkDestroyed();
			roots.Clear();
			destroying.Clear();
			triggers.Clear();
			contacts.Clear();
			Resources.prefabs.Clear();
			Time.timeScale = 1;
			Input.fire1 = false;
			Input.mousePosition = new Vector3();
			Random.generator = new System.Random(1);
		}

		public static void Tick (float dt) {
			Time.deltaTime = dt * Time.timeScale;
			foreach (MonoBehaviour b in All<MonoBehaviour>()) {
				if (!b.started && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call(b, "Start");
				}
			}
			// Physics runs once per Tick with this frame's deltaTime rather than on Unity's fixed
			// step, and FixedUpdate and LateUpdate are never called.
			Physics();
			foreach (MonoBehaviour b in All<MonoBehaviour>())
				if (b.started && b.gameObject.activeInHierarchy) Call(b, "Update");
			foreach (Animator a in All<Animator>())
				if (a.gameObject.activeInHierarchy) a.Step();
			foreach (GameObject go in destroying) {
				go.MarkDestroyed();
				Transform parent = go.transform.parent;
				(parent is null ? roots : parent.children).Remove(go.transform);
			}
			destroying.Clear();
		}

		static void Physics () {
			foreach (Rigidbody2D body in All<Rigidbody2D>()) {
				if (body.isKinematic) continue;
				// Force acts as the acceleration of a unit mass with no gravity, and
				// angularVelocity is never applied, unlike a default Unity body.
				body.velocity = body.velocity + body.force * Time.deltaTime;
				body.force = new Vector2();
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			List<Collider2D> colliders = All<Collider2D>();
			var nowTriggers = new HashSet<(Collider2D, Collider2D)>();
			var nowContacts = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders[i], b = colliders[j];
					if (a.GetComponent<Rigidbody2D>() is null && b.GetComponent<Rigidbody2D>() is null || !a.IsTouching(b)) continue;
					if (a.isTrigger || b.isTrigger) {
						nowTriggers.Add((a, b));
						// Triggers get OnTriggerStay2D on every touching frame, the first
						// included; Unity would send OnTriggerEnter2D there.
						Send(a.gameObject, "OnTriggerStay2D", b);
						Send(b.gameObject, "OnTriggerStay2D", a);
					} else if (nowContacts.Add((a, b)) && !contacts.Contains((a, b))) {
						Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
						Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
					}
				}
			}
			foreach (var (a, b) in triggers) {
				if (!nowTriggers.Contains((a, b)) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy) {
					Send(a.gameObject, "OnTriggerExit2D", b);
					Send(b.gameObject, "OnTriggerExit2D", a);
				}
			}
			triggers = nowTriggers;
			contacts = nowContacts;
		}

		/// <summary>
		/// The active objects, each before its children, in the scene's order.
		/// </summary>
		internal static IEnumerable<GameObject> Active (IEnumerable<Transform> level) {
			foreach (Transform t in level.ToList()) {
				if (!t.gameObject.activeSelf) continue;
				yield return t.gameObject;
				foreach (GameObject child in Active(t.children)) yield return child;
			}
		}

		static List<T> All<T> () { return Active(roots).SelectMany(go => go.components.OfType<T>()).ToList(); }

		/// <summary>
		/// Sends a message, found by name, to each behaviour of the object that has it; an
		/// exception is written out and the frame goes on, as in Unity.
		/// </summary>
		internal static void Send (GameObject go, string message, params object[] args) {
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Call(b, message, args);
		}

		static void Call (MonoBehaviour b, string message, params object[] args) {
			MethodInfo method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A method whose parameter count differs is skipped, so an OnCollisionEnter2D declared
			// with no parameter is never called, while Unity allows it.
			if (method == null || method.GetParameters().Length != args.Length) return;
			try {
				method.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Debug.LogError(e.InnerException);
			}
		}
	}
}
