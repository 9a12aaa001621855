//STAND-IN FOR THE UNITY ENGINE: ONLY THE MEMBERS THAT THE GAME AND ITS START CALL, AND THE FRAME LOOP (Engine) THAT THE START DRIVES
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using LitJson;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject o = (GameObject)original;
			GameObject c = new GameObject(o.name + "(Clone)");
			c.tag = o.tag;
			foreach(Component p in o.components.Skip(1))
			{
				Component n = (Component)p.MemberwiseClone();
				n.gameObject = c;
				c.components.Add(n);
			}
			c.transform.position = position;
			c.transform.rotation = rotation;
			return c;
		}

		/// <summary>
		/// Takes effect at once and ignores non-GameObjects here; Unity destroys at frame end and
		/// also removes components.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if(obj is GameObject g)
			{
				g.destroyed = true;
				Engine.objects.Remove(g);
			}
		}

		public static void DestroyImmediate(Object obj)
		{
			Destroy(obj);
		}

		public static void DontDestroyOnLoad(GameObject g)
		{
			g.kept = true;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();
		internal bool kept;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform
		{
			get { return (Transform)components[0]; }
		}

		public bool activeSelf
		{
			get { return active; }
		}

		public bool activeInHierarchy
		{
			get { return active; }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(g => g.active && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.active && g.tag == tag).ToArray();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		/// <summary>
		/// Awake is not called here until the next Frame; Unity calls it inside AddComponent on an
		/// active object.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// A missing receiver is silent here; Unity logs an error by default.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach(MonoBehaviour b in GetComponents<MonoBehaviour>())
			{
				b.Call(method, value);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return gameObject.GetComponents<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			// Only queued here, first advancing after Update in the next Frame; Unity runs it at
			// once to its first yield.
			Engine.routines.Add(new Engine.Routine { owner = this, e = routine });
		}

		internal void Call(string method, object value)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if(m != null)
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 eulerAngles
		{
			// Angles come back as stored, e.g. y -90; Unity normalises them to 0 to 360, giving
			// 270.
			get { return rotation.eulerAngles; }
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		/// <summary>
		/// Coordinates print in default float format, such as (1, 1, 0); Unity prints fixed
		/// decimals.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	//A ROTATION KEPT AS ITS EULER ANGLES
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity;

		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { eulerAngles = new Vector3(x, y, z) };
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public struct Touch
	{
		public Vector2 position;
	}

	//THE START SETS THE INPUT OF ONE FRAME
	public static class Input
	{
		public static string key;
		public static int button = -1;
		public static string buttonState;
		public static Vector3 mousePosition;
		public static List<Vector2> touches = new List<Vector2>();

		public static int touchCount
		{
			get { return touches.Count; }
		}

		public static Touch GetTouch(int i)
		{
			return new Touch { position = touches[i] };
		}

		public static bool GetKey(string name)
		{
			// Frame clears key, so GetKey holds for one frame only; in Unity it stays true while
			// the key is held.
			return key == name;
		}

		public static bool GetKeyDown(string name)
		{
			return key == name;
		}

		public static bool GetMouseButton(int b)
		{
			return button == b && buttonState != "up";
		}

		public static bool GetMouseButtonDown(int b)
		{
			return button == b && buttonState == "down";
		}

		public static bool GetMouseButtonUp(int b)
		{
			return button == b && buttonState == "up";
		}
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			// With no MainCamera object this throws; Unity gives null.
			get { return GameObject.FindGameObjectsWithTag("MainCamera")[0].GetComponent<Camera>(); }
		}

		//A TOP-DOWN ORTHOGRAPHIC VIEW: THE SCREEN'S CENTRE ON THE CAMERA'S X AND Z, SCREEN UP IS +Z
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y, c.z + (p.y - Screen.height / 2f) * unit);
		}
	}

	public enum RuntimePlatform
	{
		Android,
		WebGLPlayer
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath;

		public static void OpenURL(string url)
		{
			Console.WriteLine("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine("log " + message);
		}
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play()
		{
			Console.WriteLine("sound " + clip.name);
		}
	}

	public class Light : Behaviour
	{
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	//KEPT IN MEMORY
	public static class PlayerPrefs
	{
		private static Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key, int value)
		{
			return ints.GetValueOrDefault(key, value);
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public class TextAsset : Object
	{
		public string text;

		public TextAsset(string text)
		{
			this.text = text;
		}

		public override string ToString()
		{
			return text;
		}
	}

	//A PREFAB IS Resources/NAME.json: ITS TAG AND ITS COMPONENTS' PUBLIC FIELDS
	public static class Resources
	{
		public static Object Load(string path)
		{
			// A missing file throws here; Unity gives null.
			JsonData d = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json")));
			GameObject g = new GameObject(path);
			Engine.objects.Remove(g);
			g.tag = (string)d["tag"];
			foreach(string type in d["components"].Keys)
			{
				Component c = (Component)JsonMapper.ToObject(d["components"][type].ToJson(), Type.GetType(type));
				c.gameObject = g;
				g.components.Add(c);
			}
			return g;
		}
	}

	//THE FRAME LOOP: AWAKE AND START ONCE, UPDATE ON ACTIVE BEHAVIOURS, THEN THE COROUTINES
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		internal static List<Routine> routines = new List<Routine>();

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator e;
			public float wait;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			List<MonoBehaviour> all = objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).Where(b => b.enabled).ToList();
			List<MonoBehaviour> fresh = all.FindAll(b => !b.started);
			fresh.ForEach(b => b.Call("Awake", null));
			fresh.ForEach(b => { b.started = true; b.Call("Start", null); });
			all.ForEach(b => { if(b.gameObject) b.Call("Update", null); });
			for(int i = 0; i < routines.Count; i++)
			{
				Routine r = routines[i];
				if(!r.owner.gameObject)
				{
					routines.RemoveAt(i--);
				}
				else if(Time.time >= r.wait)
				{
					if(!r.e.MoveNext())
					{
						routines.RemoveAt(i--);
						continue;
					}
					WaitForSeconds w = r.e.Current as WaitForSeconds;
					r.wait = w == null ? 0 : Time.time + w.seconds;
				}
			}
			Input.key = null;
			Input.button = -1;
			Input.touches.Clear();
		}

		public static void Run(float seconds)
		{
			for(int i = 0; i < seconds * 50; i++)
			{
				Frame(0.02f);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		//THE START BUILDS THE NAMED SCENE
		public static Action<string> build;

		public static void LoadScene(string name)
		{
			// Old objects go and the new scene is built at once; Unity completes the load in the
			// next frame.
			foreach(GameObject g in Engine.objects.ToArray())
			{
				if(!g.kept)
				{
					Object.Destroy(g);
				}
			}
			build(name);
		}
	}
}
