// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): only the
// members that src/ calls, behaving as Unity does in what the game relies on. No physics simulation
// and no drawing: what a player would see or hear change is printed as a line (see Engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object compares equal to null.
		static bool Alive(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object o) => base.Equals(o);
		public override int GetHashCode() => base.GetHashCode();
		public override string ToString() => name + " (" + GetType().FullName + ")";

		// Only whole objects are destroyed by the game; they are gone at the end of the frame.
		public static void Destroy(Object o) => Engine.Destroy(o as GameObject ?? ((Component)o).gameObject);
		public static void DontDestroyOnLoad(Object o) => (o as GameObject ?? ((Component)o).gameObject).kept = true;
		public static Object FindObjectOfType(Type type) => Engine.Live.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			Engine.Live.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the exact name matches in this stub; Unity also takes a slash-separated path
		/// through the hierarchy.
		/// </summary>
		public static GameObject Find(string name) => Engine.Live.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (!components.Any(r.type.IsInstanceOfType))
					AddComponent(r.type);
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (activeInHierarchy)
				Engine.Activate(c);
			return c;
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			var before = Subtree().Select(g => (g, was: g.activeInHierarchy)).ToList();
			activeSelf = value;
			Engine.Say((value ? "[shown] " : "[hidden] ") + name);
			foreach (var (g, was) in before)
				if (g.activeInHierarchy != was)
					foreach (var c in g.components.ToList())
						if (value) Engine.Activate(c); else Engine.Deactivate(c);
		}

		internal IEnumerable<GameObject> Subtree() =>
			new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Subtree()));

		// Calls the method of that name, public or not, on each component; as Unity, says so when
		// none has it.
		public void SendMessage(string methodName, object value = null)
		{
			if (!Engine.Send(this, methodName, value))
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		bool on = true;
		internal bool awoken, started;
		public bool enabled
		{
			get => on;
			set { if (on != value) { on = value; Changed(); } }
		}
		protected virtual void Changed() { }
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Debug.Log(message);
		public void Invoke(string methodName, float time) => Engine.After(this, time, () => Engine.Call(this, methodName, null));
		/// <summary>
		/// The routine here stops only when its owner is destroyed, unlike Unity, where
		/// deactivating the GameObject also stops it; StartCoroutine also returns nothing here, not
		/// a Coroutine.
		/// </summary>
		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public class Transform : Component
	{
		Transform up;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 place, ahead = new Vector3(0, 0, 1);

		public Transform parent
		{
			get => up;
			set { up?.children.Remove(this); up = value; value?.children.Add(this); }
		}
		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string childName) => children.FirstOrDefault(t => t.name == childName);
		/// <summary>
		/// Position here ignores the parent chain, so moving a parent leaves its children's
		/// position as it was, unlike Unity, where position is the world position.
		/// </summary>
		public Vector3 position
		{
			get => place;
			set { if (place != value) { place = value; Engine.Say("[moved] " + name + " " + value); } }
		}
		public Vector3 forward
		{
			get => ahead;
			set { if (ahead != value.normalized) { ahead = value.normalized; Engine.Say("[turned] " + name + " " + ahead); } }
		}
		public void LookAt(Transform target) => forward = target.position - position;
	}

	public class Camera : Behaviour
	{
		public static Camera main => Engine.Live.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => !(c is null));
		// An orthographic ray: screen point p starts p.x, p.y away from the camera.
		public Ray ScreenPointToRay(Vector3 p) => new Ray(transform.position + new Vector3(p.x, p.y, 0), transform.forward);
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	public class AudioSource : Behaviour
	{
		// Heard only while an enabled listener is active.
		public void PlayOneShot(AudioClip clip)
		{
			if (Engine.Live.Any(g => g.activeInHierarchy && g.components.OfType<AudioListener>().Any(l => l.enabled)))
				Engine.Say("[sound] " + clip?.name);
		}
	}

	public class AudioListener : Behaviour
	{
		protected override void Changed() => Engine.Say(enabled ? "[listener] unmuted" : "[listener] muted");
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// A plain field in this stub: no simulation reads or changes it, unlike Unity, where the
		/// physics engine moves the body by it.
		/// </summary>
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { public Vector3 size = new Vector3(1, 1, 1); }
	public class Collision { }

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
	}

	public static class Physics
	{
		// The nearest box collider, among active objects, that the ray enters in front of its origin.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			// Only BoxColliders are tested here, as axis-aligned boxes of their size, unlike
			// Unity, which tests every collider type.
			hitInfo = default;
			float best = float.MaxValue;
			Vector3 o = ray.origin, d = ray.direction;
			foreach (var box in Engine.Live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
			{
				Vector3 c = box.transform.position;
				float near = 0, far = float.MaxValue;
				int axis = -1;
				for (int i = 0; i < 3; i++)
				{
					float half = box.size[i] / 2;
					if (d[i] == 0)
					{
						if (Math.Abs(o[i] - c[i]) > half) far = -1;
						continue;
					}
					float t1 = (c[i] - half - o[i]) / d[i], t2 = (c[i] + half - o[i]) / d[i];
					if (t1 > t2) (t1, t2) = (t2, t1);
					if (t1 > near) { near = t1; axis = i; }
					far = Math.Min(far, t2);
				}
				if (axis >= 0 && near <= far && near < best)
				{
					best = near;
					var n = new float[3];
					n[axis] = -Math.Sign(d[axis]);
					hitInfo.point = o + d * near;
					hitInfo.normal = new Vector3(n[0], n[1], n[2]);
				}
			}
			return best < float.MaxValue;
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float k) => new Vector3(a.x * k, a.y * k, a.z * k);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && v == this;
		public override int GetHashCode() => (x, y, z).GetHashCode();
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.0#}, {1:0.0#}, {2:0.0#})", x, y, z);
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color gray => new Color(0.5f, 0.5f, 0.5f);
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.0##}, {1:0.0##}, {2:0.0##}, {3:0.0##})", r, g, b, a);
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	/// <summary>
	/// Only two keys exist here, unlike Unity's full KeyCode set, so only these names parse.
	/// </summary>
	public enum KeyCode { None, Escape }

	public static class Input
	{
		internal static KeyCode held;
		internal static bool clicked;
		public static Vector3 mousePosition { get; internal set; }
		public static bool GetKey(KeyCode key) => key != KeyCode.None && key == held;
		public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
	}

	public static class Application
	{
		public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
		public static void OpenURL(string url) => Engine.Say("[url] " + url);
		public static void Quit() { Engine.Say("[quit]"); Engine.Quitting = true; }
	}

	public static class Screen
	{
		public static int sleepTimeout = -2;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Say("[log] " + message);
		public static void LogError(object message) => Engine.Say("[error] " + message);
	}

	// Kept in a file in the working folder, so progress survives a restart as on a phone.
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> All => values ??= System.IO.File.Exists(FileName)
			? System.IO.File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();
		public static int GetInt(string key) => All.TryGetValue(key, out int v) ? v : 0;
		public static void SetInt(string key, int value)
		{
			All[key] = value;
			System.IO.File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
		}
		public static void DeleteAll()
		{
			values = new Dictionary<string, int>();
			System.IO.File.Delete(FileName);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type type) => this.type = type;
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		string shown;
		public string text
		{
			get => shown;
			set { if (shown != value) { shown = value; Engine.Say("[text] " + name + ": " + value); } }
		}
	}

	public class Image : Behaviour
	{
		float fill = 1;
		Color tint = Color.white;
		public float fillAmount
		{
			get => fill;
			set { if (fill != value) { fill = value; Engine.Say("[fill] " + name + ": " + value.ToString(CultureInfo.InvariantCulture)); } }
		}
		public Color color
		{
			get => tint;
			set { if (!tint.Equals(value)) { tint = value; Engine.Say("[color] " + name + ": " + value); } }
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static void LoadScene(string sceneName) => Engine.Load(sceneName);
		public static void LoadScene(int sceneBuildIndex) => Engine.Load(sceneBuildIndex);
		public static Scene GetActiveScene() => new Scene { name = Engine.ActiveScene };
	}
}
