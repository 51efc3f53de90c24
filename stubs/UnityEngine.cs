// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems and
// UnityEngine.Advertisements): not the engine, only the members the game's scripts call, with real
// math and a plain frame loop, scenes, input and GUI clicks that a console host drives. Frame.Step is
// the one call that Unity has not: the host plays one frame with it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		internal float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		internal static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
	}

	/// <summary>Unit quaternion with Unity's conventions: Euler angles apply z, then x, then y.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}

		internal static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		internal static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			axis = axis * (1 / axis.magnitude);
			double half = angle * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(half));
		}

		public static Quaternion Euler(float x, float y, float z) =>
			AngleAxis(y, new Vector3(0, 1, 0)) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);

		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);

		/// <summary>Each angle in [0, 360); at x = ±90 the turn about z is folded into y.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				double m12 = 2 * (y * z - w * x);
				double ex = Math.Asin(Math.Max(-1, Math.Min(1, -m12))), ey, ez = 0;
				if (Math.Abs(m12) < 0.99999)
				{
					ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				else
					ey = Math.Atan2(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(double radians)
		{
			float a = (float)(radians * 180 / Math.PI % 360);
			if (a < 0) a += 360;
			return a >= 360 ? 0 : a;
		}

		/// <summary>The turn that points z along forward with no roll.</summary>
		public static Quaternion LookRotation(Vector3 forward) => Euler(
			(float)(-Math.Asin(forward.y / forward.magnitude) * 180 / Math.PI),
			(float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			t = Math.Max(0, Math.Min(1, t));
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w, wa = 1 - t, wb = t;
			if (dot < 0)
			{
				dot = -dot;
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			}
			if (dot < 0.9995)
			{
				double angle = Math.Acos(dot), s = Math.Sin(angle);
				wa = Math.Sin((1 - t) * angle) / s;
				wb = Math.Sin(t * angle) / s;
			}
			double qx = wa * a.x + wb * b.x, qy = wa * a.y + wb * b.y, qz = wa * a.z + wb * b.z, qw = wa * a.w + wb * b.w;
			double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
			return new Quaternion((float)(qx / n), (float)(qy / n), (float)(qz / n), (float)(qw / n));
		}

		public override string ToString() => $"({x:F1}, {y:F1}, {z:F1}, {w:F1})";
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public class HideInInspector : Attribute { }

	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		/// <summary>False for null and for a destroyed object, as in Unity.</summary>
		public static implicit operator bool(Object o) => o != null && !o.destroyed;
		public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		/// <summary>
		/// Any string is accepted here; Unity throws when the tag is not defined in the project.
		/// </summary>
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject(string name = "New Game Object")
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			all.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes here; Unity also calls OnEnable or OnDisable on the scripts whose
		/// activity in the hierarchy changes.
		/// </summary>
		public void SetActive(bool value) => activeSelf = value;
		/// <summary>Unity's old property: reads the object's state in the hierarchy, sets its own.</summary>
		public bool active { get => activeInHierarchy; set => SetActive(value); }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		/// <summary>Calls the named method, whatever its access, on every script of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// A method that no script has is passed over silently, where Unity by default logs an
			// error for a message with no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				b.Call(methodName, value);
		}

		internal bool Kept => transform.parent == null ? kept : transform.parent.gameObject.Kept;

		internal void Destroy()
		{
			// Scripts get OnDisable but no OnDestroy here, unlike Unity, which also calls
			// OnDestroy on objects destroyed by a load.
			foreach (Component c in components)
			{
				if (c is MonoBehaviour b && b.awoken && b.enabled) b.Call("OnDisable");
				c.destroyed = true;
			}
			destroyed = true;
			all.Remove(this);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool active { get => gameObject.active; set => gameObject.active = value; }
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
	}

	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>Setting it keeps the world position and rotation.</summary>
		public Transform parent
		{
			get => parentTransform;
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		/// <summary>This object's components of the type first, then its children's, depth first.</summary>
		public Component[] GetComponentsInChildren(Type type) =>
			gameObject.components.Where(type.IsInstanceOfType).Concat(children.SelectMany(c => c.GetComponentsInChildren(type))).ToArray();

		public void Translate(Vector3 translation) => position += rotation * translation;
		public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here: turning it on or off calls no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		internal void Call(string methodName, object value = null)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value }); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		/// <summary>Calls the named method after the given seconds of scaled time.</summary>
		public void Invoke(string methodName, float time) => Frame.invokes.Add((this, methodName, Time.time + time));

		/// <summary>Runs the routine to its first yield now and on from there in later frames.</summary>
		public void StartCoroutine(IEnumerator routine) => Frame.Resume(new Frame.Routine { owner = this, steps = routine });

		public static void print(object message) => Debug.Log(message);
	}

	public class Collider : Component { }
	public class Collision { }

	/// <summary>Keeps mass and velocity; the frame loop moves its object by the velocity.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		/// <summary>
		/// AddForce changes it at once, where Unity applies forces in its next physics step.
		/// </summary>
		public Vector3 velocity;
		/// <summary>The force acts for one physics step of 0.02 s.</summary>
		public void AddForce(Vector3 force) => velocity += force * (0.02f / mass);
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only sets the flag; no clip is needed and nothing is heard.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture2D
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyle { }

	public class GUISkin
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
	}

	public static class GUI
	{
		internal static Vector2? click;
		/// <summary>The host's click, in GUI coordinates (y down), for the next frame's buttons.</summary>
		public static void Click(Vector2 point) => click = point;
		public static void DrawTexture(Rect position, Texture2D image) { }
		/// <summary>
		/// No mouse here: this is true for each button whose rect holds the host's click of this
		/// frame, with the style ignored, where Unity answers a real click on the button.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) => click.HasValue && position.Contains(click.Value);
	}

	public static class Gizmos
	{
		public static Color color;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float timeScale = 1;
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		internal static float time;
	}

	public enum KeyCode { Escape }

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
	}

	/// <summary>Set by the host: a pressed key lasts one frame.</summary>
	public static class Input
	{
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		public static void Press(KeyCode key) => pressed.Add(key);
		public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
		public static int touchCount;
		/// <summary>
		/// These stay 0 unless the host sets them; no device is read, unlike Unity.
		/// </summary>
		public static Vector3 mousePosition;
		public static readonly Gyroscope gyro = new Gyroscope();
	}

	public enum ScreenOrientation { Unknown, LandscapeLeft, LandscapeRight }

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values here, not read from the device as in Unity.
		/// </summary>
		public static int width = 1280, height = 720, sleepTimeout;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum AndroidActivityIndicatorStyle { Large }

	public static class Handheld
	{
		public static void SetActivityIndicatorStyle(AndroidActivityIndicatorStyle style) => Debug.Log("Handheld: activity indicator " + style);
		public static void StartActivityIndicator() => Debug.Log("Handheld: activity indicator started");
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static void SetInt(string key, int value) => values[key] = value;
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static void SetString(string key, string value) => values[key] = value;
		public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static void DeleteAll() => values.Clear();
		/// <summary>
		/// Does nothing: prefs live in memory for this run only, where Unity writes them to
		/// storage.
		/// </summary>
		public static void Save() { }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>An asynchronous load: 0.9 once the scene is read, 1 and done once it is in.</summary>
	public class AsyncOperation
	{
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		/// <summary>The build list, set by the host; index 0 loads first.</summary>
		public static string[] levels = new string[0];
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName => loadedLevel < levels.Length ? levels[loadedLevel] : "";
		static int pending = -1;
		static AsyncOperation pendingAsync;

		/// <summary>The load is carried out at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			pending = index;
			pendingAsync = null;
		}

		/// <summary>Scene names match whatever their case.</summary>
		public static void LoadLevel(string name)
		{
			int index = Array.FindIndex(levels, l => string.Equals(l, name, StringComparison.OrdinalIgnoreCase));
			if (index < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else LoadLevel(index);
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			LoadLevel(name);
			return pendingAsync = new AsyncOperation();
		}

		/// <summary>
		/// Only logs; Unity would close the player.
		/// </summary>
		public static void Quit() => Debug.Log("Application.Quit");
		public static void OpenURL(string url) => Debug.Log("Application.OpenURL " + url);

		/// <summary>Destroys every object that DontDestroyOnLoad did not keep and switches the level.</summary>
		internal static void EndFrame()
		{
			if (pending < 0) return;
			if (pendingAsync != null && pendingAsync.progress < 0.9f)
			{
				pendingAsync.progress = 0.9f;
				return;
			}
			foreach (GameObject go in GameObject.all.Where(g => !g.Kept).ToList())
				go.Destroy();
			loadedLevel = pending;
			pending = -1;
			if (pendingAsync != null)
			{
				pendingAsync.progress = 1;
				pendingAsync.isDone = true;
			}
			pendingAsync = null;
		}
	}

	/// <summary>The host's frame loop; not in Unity.</summary>
	public static class Frame
	{
		internal class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal float until;

			internal bool Ready => steps.Current is WaitForSeconds ? Time.time >= until
				: !(steps.Current is AsyncOperation a) || a.isDone;
		}

		internal static readonly List<(MonoBehaviour owner, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<Routine> routines = new List<Routine>();

		internal static void Resume(Routine r)
		{
			routines.Remove(r);
			if (!r.steps.MoveNext()) return;
			if (r.steps.Current is WaitForSeconds w) r.until = Time.time + w.seconds;
			routines.Add(r);
		}

		/// <summary>The components of the type on active objects, as they are now.</summary>
		static List<T> Active<T>() => GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

		static bool Running(MonoBehaviour b) => b && b.enabled && b.started && b.gameObject.activeInHierarchy;

		/// <summary>Plays one frame of the given seconds: Awake and OnEnable of new scripts, Start,
		/// Update, due Invokes and coroutines, OnGUI, rigidbodies, then a pending level load.</summary>
		public static void Step(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => !b.awoken))
			{
				b.awoken = true;
				b.Call("Awake");
				if (b.enabled) b.Call("OnEnable");
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => b.enabled && !b.started))
			{
				b.started = true;
				b.Call("Start");
			}
			foreach (MonoBehaviour b in Active<MonoBehaviour>().Where(b => b.started))
				if (Running(b)) b.Call("Update");
			foreach (var i in invokes.Where(i => i.due <= Time.time || !i.owner).ToList())
			{
				invokes.Remove(i);
				if (i.owner) i.owner.Call(i.method);
			}
			foreach (Routine r in routines.ToList())
				if (!r.owner) routines.Remove(r);
				else if (r.Ready) Resume(r);
			foreach (MonoBehaviour b in Active<MonoBehaviour>())
				if (Running(b)) b.Call("OnGUI");
			foreach (Rigidbody body in Active<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			Input.pressed.Clear();
			GUI.click = null;
			Application.EndFrame();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}

	public class Image : Component
	{
		public float fillAmount;
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>The newest one made is current, as the one enabled last is in Unity.</summary>
	public class EventSystem : Component
	{
		public EventSystem() { current = this; }
		public static EventSystem current { get; private set; }
		public GameObject currentSelectedGameObject { get; private set; }
		public void SetSelectedGameObject(GameObject selected) => currentSelectedGameObject = selected;
	}
}

namespace UnityEngine.Advertisements
{
	public class ShowOptions { }
}
