// Stand-in for the Unity engine's own loop (not a Unity name): the one world of objects, scene loads,
// the frame loop, cloning, input and contacts. The host (host/) and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameStep = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<GameObject> destroyQueue = new List<GameObject>();
		internal static readonly Dictionary<string, Object[]> assets = new Dictionary<string, Object[]>();
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly List<Touch> touchesDown = new List<Touch>();
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingScene;
		static long frame;
		internal static bool building;
		internal static double time;
		internal static float deltaTime;

		// What the audio sources played ("music NAME", "sound NAME") and the exceptions the scripts threw.
		public static readonly List<string> Played = new List<string>();
		public static readonly List<string> Errors = new List<string>();

		public static string Scene { get; private set; }

		// How many scene loads there were: a reload of the same scene counts too.
		public static int Loads { get; private set; }

		// The scene's objects, active or not (prefabs left out).
		public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(go => go.InScene); } }

		internal sealed class Routine
		{
			public IEnumerator body;
			public double due;
			public long afterFrame;
		}

		internal sealed class Repeat
		{
			public string method;
			public double due;
			public float rate;
		}

		//----------------------------------
		// Host-facing
		//----------------------------------
		public static void Register(string scene, Action builder) { builders[scene] = builder; }

		public static bool HasScene(string scene) { return builders.ContainsKey(scene); }

		// A prefab stays out of the scene: not found, not updated, only cloned.
		public static void MakePrefab(GameObject go) { go.prefab = true; }

		public static void RegisterAssets(string path, Object[] placeholders) { assets[path] = placeholders; }

		public static void Press(KeyCode key) { keysDown.Add(key); }

		public static void Touch(float x, float y) { touchesDown.Add(new Touch(new Vector2(x, y), TouchPhase.Began)); }

		// A 2D contact between two objects, sent to both as the physics engine would.
		public static void Contact(GameObject a, GameObject b, bool trigger)
		{
			string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
			a.SendMessage(message, trigger ? (object)new Collider2D(b) : new Collision2D(b));
			b.SendMessage(message, trigger ? (object)new Collider2D(a) : new Collision2D(a));
		}

		// Runs frames until this much game time has passed.
		public static void Run(float seconds)
		{
			double end = time + seconds - 1e-6;
			while (time < end) Frame();
		}

		// Destroys every object (OnDestroy runs, as when the game quits) and starts a new world.
		public static void Reset()
		{
			do
			{
				DestroyAll(go => !go.Root.kept);
				DestroyAll(go => true);
			} while (objects.Count > 0);
			destroyQueue.Clear();
			keysDown.Clear();
			touchesDown.Clear();
			Played.Clear();
			Errors.Clear();
			pendingScene = null;
			Scene = null;
			time = 0;
			frame = 0;
			Time.timeScale = 1f;
		}

		// Loads a scene now: every object not kept by DontDestroyOnLoad is destroyed, the scene's builder runs,
		// then Awake and OnEnable for the new objects, as Unity does after deserializing a scene.
		public static void Load(string scene)
		{
			pendingScene = null;
			if (!builders.TryGetValue(scene, out Action builder))
			{
				Report("Scene '" + scene + "' couldn't be loaded: it is not registered");
				return;
			}
			DestroyAll(go => !go.Root.kept);
			Scene = scene;
			Loads++;
			building = true;
			try { builder(); }
			finally { building = false; }
			foreach (GameObject go in objects.ToList())
				foreach (Component c in go.components.ToList())
					if (c is MonoBehaviour && !c.awoken && go.Live)
						Awaken(c);
		}

		public static void Frame()
		{
			frame++;
			deltaTime = FrameStep * Time.timeScale;
			time += deltaTime;

			for (bool more = true; more; )
			{
				more = false;
				foreach (MonoBehaviour b in behaviours.ToArray())
					if (!b.started && b.awoken && b.enabled && Live(b))
					{
						b.started = true;
						Call(b, "Start");
						more = true;
					}
			}

			MonoBehaviour[] running = behaviours.Where(b => b.started).ToArray();
			foreach (MonoBehaviour b in running)
				if (b.enabled && Live(b)) Call(b, "Update");
			foreach (MonoBehaviour b in running)
				if (b.enabled && Live(b)) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in running)
				foreach (Repeat repeat in b.repeats.ToArray())
					while (Live(b) && repeat.due <= time + 1e-9)
					{
						repeat.due += repeat.rate;
						Call(b, repeat.method);
					}
			foreach (MonoBehaviour b in behaviours.ToArray())
				foreach (Routine routine in b.routines.ToArray())
					if (Live(b) && b.routines.Contains(routine) && frame > routine.afterFrame && routine.due <= time + 1e-9)
						Step(b, routine);

			keysDown.Clear();
			touchesDown.Clear();
			Flush();
		}

		// The end of a frame: pending destroys, then a pending scene load.
		static void Flush()
		{
			while (destroyQueue.Count > 0)
			{
				GameObject[] queued = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (GameObject go in queued) DestroyNow(go);
			}
			Sweep();
			if (pendingScene != null) Load(pendingScene);
		}

		//----------------------------------
		// Engine side
		//----------------------------------
		internal static void RequestScene(string scene) { pendingScene = scene; }

		static bool Live(Component c) { return c && c.gameObject.Live; }

		internal static void Awaken(Component c)
		{
			c.awoken = true;
			Call(c, "Awake");
			if (((Behaviour)c).enabled && c) Call(c, "OnEnable");
		}

		internal static void Activated(GameObject go, bool on)
		{
			foreach (Component c in go.components.ToList())
			{
				if (!(c is MonoBehaviour)) continue;
				if (on && !c.awoken) Awaken(c);
				else if (c.awoken && ((Behaviour)c).enabled) Call(c, on ? "OnEnable" : "OnDisable");
				if (!on) c.routines.Clear();
			}
			foreach (Transform child in go.transform.children.ToList())
				if (child.gameObject.active) Activated(child.gameObject, on);
		}

		static void DestroyAll(Func<GameObject, bool> which)
		{
			foreach (GameObject go in objects.ToList())
				if (ReferenceEquals(go.transform.parentTransform, null) && which(go)) DestroyNow(go);
			Sweep();
		}

		static void Sweep()
		{
			objects.RemoveAll(go => go.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void DestroyNow(GameObject root)
		{
			if (root.destroyed) return;
			List<GameObject> all = root.Hierarchy().ToList();
			foreach (GameObject go in all)
				foreach (Component c in go.components.ToList())
					if (c is MonoBehaviour && c.awoken && !go.Root.prefab)
					{
						if (go.activeInHierarchy && ((Behaviour)c).enabled) Call(c, "OnDisable");
						Call(c, "OnDestroy");
					}
			foreach (GameObject go in all)
			{
				go.destroyed = true;
				foreach (Component c in go.components)
				{
					c.destroyed = true;
					c.routines.Clear();
					c.repeats.Clear();
				}
			}
			root.transform.parent = null;
		}

		// Instantiate: clones the hierarchy with its components; references inside it point at the clones.
		internal static GameObject Clone(GameObject original, Vector3 position)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject root = CopyTree(original, null, map);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields((Component)pair.Key, (Component)pair.Value, map);
			root.transform.position = position;
			if (root.activeInHierarchy) Activated(root, true);
			return root;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name) { tag = source.tag, active = source.active };
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
				{
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					go.Attach(copy);
					map[c] = copy;
				}
			foreach (Transform child in source.transform.children)
				CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		// Copies what Unity serializes: public and [SerializeField] fields.
		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			for (Type t = source.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!field.IsPublic && field.GetCustomAttribute<SerializeField>() == null) continue;
					object value = field.GetValue(source);
					if (value is Object o && map.TryGetValue(o, out Object mapped))
						value = mapped;
					else if (value is Object[] array)
					{
						Array copied = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++)
							copied.SetValue(array[i] != null && map.TryGetValue(array[i], out Object m) ? m : array[i], i);
						value = copied;
					}
					field.SetValue(copy, value);
				}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(Component); t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(m => m.Name == name);
			return methods[(type, name)] = found;
		}

		// Calls a message on a component, whatever its access; an exception is reported and play goes on, as in Unity.
		internal static void Call(Component c, string name, object arg = null)
		{
			MethodInfo method = Method(c.GetType(), name);
			if (method == null) return;
			try { method.Invoke(c, method.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		internal static void Step(Component owner, Routine routine)
		{
			bool more;
			try { more = routine.body.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (!more)
			{
				owner.routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.due = time + (wait != null ? wait.seconds : 0);
			routine.afterFrame = frame;
		}

		internal static void Report(Exception e)
		{
			string at = (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim();
			Report(e.GetType().Name + ": " + e.Message + (string.IsNullOrEmpty(at) ? "" : " (" + at + ")"));
		}

		internal static void Report(string error)
		{
			Errors.Add(error);
			Console.WriteLine("[error] " + error);
		}
	}
}
