// Stand-in for the Unity 4 engine (UnityEngine): the members these scripts call, and what the host
// needs to do Unity's part (AddComponent, a parent, a tag, stepping a frame, building a level).
// Plain: a position or angle adds up through the parents, with no rotation or scale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public static void Destroy (Object obj) {
			// Destroying a component does nothing in this stub, unlike Unity, which removes it; a
			// GameObject is removed, with its children, only at the end of Frame.
			Engine.destroyed.Add (obj);
		}
	}

	public class GameObject : Object {
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			Engine.objects.Add (this);
			transform = AddComponent<Transform> ();
		}

		public bool activeSelf { get; private set; }
		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }

		public void SetActive (bool value) {
			activeSelf = value;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component c in components)
				if (c is T)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public void SendMessage (string methodName, object value) {
			bool received = false;
			foreach (Component c in components.ToArray ())
				received |= Engine.Call (c, methodName, value);
			if (!received)
				Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>
		/// Only a plain name is matched here, unlike Unity, where a name with slashes is taken as a
		/// path through the hierarchy.
		/// </summary>
		public static GameObject Find (string name) {
			foreach (GameObject go in Engine.objects)
				if (go.name == name && go.activeInHierarchy)
					return go;
			return null;
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindGameObjectWithTag (string tag) {
			foreach (GameObject go in Engine.objects)
				if (go.tag == tag && go.activeInHierarchy)
					return go;
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public AudioSource audio { get { return gameObject.audio; } }

		public T GetComponent<T> () where T : Component {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine) {
			Engine.Resume (new Engine.Timer { owner = this, routine = routine });
		}

		public void Invoke (string methodName, float time) {
			Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, left = time, rate = -1 });
		}

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Engine.timers.Add (new Engine.Timer { owner = this, method = methodName, left = time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Engine.timers.RemoveAll (t => t.owner == this && t.method == methodName);
		}

		public static void print (object message) {
			Debug.Log (message);
		}
	}

	public class Transform : Component {
		public Vector3 localPosition;
		Vector3 angles;
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
		public Vector3 localEulerAngles {
			get { return angles; }
			set { angles = new Vector3 (Mathf.Wrap (value.x), Mathf.Wrap (value.y), Mathf.Wrap (value.z)); }
		}
		public Vector3 eulerAngles {
			get { return parent == null ? angles : parent.eulerAngles + angles; }
			set { localEulerAngles = parent == null ? value : value - parent.eulerAngles; }
		}
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) {
			return children [index];
		}

		public Transform FindChild (string name) {
			foreach (Transform child in children)
				if (child.gameObject.name == name)
					return child;
			return null;
		}

		public void Rotate (float x, float y, float z) {
			localEulerAngles = angles + new Vector3 (x, y, z);
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float flat = (float)Math.Sqrt (d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3 (-(float)Math.Atan2 (d.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public static Vector3 zero = new Vector3 (0, 0, 0);

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static float Distance (Vector3 a, Vector3 b) {
			return (a - b).magnitude;
		}

		internal static Vector3 Cross (Vector3 a, Vector3 b) {
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
	}

	public struct Quaternion {
		float x, y, z, w;

		// Unity's order: about z, then x, then y.
		public static Quaternion Euler (float x, float y, float z) {
			return Mul (Mul (Axis (0, 1, 0, y), Axis (1, 0, 0, x)), Axis (0, 0, 1, z));
		}

		static Quaternion Axis (float ax, float ay, float az, float degrees) {
			double half = degrees * Mathf.Deg2Rad / 2;
			float s = (float)Math.Sin (half);
			return new Quaternion { x = ax * s, y = ay * s, z = az * s, w = (float)Math.Cos (half) };
		}

		static Quaternion Mul (Quaternion a, Quaternion b) {
			return new Quaternion {
				w = a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z,
				x = a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				y = a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				z = a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w
			};
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Vector3.Cross (u, v) * 2;
			return v + t * q.w + Vector3.Cross (u, t);
		}
	}

	public struct Color {
		public float r, g, b, a;
		public static Color yellow = new Color (1, 0.92f, 0.016f, 1);
		public static Color red = new Color (1, 0, 0, 1);

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		internal const float Deg2Rad = (float)Math.PI / 180;
		public const float Rad2Deg = 180 / (float)Math.PI;

		internal static float Wrap (float degrees) {
			degrees %= 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}

		static float DeltaAngle (float current, float target) {
			float delta = Wrap (target - current);
			return delta > 180 ? delta - 360 : delta;
		}

		public static float Round (float f) {
			return (float)Math.Round (f);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			if (Math.Abs (target - current) <= maxDelta)
				return target;
			return current + Math.Sign (target - current) * maxDelta;
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static float LerpAngle (float a, float b, float t) {
			return a + DeltaAngle (a, b) * Math.Clamp (t, 0, 1);
		}

		// A critically damped spring that reaches target in about smoothTime seconds.
		public static float SmoothDampAngle (float current, float target, ref float currentVelocity, float smoothTime) {
			target = current + DeltaAngle (current, target);
			float omega = 2 / Math.Max (0.0001f, smoothTime);
			float x = omega * Time.deltaTime;
			float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
			float change = current - target;
			float temp = (currentVelocity + omega * change) * Time.deltaTime;
			currentVelocity = (currentVelocity - omega * temp) * decay;
			float output = target + (change + temp) * decay;
			if ((target - current > 0) == (output > target)) {
				currentVelocity = 0;
				return target;
			}
			return output;
		}
	}

	public static class Time {
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// This is just deltaTime, unlike Unity, which smooths it over recent frames.
		/// </summary>
		public static float smoothDeltaTime { get { return deltaTime; } }
		public static float timeScale = 1;
	}

	public static class Random {
		static System.Random random = new System.Random ();

		public static int Range (int min, int max) {
			return random.Next (min, max);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	// Saved in memory for the run.
	public class PlayerPrefs {
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T none) {
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T)value : none;
		}

		public static float GetFloat (string key) { return Get (key, 0f); }
		public static int GetInt (string key) { return Get (key, 0); }
		public static string GetString (string key) { return Get (key, ""); }
		public static void SetFloat (string key, float value) { prefs [key] = value; }
		public static void SetInt (string key, int value) { prefs [key] = value; }
		public static void SetString (string key, string value) { prefs [key] = value; }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static NetworkReachability internetReachability;
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get; internal set; }

		public static void LoadLevel (string name) {
			Engine.pendingLevel = name;
		}

		public static void LoadLevel (int index) {
			LoadLevel (Engine.levels [index]);
		}
	}

	public class Camera : Behaviour {
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects) {
					Camera camera = go.GetComponent<Camera> ();
					if (go.tag == "MainCamera" && go.activeInHierarchy && camera != null && camera.enabled)
						return camera;
				}
				return null;
			}
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
	}

	public class BoxCollider : Behaviour {
		public Vector3 size = new Vector3 (1, 1, 1);
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
		public float pitch = 1;
		public bool mute;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// Play marks the source playing even with no clip, and it stays so until Stop, unlike
		/// Unity, where isPlaying is false without a clip and turns false when the clip ends.
		/// </summary>
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
	}

	public class Animator : Behaviour {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey (name) && bools [name]; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	// The host's side: the scene's objects, and one frame as Unity runs it.
	public static class Engine {
		public static string[] levels;
		public static Action<string> BuildLevel;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyed = new List<Object> ();
		internal static List<Timer> timers = new List<Timer> ();
		internal static string pendingLevel;

		internal class Timer {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float left, rate;
		}

		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			bool woke = true;
			while (woke) {
				woke = false;
				foreach (MonoBehaviour b in Behaviours ())
					if (!b.awoken && b.gameObject.activeInHierarchy) {
						b.awoken = woke = true;
						Call (b, "Awake", null);
					}
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Call (b, "Start", null);
				}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Call (b, "Update", null);
			foreach (Timer t in timers.ToArray ()) {
				if (!timers.Contains (t))
					continue;
				t.left -= Time.deltaTime;
				if (t.left > 0)
					continue;
				if (t.routine != null) {
					timers.Remove (t);
					Resume (t);
				} else {
					if (t.rate < 0)
						timers.Remove (t);
					t.left = t.rate;
					Call (t.owner, t.method, null);
				}
			}
			foreach (GameObject go in objects)
				if (go.rigidbody != null && go.activeInHierarchy)
					go.transform.position = go.transform.position + go.rigidbody.velocity * Time.deltaTime;
			foreach (Object o in destroyed)
				if (o is GameObject)
					Remove ((GameObject)o);
			destroyed.Clear ();
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				objects.Clear ();
				timers.Clear ();
				Application.loadedLevelName = level;
				Application.loadedLevel = Array.IndexOf (levels, level);
				BuildLevel (level);
			}
		}

		static List<MonoBehaviour> Behaviours () {
			List<MonoBehaviour> all = new List<MonoBehaviour> ();
			foreach (GameObject go in objects.ToArray ())
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour)
						all.Add ((MonoBehaviour)c);
			return all;
		}

		static void Remove (GameObject go) {
			while (go.transform.childCount > 0)
				Remove (go.transform.GetChild (0).gameObject);
			go.transform.parent = null;
			objects.Remove (go);
			timers.RemoveAll (t => t.owner.gameObject == go);
		}

		internal static void Resume (Timer t) {
			try {
				if (!t.routine.MoveNext ())
					return;
			} catch (Exception e) {
				Console.Error.WriteLine (e);
				return;
			}
			WaitForSeconds wait = t.routine.Current as WaitForSeconds;
			// Any yield other than WaitForSeconds, null included, resumes at the next pass over
			// timers, so a coroutine started in Update can resume in that same frame, unlike
			// Unity, which waits for the next frame.
			t.left = wait == null ? 0 : wait.seconds;
			timers.Add (t);
		}

		// Calls a script's method by name, as Unity sends a message; false when it has none.
		internal static bool Call (Component c, string name, object value) {
			MethodInfo m = c.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke (c, m.GetParameters ().Length == 1 ? new object[] { value } : null);
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (e.InnerException);
			}
			return true;
		}
	}
}
