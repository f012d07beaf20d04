// A plain stand-in for the Unity engine, not the engine: only the members that src/ calls, plus the
// few that the console host of example/ needs to act as the engine. It simulates no physics,
// rendering, animation or audio; it keeps what scripts set, and the host says what touches what.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		public bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return obj != null && !obj.destroyed;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject g = (original as GameObject).Clone(null);
			g.transform.position = position;
			g.transform.localRotation = rotation;
			return g as T;
		}

		// Takes a GameObject out of the scene at once.
		public static void Destroy(Object obj)
		{
			// Unity delays destruction until the end of the frame and, when given a component,
			// removes only that component. Here a GameObject leaves the scene at once, and passing
			// a component fails at the cast.
			obj.destroyed = true;
			Transform t = (obj as GameObject).transform;
			t.SetParent(null);
			GameObject.roots.Remove(t.gameObject);
		}
	}

	public class GameObject : Object
	{
		// The top objects of the loaded scene; the host empties it when it loads another.
		public static List<GameObject> roots = new List<GameObject>();
		public List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool started;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			roots.Add(this);
			transform = AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// No Awake or OnEnable runs here, unlike Unity, which calls them when a script is
			// added to an active object. Only the host's Start message reaches the new script.
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach(Component c in components)
			{
				if(c is T t)
					return t;
			}
			return default(T);
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		// Every active object of the scene, parents before children.
		public static List<GameObject> All()
		{
			List<GameObject> list = new List<GameObject>();
			foreach(GameObject g in roots.ToArray())
				g.Collect(list);
			return list;
		}

		void Collect(List<GameObject> list)
		{
			if(!active)
				return;
			list.Add(this);
			foreach(Transform t in transform.children)
				t.gameObject.Collect(list);
		}

		public static GameObject Find(string name)
		{
			return All().Find(g => g.name == name);
		}

		// Calls the method on each of this object's scripts, private ones too.
		public void SendMessage(string methodName, object value = null)
		{
			// When no script has the method, nothing happens here. Unity's default instead logs an
			// error for a message with no receiver.
			foreach(Component c in components.ToArray())
			{
				MethodInfo m = c is MonoBehaviour ? c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
				if(m != null)
					m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
			}
		}

		internal GameObject Clone(Transform parent)
		{
			GameObject g = new GameObject(parent == null ? name + "(Clone)" : name);
			g.tag = tag;
			g.active = active;
			g.transform.SetParent(parent);
			g.transform.localPosition = transform.localPosition;
			g.transform.localRotation = transform.localRotation;
			g.transform.localScale = transform.localScale;
			foreach(Component c in components)
			{
				if(!(c is Transform))
					g.components.Add(c.CopyTo(g));
			}
			foreach(Transform t in transform.children)
				t.gameObject.Clone(g.transform);
			return g;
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

		internal Component CopyTo(GameObject g)
		{
			// This shallow copy keeps every reference field pointing at the original's objects.
			// Unity's Instantiate instead redirects references within the copied hierarchy to the
			// copies.
			Component c = (Component)MemberwiseClone();
			c.gameObject = g;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Running coroutines and the time each resumes; the host steps them and empties the list
		// on a scene load.
		public static List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

		public void StartCoroutine(IEnumerator routine)
		{
			Step(routine);
		}

		static void Step(IEnumerator routine)
		{
			if(routine.MoveNext())
			{
				// A yielded value other than WaitForSeconds, such as a nested coroutine, resumes
				// at the next step here, whereas Unity waits for it. A WaitForSeconds(2) started
				// at time 1 resumes at the first step once Time.time reaches 3.
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.time + (wait == null ? 0f : wait.seconds)));
			}
		}

		public static void StepCoroutines()
		{
			List<KeyValuePair<IEnumerator, float>> due = routines.FindAll(r => r.Value <= Time.time);
			routines.RemoveAll(r => r.Value <= Time.time);
			foreach(KeyValuePair<IEnumerator, float> r in due)
				Step(r.Key);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Transform parent;
		public List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Quaternion localRotation = Quaternion.identity;

		public Vector3 position
		{
			// World position is the parents' positions added up, ignoring their rotation and
			// scale, unlike Unity, which applies both.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		public Vector3 eulerAngles
		{
			get { return localRotation.eulerAngles; }
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void SetParent(Transform p)
		{
			Vector3 world = position;
			if(parent != null)
				parent.children.Remove(this);
			else
				GameObject.roots.Remove(gameObject);
			parent = p;
			if(p != null)
				p.children.Add(this);
			else
				GameObject.roots.Add(gameObject);
			position = world;
		}

		public void Translate(float x, float y, float z)
		{
			position += localRotation * new Vector3(x, y, z);
		}

		public void LookAt(Transform target)
		{
			Vector3 d = target.position - position;
			double pitch = Math.Atan2(-d.y, Math.Sqrt(d.x * d.x + d.z * d.z));
			localRotation = Quaternion.Euler((float)(pitch / Mathf.Deg2Rad), (float)(Math.Atan2(d.x, d.z) / Mathf.Deg2Rad), 0f);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Quaternion
	{
		System.Numerics.Quaternion q;

		public static Quaternion identity
		{
			get { return new Quaternion { q = System.Numerics.Quaternion.Identity }; }
		}

		// Degrees, turning about z, then x, then y.
		public static Quaternion Euler(float x, float y, float z)
		{
			return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad) };
		}

		public static Vector3 operator *(Quaternion r, Vector3 v)
		{
			System.Numerics.Vector3 n = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), r.q);
			return new Vector3(n.X, n.Y, n.Z);
		}

		public Vector3 eulerAngles
		{
			get
			{
				Vector3 f = this * Vector3.forward;
				Vector3 r = this * Vector3.right;
				Vector3 u = this * Vector3.up;
				return new Vector3(Degrees(Math.Asin(Math.Clamp(-f.y, -1f, 1f))), Degrees(Math.Atan2(f.x, f.z)), Degrees(Math.Atan2(r.y, u.y)));
			}
		}

		static float Degrees(double radians)
		{
			return (float)((radians / Mathf.Deg2Rad % 360.0 + 360.0) % 360.0);
		}
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180.0);

		public static float Clamp(float value, float min, float max)
		{
			return Math.Min(Math.Max(value, min), max);
		}

		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Clamp(t, 0f, 1f);
		}

		public static float LerpAngle(float a, float b, float t)
		{
			float delta = ((b - a) % 360f + 360f) % 360f;
			return Lerp(a, a + (delta > 180f ? delta - 360f : delta), t);
		}

		public static float MoveTowards(float current, float target, float maxDelta)
		{
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color white { get { return new Color { r = 1f, g = 1f, b = 1f, a = 1f }; } }
		public static Color red { get { return new Color { r = 1f, a = 1f }; } }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public Vector3 velocity;
		// All the force that scripts have added; nothing moves the body by it.
		public Vector3 force;

		public void AddForce(Vector3 f)
		{
			force += f;
		}
	}

	public class Animator : Behaviour
	{
		public string state;

		public void Play(string stateName)
		{
			state = stateName;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { state = state };
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;

		public bool IsName(string name)
		{
			return state == name;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public bool paused;

		public void Play()
		{
			isPlaying = true;
			paused = false;
		}

		public void Pause()
		{
			paused = isPlaying;
			isPlaying = false;
		}

		public void UnPause()
		{
			isPlaying = isPlaying || paused;
			paused = false;
		}
	}

	public class Material : Object
	{
		public Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetFloat(string propertyName, float value)
		{
			floats[propertyName] = value;
		}
	}

	public static class RenderSettings
	{
		public static Material skybox = new Material();
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	// Kept in memory for the life of the program.
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, int> saved = new SortedDictionary<string, int>();

		public static int GetInt(string key)
		{
			return saved.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			saved[key] = value;
		}

		public static void DeleteAll()
		{
			saved.Clear();
		}
	}

	// The host sets the mouse button, the "Mouse X" axis and the frame time.
	public static class Input
	{
		public static bool mouseDown;
		public static float mouseX;
		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static float GetAxis(string axisName)
		{
			return axisName == "Mouse X" ? mouseX : 0f;
		}
	}

	public static class Time
	{
		public static float deltaTime = 1f / 60f;
		public static float time;
	}

	public class Camera : Behaviour
	{
		public static Camera main;

		public Ray ScreenPointToRay(Vector3 pos)
		{
			return new Ray();
		}
	}

	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// The collider that the host says the touch ray hits, or null.
		public static Collider rayHit;

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			// The ray and the distance are ignored here. Unity tests them against the scene's
			// colliders; this stub returns whatever the host set.
			hit = new RaycastHit { collider = rayHit };
			return rayHit != null;
		}
	}

	public static class Application
	{
		public static string identifier;
		public static string openedURL;
		public static bool quit;

		public static void OpenURL(string url)
		{
			openedURL = url;
			Debug.Log("open address: " + url);
		}

		public static void Quit()
		{
			quit = true;
			Debug.Log("quit");
		}

		public static int loadedLevel
		{
			get
			{
				// Unity returns the scene's index in the build settings. Here a scene gets the
				// next index the first time it is asked for, so LoadLevel of an index no scene has
				// received yet throws.
				if(!SceneManagement.SceneManager.built.Contains(SceneManagement.SceneManager.loaded))
					SceneManagement.SceneManager.built.Add(SceneManagement.SceneManager.loaded);
				return SceneManagement.SceneManager.built.IndexOf(SceneManagement.SceneManager.loaded);
			}
		}

		public static void LoadLevel(int index)
		{
			SceneManagement.SceneManager.LoadScene(SceneManagement.SceneManager.built[index]);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// The scene the host has loaded, the one a script asked for next, and the scenes by index.
		public static string loaded;
		public static string asked;
		public static List<string> built = new List<string>();

		public static void LoadScene(string sceneName)
		{
			asked = sceneName;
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
		public Color color = Color.white;
		public float fillAmount;
	}
}
