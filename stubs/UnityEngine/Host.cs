// Stand-in for the Unity engine: the host's frame loop, time, input, screen, levels, prefs and resources.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;
		public static bool quitRequested;
		public static List<GameObject> Objects = new List<GameObject>();
		public static Dictionary<string, int> Prefs = new Dictionary<string, int>();
		public static List<string> Controls = new List<string>();
		static string prefsFile;

		internal static List<MonoBehaviour> all = new List<MonoBehaviour>(), pending = new List<MonoBehaviour>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static AsyncOperation async;
		static List<KeyValuePair<string, Action>> levels = new List<KeyValuePair<string, Action>>();
		static Dictionary<Type, Dictionary<string, MethodInfo>> messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static bool inFrame, held, wasHeld;
		static int nextLevel = -1;
		static double clock;

		static Host() { Reset(); }

		public static void Reset()
		{
			foreach (GameObject g in Objects)
			{
				g.destroyed = true;
				foreach (Component c in g.comps)
					c.destroyed = true;
			}
			Objects = new List<GameObject>();
			all.Clear();
			pending.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			levels.Clear();
			Prefs.Clear();
			Controls.Clear();
			prefsFile = null;
			async = null;
			nextLevel = -1;
			inFrame = held = wasHeld = quitRequested = false;
			clock = 0;
			Time.frameCount = 0;
			Time.time = Time.fixedTime = Time.deltaTime = 0f;
			Time.timeScale = 1f;
			Input.mousePosition = Vector3.zero;
			Input.down = Input.up = Input.hold = false;
			Input.keys.Clear();
			Input.touches = new Touch[0];
			Input.inputString = "";
			SetScreen(800, 480);
			Random.seed = 0;
			GUI.focus = -1;
			Application.loadedLevelName = "";
		}

		public static void AddLevel(string name, Action build) { levels.Add(new KeyValuePair<string, Action>(name, build)); }

		public static void LoadLevel(int index)
		{
			async = null;
			foreach (GameObject g in Objects.ToArray())
				if (g.transform.p == null && !g.keep && !g.destroyed)
					Kill(g);
			Application.loadedLevelName = levels[index].Key;
			levels[index].Value();
		}

		internal static int Level(string name)
		{
			for (int i = 0; i < levels.Count; i++)
				if (levels[i].Key == name)
					return i;
			Console.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return -1;
		}

		internal static void Load(int index) { nextLevel = index; }

		public static void Frame()
		{
			inFrame = true;
			Time.frameCount++;
			// Each frame lasts exactly FrameTime times timeScale in this stub; in Unity, deltaTime
			// is the measured length of the previous frame.
			Time.deltaTime = FrameTime * Time.timeScale;
			clock += Time.deltaTime;
			Time.time = Time.fixedTime = (float)clock;

			Input.hold = held;
			Input.down = held && !wasHeld;
			Input.up = !held && wasHeld;

			List<MonoBehaviour> snap = pending;
			pending = new List<MonoBehaviour>();
			foreach (MonoBehaviour b in snap)
			{
				if (b.awoken || b.destroyed)
					continue;
				if (b.gameObject.activeInHierarchy)
					Wake(b);
				else
					pending.Add(b);
			}

			foreach (MonoBehaviour b in all.ToArray())
				if (b.live && !b.started)
					Begin(b);
			// Only Update is sent in this loop; Unity also sends FixedUpdate and LateUpdate, which
			// no code here ever calls.
			foreach (MonoBehaviour b in all.ToArray())
			{
				if (!b.live)
					continue;
				if (!b.started)
					Begin(b);
				if (b.live)
					Send(b, "Update");
			}

			foreach (Invocation i in invokes.ToArray())
			{
				if (i.dead || !Due(i.at))
					continue;
				if (i.rate < 0f)
					Cancel(i);
				else
					i.at += i.rate;
				Send(i.owner, i.name);
			}
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && Time.frameCount > c.frame && Due(c.wake))
					Step(c);
			routines.RemoveAll(delegate (Coroutine c) { return c.done; });

			foreach (GameObject g in Objects.ToArray())
			{
				Rigidbody r = g.GetComponent<Rigidbody>();
				if (r != null && g.activeInHierarchy)
					g.transform.position += r.velocity * Time.deltaTime;
			}
			foreach (GameObject g in Objects.ToArray())
			{
				FixedJoint j = g.GetComponent<FixedJoint>();
				if (j != null && j.connectedBody != null)
					j.connectedBody.transform.position = g.transform.position;
			}

			GUI.id = 0;
			Controls.Clear();
			// OnGUI is sent once a frame here, while Unity calls it once per GUI event, so at
			// least twice a frame for layout and repaint.
			foreach (MonoBehaviour b in all.ToArray())
				if (b.live && b.started)
					Send(b, "OnGUI");

			List<KeyValuePair<Object, float>> now = doomed;
			doomed = new List<KeyValuePair<Object, float>>();
			foreach (KeyValuePair<Object, float> d in now)
			{
				if (Due(d.Value))
					DestroyNow(d.Key);
				else
					doomed.Add(d);
			}

			inFrame = false;
			if (nextLevel >= 0)
			{
				int l = nextLevel;
				nextLevel = -1;
				LoadLevel(l);
			}
			else if (async != null && async.allowSceneActivation)
				LoadLevel(async.level);

			wasHeld = held;
			Input.keys.Clear();
			Input.inputString = "";
		}

		public static void Run(float seconds)
		{
			for (int n = Mathf.RoundToInt(seconds / FrameTime); n > 0; n--)
				Frame();
		}

		public static void SetMouse(float x, float y, bool held)
		{
			Input.mousePosition = new Vector3(x, y, 0f);
			Host.held = held;
		}
		public static void PressKey(KeyCode key) { Input.keys.Add(key); }
		public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
		public static void Type(string text) { Input.inputString += text; }
		// Keeps the prefs in a file, one key and value a line, as a device keeps them between starts.
		public static void KeepPrefs(string path)
		{
			prefsFile = path;
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					string[] kv = line.Split(' ');
					Prefs[kv[0]] = int.Parse(kv[1]);
				}
		}

		internal static void SavePrefs()
		{
			if (prefsFile == null)
				return;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in Prefs)
				lines.Add(p.Key + " " + p.Value);
			File.WriteAllLines(prefsFile, lines);
		}

		public static void SetScreen(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		static bool Due(float at) { return Time.time + 1e-4f >= at; }

		internal static object Send(MonoBehaviour b, string name)
		{
			Type t = b.GetType();
			Dictionary<string, MethodInfo> d;
			if (!messages.TryGetValue(t, out d))
				messages[t] = d = new Dictionary<string, MethodInfo>();
			MethodInfo m;
			if (!d.TryGetValue(name, out m))
			{
				for (Type k = t; k != null && m == null; k = k.BaseType)
					m = k.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				d[name] = m;
			}
			return m == null ? null : m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void Added(MonoBehaviour b)
		{
			all.Add(b);
			if (inFrame && b.gameObject.activeInHierarchy)
				Wake(b);
			else
				pending.Add(b);
		}

		static void Wake(MonoBehaviour b)
		{
			b.awoken = true;
			Send(b, "Awake");
			SetLive(b);
		}

		static void Begin(MonoBehaviour b)
		{
			b.started = true;
			IEnumerator e = Send(b, "Start") as IEnumerator;
			if (e != null)
				b.StartCoroutine(e);
		}

		internal static void SetLive(MonoBehaviour b)
		{
			bool want = b.enabled && b.gameObject.activeInHierarchy && !b.destroyed;
			if (want == b.live)
				return;
			b.live = want;
			Send(b, want ? "OnEnable" : "OnDisable");
		}

		internal static void Refresh(GameObject g, bool stop)
		{
			foreach (Component c in g.comps.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null)
					continue;
				if (stop)
					StopAll(b);
				if (b.awoken)
					SetLive(b);
				else if ((inFrame || Time.frameCount > 0) && g.activeInHierarchy)
					Wake(b);
			}
			foreach (Transform k in g.transform.kids.ToArray())
				Refresh(k.gameObject, stop);
		}

		internal static Coroutine Run(MonoBehaviour b, IEnumerator e, string name)
		{
			Coroutine c = new Coroutine();
			c.owner = b;
			c.routine = e;
			c.name = name;
			routines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				c.done = true;
				return;
			}
			// Any yield other than WaitForSeconds, such as a Coroutine or AsyncOperation, resumes
			// after one frame here; Unity waits until that routine or operation finishes.
			WaitForSeconds w = c.routine.Current as WaitForSeconds;
			c.frame = Time.frameCount;
			c.wake = Time.time + (w == null ? 0f : w.seconds);
		}

		static void StopAll(MonoBehaviour b)
		{
			foreach (Coroutine c in routines)
				if (c.owner == (object)b)
					c.done = true;
		}

		internal static void Cancel(MonoBehaviour b)
		{
			foreach (Invocation i in invokes.ToArray())
				if (i.owner == (object)b)
					Cancel(i);
		}

		static void Cancel(Invocation i)
		{
			i.dead = true;
			invokes.Remove(i);
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject g = o as GameObject;
			Component c = o as Component;
			if (g != null)
			{
				if (g.transform.p != null)
					g.transform.p.kids.Remove(g.transform);
				Kill(g);
			}
			else if (c != null)
			{
				c.gameObject.comps.Remove(c);
				KillComponent(c);
			}
			else
				o.destroyed = true;
		}

		static void Kill(GameObject g)
		{
			foreach (Transform k in g.transform.kids.ToArray())
				Kill(k.gameObject);
			foreach (Component c in g.comps)
				KillComponent(c);
			g.destroyed = true;
			Objects.Remove(g);
		}

		static void KillComponent(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
			{
				StopAll(b);
				Cancel(b);
				if (b.live)
				{
					b.live = false;
					// Destroying sends only OnDisable here; Unity also calls OnDestroy.
					Send(b, "OnDisable");
				}
				all.Remove(b);
			}
			c.destroyed = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
	}

	public static class Input
	{
		internal static bool hold, down, up;
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		public static bool multiTouchEnabled = true;
		public static Vector3 mousePosition { get; internal set; }
		public static string inputString { get; internal set; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButton(int button) { return button == 0 && hold; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static string loadedLevelName { get; internal set; }
		public static void LoadLevel(int index) { Host.Load(index); }
		public static void LoadLevel(string name) { Host.Load(Host.Level(name)); }
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			AsyncOperation op = new AsyncOperation();
			op.level = Host.Level(levelName);
			if (op.level >= 0)
				Host.async = op;
			return op;
		}
		public static void Quit()
		{
			// Quit only sets a flag and prints here; Unity closes the running player.
			Host.quitRequested = true;
			Console.WriteLine("Application.Quit");
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int level;
		public bool allowSceneActivation = true;
	}

	public static class PlayerPrefs
	{
		public static int GetInt(string key)
		{
			int v;
			Host.Prefs.TryGetValue(key, out v);
			return v;
		}
		public static void SetInt(string key, int value)
		{
			Host.Prefs[key] = value;
			// Each SetInt rewrites the whole prefs file at once here when KeepPrefs gave a path;
			// Unity writes prefs to disk only on quit or PlayerPrefs.Save.
			Host.SavePrefs();
		}
	}

	public static class Resources
	{
		public static Object Load(string path)
		{
			// Only .wav files next to the program are found, always as an AudioClip; Unity's
			// Resources.Load returns any asset type under a Resources folder.
			if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".wav")))
				return null;
			AudioClip c = new AudioClip();
			c.name = path;
			return c;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
