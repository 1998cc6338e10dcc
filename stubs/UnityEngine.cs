// Stand-in for the Unity engine (UnityEngine), which can't run here: only the members that the game's
// scripts call, kept to the lifecycle rules that they rely on, and Engine, the handle by which
// a host builds a scene and runs its frames. A flat 2D scene: positions are world positions, rotations
// turn about z alone, and contacts are delivered by the host, not found by a physics engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Only a GameObject can be copied here: any other Object fails the cast, where Unity also
		/// instantiates components and assets.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			return Engine.Clone((GameObject)original, null);
		}

		/// <summary>
		/// Gives the bare name, where Unity's adds the type in parentheses.
		/// </summary>
		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal bool active = true;
		internal bool inScene;
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Engine.roots.Add(this);
			inScene = true;
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null ? inScene : transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Only sets the flag and runs any pending Awake; unlike Unity, OnEnable and OnDisable are
		/// never called.
		/// </summary>
		public void SetActive(bool value)
		{
			active = value;
			Engine.Wake(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			// Like Unity's serializer: a null public list or array is given an empty one.
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				if (f.GetValue(c) == null && t.IsArray)
					f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (f.GetValue(c) == null && t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
					f.SetValue(c, Activator.CreateInstance(t));
			}
			components.Add(c);
			Engine.Wake(this);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		/// <summary>
		/// Searches inactive children, and this object even when it is inactive, where Unity by
		/// default skips inactive objects.
		/// </summary>
		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform)
				if (found == null)
					found = child.gameObject.GetComponentInChildren<T>();
			return found;
		}

		/// <summary>Calls that method, private too, on each MonoBehaviour of this object.</summary>
		public void SendMessage(string methodName, object value = null)
		{
			// Runs even on an inactive object and passes over a method that no script has without
			// a word, where Unity sends nothing to inactive objects and by default logs an error
			// when no script receives the message.
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				mb.Call(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return gameObject.GetComponentInChildren<T>();
		}

		internal virtual Component CloneTo(GameObject owner)
		{
			Component c = (Component)MemberwiseClone();
			c.gameObject = owner;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, time = Time.time + time, order = Engine.invokeCount++ });
		}

		public void CancelInvoke()
		{
			Engine.invokes.RemoveAll(p => p.target == this);
		}

		public bool IsInvoking(string methodName)
		{
			return Engine.invokes.Exists(p => p.target == this && p.method == methodName);
		}

		/// <summary>The scripts start no coroutines, so there is none to stop; Invokes go on.</summary>
		public void StopAllCoroutines()
		{
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal void Call(string method, object arg = null)
		{
			string key = GetType().FullName + "." + method;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m))
			{
				for (Type t = GetType(); m == null && t != typeof(MonoBehaviour); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
				methods[key] = m;
			}
			if (m == null)
				return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
			}
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.Log("Exception: " + e.InnerException);
			}
		}

		internal override Component CloneTo(GameObject owner)
		{
			MonoBehaviour c = (MonoBehaviour)base.CloneTo(owner);
			c.awake = c.started = false;
			return c;
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

		public void SetParent(Transform newParent)
		{
			if (parent != null)
				parent.children.Remove(this);
			else
				Engine.roots.Remove(gameObject);
			parent = newParent;
			if (parent != null)
				parent.children.Add(this);
			else
				Engine.roots.Add(gameObject);
			Engine.Wake(gameObject);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			// Only the sign of axis.z counts, so an x or y axis also turns about z, where Unity
			// turns about the axis given.
			rotation = rotation * Quaternion.AngleAxis(angle, axis);
		}

		/// <summary>Moves along the object's own axes, as Unity's default Space.Self.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}

		public IEnumerator GetEnumerator()
		{
			return children.ToList().GetEnumerator();
		}
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { return magnitude == 0 ? this : this * (1 / magnitude); } }

		public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator *(float f, Vector3 v) { return new Vector3(v.x * f, v.y * f, v.z * f); }
		public static Vector3 operator *(Vector3 v, float f) { return f * v; }

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	/// <summary>A turn about the z axis alone, all that this 2D game makes.</summary>
	public struct Quaternion
	{
		float angle;

		public static Quaternion identity { get { return new Quaternion(); } }
		public Vector3 eulerAngles { get { return new Vector3(0, 0, (angle % 360 + 360) % 360); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			return new Quaternion { angle = axis.z < 0 ? -angle : angle };
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion { angle = a.angle + b.angle }; }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			double r = q.angle * Math.PI / 180;
			return new Vector3((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)), v.z);
		}
	}

	public static class Time
	{
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>
		/// Every frame lasts exactly timeScale/60 seconds, 1/60 at scale 1, where Unity measures
		/// each frame's real time.
		/// </summary>
		public static float deltaTime { get { return timeScale / 60f; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None = 0, Escape = 27 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static readonly List<KeyCode> keys = new List<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed portrait size, where Unity reports the device's.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}

	public class Camera : Behaviour
	{
		public static Camera main = new Camera();

		/// <summary>The screen's centre is world (0,0), one unit a pixel.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public override string ToString()
		{
			return text;
		}
	}

	public static class Resources
	{
		/// <summary>A prefab registered by the host, else a TextAsset from Resources/path.xml beside the program.</summary>
		public static Object Load(string path)
		{
			GameObject prefab;
			if (Engine.prefabs.TryGetValue(path, out prefab))
				return prefab;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".xml");
			return File.Exists(file) ? new TextAsset { name = path, text = File.ReadAllText(file) } : null;
		}
	}

	/// <summary>Ints kept in a file beside the program, so that a restart keeps them.</summary>
	public static class PlayerPrefs
	{
		static string file { get { return Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Read()
		{
			if (!File.Exists(file))
				return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> all = Read();
			all[key] = value;
			// Each call rewrites the file at once, where Unity writes preferences on Save or at
			// quit.
			File.WriteAllLines(file, all.Select(p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll()
		{
			File.Delete(file);
		}
	}

	public class Animator : Behaviour
	{
		public List<string> triggers = new List<string>();
		/// <summary>Animation events set by the host: a trigger's clip ends in that method of the object's components.</summary>
		public Dictionary<string, string> events = new Dictionary<string, string>();

		public void SetTrigger(string name)
		{
			triggers.Add(name);
			string method;
			// The event method runs inside SetTrigger, where Unity calls it when the clip reaches
			// the event; otherwise a trigger is only recorded.
			if (events.TryGetValue(name, out method) && gameObject.activeInHierarchy)
				gameObject.SendMessage(method);
		}

		internal override Component CloneTo(GameObject owner)
		{
			Animator a = (Animator)base.CloneTo(owner);
			a.triggers = new List<string>();
			return a;
		}
	}

	public enum SystemLanguage { English, Italian, German, Spanish, French, Portuguese, Russian, Chinese, ChineseSimplified, ChineseTraditional, Czech }

	public enum RuntimePlatform { Android }

	public static class Application
	{
		public static int targetFrameRate;

		/// <summary>The stand-in device is an Android one.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Taken from LANG, as "it_IT.UTF-8".</summary>
		public static SystemLanguage systemLanguage
		{
			get
			{
				string code = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('.')[0];
				if (code == "zh_CN")
					return SystemLanguage.ChineseSimplified;
				if (code == "zh_TW")
					return SystemLanguage.ChineseTraditional;
				switch (code.Split('_')[0])
				{
				case "it": return SystemLanguage.Italian;
				case "de": return SystemLanguage.German;
				case "es": return SystemLanguage.Spanish;
				case "fr": return SystemLanguage.French;
				case "pt": return SystemLanguage.Portuguese;
				case "ru": return SystemLanguage.Russian;
				case "cs": return SystemLanguage.Czech;
				default: return SystemLanguage.English;
				}
			}
		}

		public static void OpenURL(string url)
		{
			// Only prints; nothing opens.
			Debug.Log("Open URL: " + url);
		}

		public static void Quit()
		{
			Debug.Log("Application quits");
			Engine.quit = true;
		}
	}

	public static class QualitySettings
	{
		public static int vSyncCount;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			// Never returns max, where Unity's float Range includes it.
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180);

		public static float Abs(float f) { return Math.Abs(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Sin(float f) { return (float)Math.Sin(f); }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		public AudioClip clip;

		public void Play()
		{
			// Only prints; no sound plays.
			Debug.Log("Music: " + clip + (mute ? " (muted)" : ""));
		}
	}

	public class Sprite : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Collider2D : Behaviour
	{
	}

	public class Collision2D
	{
		public GameObject gameObject;
	}

	/// <summary>Moved by its velocity at each fixed step.</summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	/// <summary>
	/// A Java object of a small stand-in Android device: its current activity, package manager, and the
	/// installed packages named in ANDROID_PACKAGES (comma separated).
	/// </summary>
	public class AndroidJavaObject
	{
		internal object value;

		public T Call<T>(string methodName, params object[] args)
		{
			object result = null;
			if (methodName == "getPackageManager")
				result = "packageManager";
			else if (methodName == "getInstalledPackages")
				result = (Environment.GetEnvironmentVariable("ANDROID_PACKAGES") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
			else if (methodName == "size")
				result = ((List<string>)value).Count;
			else if (methodName == "get")
				result = ((List<string>)value)[(int)args[0]];
			return result is T ? (T)result : (T)(object)new AndroidJavaObject { value = result };
		}

		/// <summary>A package's packageName field.</summary>
		public T Get<T>(string fieldName)
		{
			return (T)value;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
			value = className;
		}

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject { value = "currentActivity" };
		}
	}

	/// <summary>The host's side: what Unity's player loop does for a scene that the host builds.</summary>
	public static class Engine
	{
		internal class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float time;
			public int order;
		}

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static int invokeCount;
		static double now, fixedTime;
		/// <summary>Set by Application.Quit.</summary>
		public static bool quit;

		/// <summary>An empty scene at time 0.</summary>
		public static void Reset()
		{
			roots.Clear();
			prefabs.Clear();
			invokes.Clear();
			now = fixedTime = Time.time = 0;
			Time.timeScale = 1;
			quit = false;
			Input.touches = new Touch[0];
			Input.keys.Clear();
		}

		/// <summary>Takes the object out of the running scene and serves it to Resources.Load(path).</summary>
		public static void RegisterPrefab(string path, GameObject prefab)
		{
			roots.Remove(prefab);
			prefab.inScene = false;
			prefabs[path] = prefab;
		}

		/// <summary>The touches of the next frame.</summary>
		public static void SetTouches(params Touch[] touches)
		{
			Input.touches = touches;
		}

		/// <summary>A key down during the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.keys.Add(key);
		}

		public static void Frame()
		{
			now += Time.deltaTime;
			Time.time = (float)now;
			while (fixedTime + Time.fixedDeltaTime <= now + 1e-6)
			{
				fixedTime += Time.fixedDeltaTime;
				foreach (MonoBehaviour mb in Active<MonoBehaviour>())
					if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
						mb.Call("FixedUpdate");
				foreach (Rigidbody2D body in Active<Rigidbody2D>())
					body.transform.position = body.transform.position + (Vector3)(body.velocity * Time.fixedDeltaTime);
			}
			foreach (MonoBehaviour mb in Active<MonoBehaviour>())
				if (!mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
				{
					mb.started = true;
					mb.Call("Start");
				}
			foreach (MonoBehaviour mb in Active<MonoBehaviour>())
				if (mb.started && mb.enabled && mb.gameObject.activeInHierarchy)
					mb.Call("Update");
			for (Pending due = NextDue(); due != null; due = NextDue())
			{
				invokes.Remove(due);
				due.target.Call(due.method);
			}
			Input.touches = new Touch[0];
			Input.keys.Clear();
		}

		static Pending NextDue()
		{
			return invokes.Where(p => p.time <= Time.time + 1e-4f).OrderBy(p => p.time).ThenBy(p => p.order).FirstOrDefault();
		}

		/// <summary>The components of that type on the objects active in the scene, in tree order.</summary>
		public static List<T> Active<T>()
		{
			List<T> found = new List<T>();
			foreach (GameObject root in roots.ToList())
				Collect(root, found);
			return found;
		}

		static void Collect<T>(GameObject go, List<T> found)
		{
			if (!go.activeInHierarchy)
				return;
			found.AddRange(go.components.OfType<T>());
			foreach (Transform child in go.transform)
				Collect(child.gameObject, found);
		}

		/// <summary>Awake, once, for each component of the tree that is now active in the hierarchy.</summary>
		internal static void Wake(GameObject go)
		{
			if (!go.activeInHierarchy)
				return;
			foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
				if (!mb.awake && go.activeInHierarchy)
				{
					mb.awake = true;
					mb.Call("Awake");
				}
			foreach (Transform child in go.transform)
				Wake(child.gameObject);
		}

		/// <summary>Instantiate: a copy of the tree and its components' fields, woken if active.</summary>
		internal static GameObject Clone(GameObject original, Transform parent)
		{
			// Built inactive, so that nothing of it wakes before the whole tree is there.
			GameObject copy = new GameObject(original.name) { active = false, tag = original.tag };
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component c in original.components.Skip(1))
				copy.components.Add(c.CloneTo(copy));
			if (parent != null)
				copy.transform.SetParent(parent);
			foreach (Transform child in original.transform)
				Clone(child.gameObject, copy.transform);
			copy.active = original.active;
			if (parent == null)
				Wake(copy);
			return copy;
		}
	}
}
