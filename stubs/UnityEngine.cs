// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the members
// that the scripts in src/ call, and what a host needs to play the engine's part (build objects, run
// frames, press keys). No rendering, physics or maths beyond keeping what is set.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		// Copies the object with its children and components; fields that point into the original
		// point at the copy's own parts.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			var copies = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = original.copy(copies);
			foreach (object c in copies.Values)
				if (c is Component && !(c is Transform))
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
						if (f.GetValue(c) is object v && copies.TryGetValue(v, out object to))
							f.SetValue(c, to);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		/// <summary>
		/// Removes the object and its children from the scene list at once, whereas Unity's Destroy
		/// takes effect only at the end of the current frame.
		/// </summary>
		public static void Destroy(GameObject obj)
		{
			obj.transform.parent = null;
			obj.remove();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		internal Component copy() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public Transform transform { get; }
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive(bool value) => activeSelf = value;

		// active itself and under active parents, and still in the scene
		internal bool live => activeSelf && scene.Contains(this) && (transform.parent == null || transform.parent.gameObject.live);

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.live);

		/// <summary>
		/// A method that no component has is skipped silently, whereas Unity's SendMessage by
		/// default logs an error when nothing receives it.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
				PlayerLoop.call(c, methodName, value);
		}

		internal GameObject copy(Dictionary<object, object> copies)
		{
			var g = new GameObject(name) { tag = tag, activeSelf = activeSelf };
			copies[this] = g;
			copies[transform] = g.transform;
			g.transform.position = transform.position;
			g.transform.eulerAngles = transform.eulerAngles;
			foreach (Component c in components)
				if (c != transform) {
					Component k = c.copy();
					k.gameObject = g;
					if (k is MonoBehaviour m)
						m.started = false;
					g.components.Add(k);
					copies[c] = k;
				}
			foreach (Transform child in transform.children)
				child.gameObject.copy(copies).transform.parent = g.transform;
			return g;
		}

		internal void remove()
		{
			scene.Remove(this);
			foreach (Transform child in transform.children)
				child.gameObject.remove();
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform>();
		Transform up;
		public Vector3 position;
		public Vector3 eulerAngles;

		public Quaternion rotation {
			get => new Quaternion { eulerAngles = eulerAngles };
			set => eulerAngles = value.eulerAngles;
		}

		public Transform parent {
			get => up;
			set {
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
		public void Rotate(float xAngle, float yAngle, float zAngle) =>
			eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
	}

	// Host side: one call runs one frame of the engine's player loop over the active objects.
	public static class PlayerLoop
	{
		/// <summary>
		/// Only Start, Update and LateUpdate are called, whereas Unity also calls Awake and
		/// OnEnable as objects load and runs FixedUpdate steps.
		/// </summary>
		public static void RunFrame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			foreach (MonoBehaviour b in behaviours())
				if (!b.started && b.enabled && b.gameObject.live) {
					b.started = true;
					call(b, "Start", null);
				}
			foreach (string step in new[] { "Update", "LateUpdate" })
				foreach (MonoBehaviour b in behaviours())
					if (b.started && b.enabled && b.gameObject.live)
						call(b, step, null);
			Input.down.Clear();
		}

		static List<MonoBehaviour> behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject g in GameObject.scene.ToArray())
				foreach (Component c in g.components)
					if (c is MonoBehaviour b)
						list.Add(b);
			return list;
		}

		// finds the method by name, private ones too, as the engine does
		internal static void call(Component c, string methodName, object value)
		{
			MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	// rotations are kept as Euler angles
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct JointSpring
	{
		public float spring, damper;
	}

	public class Material : Object
	{
		public Color color;
	}

	public class Sprite : Object { }

	public class Collider : Component { }

	public class WheelCollider : Collider
	{
		public float suspensionDistance;
		public JointSpring suspensionSpring;
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	// kept in memory; an unset key reads as 0
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
		public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0f;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetFloat(string key, float value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public enum KeyCode { K, Q }

	public static class Input
	{
		static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);

		// host side: the player presses or lets go of a key
		public static void Press(KeyCode key)
		{
			if (held.Add(key))
				down.Add(key);
		}
		public static void Release(KeyCode key) => held.Remove(key);
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// a random opaque colour
		public static Color ColorHSV() => new Color(random.NextSingle(), random.NextSingle(), random.NextSingle(), 1f);
	}

	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		static int active;

		// the host builds the loaded scene's objects here
		public static event System.Action<Scene> sceneLoaded;

		public static Scene GetActiveScene() => new Scene { buildIndex = active };

		public static void LoadScene(int sceneBuildIndex)
		{
			// Clears the old objects and builds the new scene before returning, whereas Unity's
			// LoadScene completes only in the next frame.
			GameObject.scene.Clear();
			active = sceneBuildIndex;
			sceneLoaded?.Invoke(GetActiveScene());
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Slider : Component
	{
		public float value;
	}

	public class Text : Component
	{
		public Color color;
	}
}
