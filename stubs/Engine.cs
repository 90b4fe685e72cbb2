// Stand-in for the Unity player: the scenes in build order, the frame loop with its clocks, the
// engine messages found by name, and the screen as printed lines. The host (example, tests) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Real time of one frame; the scaled clock moves by Step x Time.timeScale.
		public const double Step = 0.1;
		public static System.IO.TextWriter Out = Console.Out;
		public static bool Quitting;
		public static string ActiveScene = "";
		internal static List<GameObject> Live = new List<GameObject>();
		static List<(string name, Action build)> scenes = new List<(string, Action)>();
		static string pending;
		static bool building;
		static double clock;
		static long frame;
		static List<(long due, Action act)> laters = new List<(long, Action)>();
		static List<(double due, Behaviour owner, Action act)> timers = new List<(double, Behaviour, Action)>();
		static List<GameObject> doomed = new List<GameObject>();

		// Printed only while a scene runs, not while it is built.
		public static void Say(string line)
		{
			if (!building)
				Out.WriteLine(line);
		}

		public static void AddScene(string name, Action build) => scenes.Add((name, build));

		internal static void Load(string name)
		{
			if (scenes.Any(s => s.name == name)) pending = name;
			else Debug.LogError("Scene '" + name + "' is not in the build settings");
		}

		internal static void Load(int index)
		{
			if (index >= 0 && index < scenes.Count) pending = scenes[index].name;
			else Debug.LogError("Scene with build index " + index + " is not in the build settings");
		}

		public static void LoadFirst()
		{
			Load(0);
			Frame();
		}

		// The host's input: it counts in the next frame only.
		public static void HoldKey(KeyCode key) => Input.held = key;

		public static void Click(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			Input.clicked = true;
		}

		public static void Run(double seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Step); i++)
				Frame();
		}

		// A scene asked for is loaded at the start of the next frame; the host may load it earlier to
		// set fields before its first frame, as the editor would.
		public static void LoadPending()
		{
			if (pending == null)
				return;
			foreach (var g in Live.Where(g => !Root(g).kept).ToList())
				Kill(g);
			ActiveScene = pending;
			pending = null;
			Say("[scene] " + ActiveScene);
			building = true;
			try { scenes.First(s => s.name == ActiveScene).build(); }
			finally { building = false; }
		}

		public static void Frame()
		{
			LoadPending();
			var all = Live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in all.Where(Runs).Where(b => !b.started).ToList())
			{
				b.started = true;
				Call(b, "Start", null);
			}
			foreach (var b in all.Where(Runs).ToList())
				Call(b, "Update", null);
			clock += Step * Time.timeScale;
			foreach (var t in timers.Where(t => t.due <= clock + 1e-6).ToList())
			{
				timers.Remove(t);
				if (!t.owner.destroyed)
					t.act();
			}
			foreach (var l in laters.Where(l => l.due <= frame).ToList())
			{
				laters.Remove(l);
				l.act();
			}
			frame++;
			Input.held = KeyCode.None;
			Input.clicked = false;
			foreach (var g in doomed.ToList())
				Kill(g);
			doomed.Clear();
		}

		static bool Runs(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

		static GameObject Root(GameObject g) => g.transform.parent is null ? g : Root(g.transform.parent.gameObject);

		// Runs act once the scaled clock has moved by seconds; its owner's
		// destruction cancels it.
		internal static void After(Behaviour owner, double seconds, Action act) => timers.Add((clock + seconds, owner, act));

		// What an SDK raises on the next frame, whatever the time scale.
		internal static void Later(Action act) => laters.Add((frame + 1, act));

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				After(owner, routine.Current is WaitForSeconds w ? w.seconds : 0, () => Resume(owner, routine));
		}

		internal static void Activate(Component c)
		{
			if (!(c is Behaviour b))
				return;
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.enabled)
				Call(b, "OnEnable", null);
		}

		internal static void Deactivate(Component c)
		{
			if (c is Behaviour b && b.awoken && b.enabled)
				Call(b, "OnDisable", null);
		}

		internal static void Destroy(GameObject g) => doomed.Add(g);

		static void Kill(GameObject g)
		{
			if (g.destroyed)
				return;
			foreach (var o in g.Subtree().ToList())
			{
				if (o.activeInHierarchy)
					o.components.ForEach(Deactivate);
				o.destroyed = true;
				o.components.ForEach(c => c.destroyed = true);
				Live.Remove(o);
			}
			g.transform.parent = null;
		}

		// Sends a message to each component of g; true when one had the method.
		public static bool Send(GameObject g, string method, object value)
		{
			bool found = false;
			foreach (var c in g.components.ToList())
				found |= Call(c, method, value);
			return found;
		}

		// Calls the method of that name, public or not, with value when it takes one. As in Unity, an
		// exception in a script is logged and the frame goes on.
		internal static bool Call(object target, string method, object value)
		{
			for (var t = target.GetType(); t != null; t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == method && x.GetParameters().Length <= 1);
				if (m == null)
					continue;
				var ps = m.GetParameters();
				object arg = ps.Length == 0 ? null
					: value is IConvertible && !ps[0].ParameterType.IsInstanceOfType(value) ? Convert.ChangeType(value, ps[0].ParameterType)
					: value;
				try { m.Invoke(target, ps.Length == 0 ? null : new[] { arg }); }
				catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
				return true;
			}
			return false;
		}

		// Between tests: forgets every object, scene, timer, the clocks, the prefs and the stand-ins'
		// own state.
		public static void Reset()
		{
			Live.ForEach(g => g.destroyed = true);
			ResetStatics(typeof(Engine).Assembly);
			PlayerPrefs.DeleteAll();
		}

		static readonly Dictionary<FieldInfo, object> starts = new Dictionary<FieldInfo, object>();

		// Sets every static field of the assembly's types back to the value it had at the first call;
		// a collection starts again empty.
		public static void ResetStatics(Assembly assembly)
		{
			foreach (var t in assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition && !t.Name.Contains('<')))
				foreach (var f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsLiteral || f.IsInitOnly)
						continue;
					if (!starts.TryGetValue(f, out object start))
						starts[f] = start = f.GetValue(null);
					f.SetValue(null, start is IEnumerable && !(start is string) ? Activator.CreateInstance(start.GetType()) : start);
				}
		}
	}
}
