// Stand-in for the Unity engine (UnityEngine), which can't be had here: only the members that the
// game's scripts and its start call. Scripts get their messages by name as in Unity, a frame step
// sends Start and Update, and Instantiate copies objects; nothing is drawn, played or simulated.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>Takes a game object out of the live ones: it gets no more messages.</summary>
		public static void Destroy(Object obj)
		{
			PlayerLoop.live.Remove(obj as GameObject);
		}

		/// <summary>There is one scene here and it is never unloaded, so every object survives.</summary>
		public static void DontDestroyOnLoad(Object target)
		{
		}

		/// <summary>Copies an object with its components; a copied field that points at the original
		/// object or one of its components points at the copy's.</summary>
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name);
			copy.components.Clear();
			copy.active = original.active;
			Dictionary<object, object> copies = new Dictionary<object, object> { { original, copy } };
			foreach (Component c in original.components)
			{
				Component k = (Component)c.MemberwiseClone();
				k.awoken = k.started = false;
				copies[c] = k;
				copy.components.Add(k);
			}
			foreach (Component k in copy.components)
			{
				for (Type t = k.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(k);
						if (value != null && copies.ContainsKey(value))
						{
							f.SetValue(k, copies[value]);
						}
					}
				}
				if (copy.active)
				{
					GameObject.Enable(k);
				}
			}
			return copy;
		}

		/// <summary>The live, active objects' components of type T.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject g in PlayerLoop.live)
			{
				T c = g.activeSelf ? g.GetComponent<T>() : null;
				if (c != null)
				{
					found.Add(c);
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;

		/// <summary>A new object is live in the scene; a prefab (inScene false) is not.</summary>
		public GameObject(string name, bool inScene = true)
		{
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
			{
				PlayerLoop.live.Add(this);
			}
		}

		public Transform transform { get { return GetComponent<Transform>(); } }
		public bool activeSelf { get { return active; } }

		public T GetComponent<T>() where T : Component
		{
			return (T)components.Find(c => c is T);
		}

		/// <summary>On an active object Awake and OnEnable are sent at once; on an inactive one they
		/// wait for its first SetActive(true).</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (active)
			{
				Enable(c);
			}
			return c;
		}

		public void SetActive(bool value)
		{
			if (active == value)
			{
				return;
			}
			active = value;
			foreach (Component c in components.ToArray())
			{
				if (value)
				{
					Enable(c);
				}
				else
				{
					Send(c, "OnDisable");
				}
			}
		}

		public void SendMessage(string methodName, params object[] value)
		{
			foreach (Component c in components.ToArray())
			{
				Send(c, methodName, value);
			}
		}

		internal static void Enable(Component c)
		{
			if (!c.awoken)
			{
				c.awoken = true;
				Send(c, "Awake");
			}
			Send(c, "OnEnable");
		}

		/// <summary>Calls the script's own method of that name and those parameters, private or public, if it has one.</summary>
		internal static void Send(Component c, string methodName, params object[] value)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.GetTypeArray(value), null);
			if (m != null)
			{
				m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, value, null);
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}

	public struct Vector3
	{
		public static readonly Vector3 zero = new Vector3(0, 0, 0);
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	/// <summary>Not Unity's API: the player loop that Unity runs, stepped by the start and the tests.</summary>
	public static class PlayerLoop
	{
		internal static readonly List<GameObject> live = new List<GameObject>();

		/// <summary>Unloads every object, as a new scene does.</summary>
		public static void Clear()
		{
			live.Clear();
		}

		/// <summary>One frame: every component of every live, active object gets Start once and then
		/// Update; the keys pressed for the frame are then released.</summary>
		public static void Step(float frameLength)
		{
			Time.deltaTime = frameLength * Time.timeScale;
			foreach (GameObject g in live.ToArray())
			{
				foreach (Component c in g.components.ToArray())
				{
					if (!g.activeSelf || !live.Contains(g))
					{
						break;
					}
					if (!c.started)
					{
						c.started = true;
						GameObject.Send(c, "Start");
					}
					GameObject.Send(c, "Update");
				}
			}
			Input.pressed.Clear();
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public static class Input
	{
		internal static readonly List<KeyCode> pressed = new List<KeyCode>();

		/// <summary>Not Unity's API: presses a key for the current frame.</summary>
		public static void Press(KeyCode key)
		{
			pressed.Add(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return pressed.Contains(key);
		}
	}

	public static class Application
	{
		/// <summary>Set by the start or a test; the current folder until then.</summary>
		public static string persistentDataPath = ".";
		/// <summary>Not Unity's API: set by Quit, and ends the start's loop.</summary>
		public static bool hasQuit;

		public static void Quit()
		{
			hasQuit = true;
			foreach (GameObject g in PlayerLoop.live.ToArray())
			{
				g.SendMessage("OnApplicationQuit");
			}
		}
	}

	public static class Mathf
	{
		public static float Log(float f, float p)
		{
			return (float)Math.Log(f, p);
		}
	}

	/// <summary>States are named as their bool parameters, and each clip is a one-second
	/// placeholder with no events; the entry state is Standby1.</summary>
	public class Animator : Component
	{
		string state = "Standby1";
		float normalizedTime;

		public void SetBool(string name, bool value)
		{
			if (value && name != state)
			{
				state = name;
				normalizedTime = 0;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { state = state, normalizedTime = normalizedTime };
		}

		void Update()
		{
			normalizedTime += Time.deltaTime;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public float normalizedTime;

		public bool IsName(string name)
		{
			return name == state;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		/// <summary>Not Unity's API: the clips played, in order.</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip)
		{
			played.Add(clip);
		}
	}
}
