// Stand-in for the engine's runtime (UnityEngine), headless: the frame loop, message dispatch by name, Invoke timers,
// coroutines, end-of-frame Destroy, Instantiate, scene loading through a registry that the player fills.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public class Invocation
		{
			public MonoBehaviour target;
			public string method;
			public float due;
		}

		/// <summary>Scene builders by name; the player fills it. A builder makes the scene's objects.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>Where everything the game prints goes.</summary>
		public static Action<string> output = Console.WriteLine;
		/// <summary>Game time of one frame, fixed so that runs repeat.</summary>
		public static float step = 1f / 30f;
		public static bool quit;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static bool loading;
		static string nextScene;

		public static void Log(string line) { output(line); }

		/// <summary>All live scene objects (not prefabs), active or not.</summary>
		public static IEnumerable<GameObject> sceneObjects { get { return objects.ToArray(); } }

		/// <summary>Makes a template of an object built in code: out of the scene, never updated nor found; Instantiate gives
		/// an active clone.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
			{
				t.gameObject.isPrefab = true;
				objects.Remove(t.gameObject);
			}
			return go;
		}

		/// <summary>Empties the engine: no objects, timers, prefs file or time.</summary>
		public static void Reset()
		{
			objects.Clear(); invokes.Clear(); coroutines.Clear(); doomed.Clear();
			nextScene = null; quit = false; loading = false;
			Time.Reset();
			DG.Tweening.DOTween.Clear();
			Application.loadedLevelName = "";
			// A new run starts the game's own statics (instances, flags) afresh, as a new process would.
			if (initialStatics == null)
			{
				initialStatics = new Dictionary<FieldInfo, object>();
				foreach (Type t in typeof(Engine).Assembly.GetTypes().Where(t => !t.Name.Contains("<") && !t.IsGenericTypeDefinition && (t.Namespace == null || !t.Namespace.StartsWith("UnityEngine") && !t.Namespace.StartsWith("DG"))))
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
					foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => !f.IsLiteral && !f.IsInitOnly))
						initialStatics[f] = f.GetValue(null);
				}
			}
			foreach (KeyValuePair<FieldInfo, object> f in initialStatics) f.Key.SetValue(null, f.Value);
		}

		static Dictionary<FieldInfo, object> initialStatics;

		/// <summary>Loads the scene at once (as the first scene of a run).</summary>
		public static void LoadScene(string name)
		{
			nextScene = name;
			EndOfFrame();
		}

		internal static void RequestScene(string name) { nextScene = name; }

		public static void Frame()
		{
			Time.Advance();
			foreach (Component c in Live()) if (!c.started && c is MonoBehaviour && ((Behaviour)c).enabled) { c.started = true; Send(c, "Start"); }
			foreach (Component c in Live()) if (c.started && ((Behaviour)c).enabled) Send(c, "Update");
			// Physics advances once per frame by that frame's time, and no FixedUpdate message is
			// ever sent. The engine instead steps physics and calls FixedUpdate on its own fixed
			// timestep, which can happen several times in a frame or not at all.
			Physics2D.Simulate(Time.deltaTime);
			RunInvokes();
			RunCoroutines();
			foreach (Component c in Live()) if (c.started && ((Behaviour)c).enabled) Send(c, "LateUpdate");
			DG.Tweening.DOTween.Tick(Time.deltaTime);
			GUI.BeginFrame();
			// OnGUI runs once per frame here, whereas the engine calls it at least twice per frame
			// (layout and repaint) and again for each input event.
			foreach (Component c in Live()) if (c.started && ((Behaviour)c).enabled) Send(c, "OnGUI");
			EndOfFrame();
			Input.EndFrame();
		}

		static List<Component> Live()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Cast<Component>().Where(c => !c.destroyed && c.awoken).ToList();
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).ToList())
			{
				if (!invokes.Contains(i)) continue;
				invokes.Remove(i);
				if (i.target == null) continue;
				if (Method(i.target.GetType(), i.method) == null)
					Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
				else
					Send(i.target, i.method);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			if (routine == null) { c.done = true; return c; }
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToList()) if (!c.done && (c.waiting == null || !c.waiting())) Step(c);
			coroutines.RemoveAll(c => c.done);
		}

		static void Step(Coroutine c)
		{
			if (c.owner == null || !c.owner.gameObject.activeInHierarchy) { c.done = true; return; }
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { c.done = true; return; }
			object y = c.routine.Current;
			c.waiting = null;
			// Only a yielded object with a public isDone property holds the routine back, and only
			// while that property is false. Anything else resumes it on the next frame, such as
			// null, a number or the Coroutine from a nested StartCoroutine, which has no such
			// property. The engine instead waits for a nested coroutine to finish.
			if (y != null && y.GetType().GetProperty("isDone") != null)
			{
				PropertyInfo p = y.GetType().GetProperty("isDone");
				c.waiting = () => !(bool)p.GetValue(y);
			}
		}

		/// <summary>The message's method as the engine finds it: the most-derived declaration, private ones included.</summary>
		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1 && !x.IsGenericMethod).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
			methods[key] = m;
			return m;
		}

		/// <summary>Sends a message to one component; a method that returns IEnumerator runs as a coroutine.</summary>
		public static void Send(Component c, string message, object arg = null)
		{
			IEnumerator routine = Call(c, message, arg) as IEnumerator;
			if (routine != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(routine);
		}

		/// <summary>Calls the message's method and gives back what it returns; an exception is logged, as the engine does.</summary>
		internal static object Call(Component c, string message, object arg = null)
		{
			MethodInfo m = c == null ? null : Method(c.GetType(), message);
			if (m == null) return null;
			try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			return null;
		}

		internal static void Wake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Send(c, "Awake");
			if (!c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled)) Send(c, "OnEnable");
		}

		internal static void Activate(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToList())
				if (!c.awoken) Wake(c);
				else if (!(c is Behaviour) || ((Behaviour)c).enabled) Send(c, "OnEnable");
			foreach (Transform t in go.transform.children.ToList()) Activate(t.gameObject);
		}

		internal static void Deactivate(GameObject go)
		{
			if (loading) return;
			foreach (Coroutine r in coroutines.Where(r => r.owner.go == go)) r.done = true;
			foreach (Component c in go.components.ToList())
				if (c.awoken && (!(c is Behaviour) || ((Behaviour)c).enabled)) Send(c, "OnDisable");
			foreach (Transform t in go.transform.children.ToList()) if (t.gameObject.activeSelf) Deactivate(t.gameObject);
		}

		internal static void QueueDestroy(Object o, float when) { doomed.Add(new KeyValuePair<Object, float>(o, when)); }

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = o as Component;
				if (c != null)
				{
					if (c.awoken && c.go.activeInHierarchy)
					{
						if (!(c is Behaviour) || ((Behaviour)c).enabled) Send(c, "OnDisable");
						Send(c, "OnDestroy");
					}
					c.go.components.Remove(c);
				}
				o.destroyed = true;
				return;
			}
			bool wasActive = go.activeInHierarchy;
			foreach (Transform t in go.transform.children.ToList()) DestroyNow(t.gameObject);
			foreach (Component c in go.components.ToList())
				if (c.awoken)
				{
					if (wasActive && (!(c is Behaviour) || ((Behaviour)c).enabled)) Send(c, "OnDisable");
					Send(c, "OnDestroy");
				}
			foreach (Component c in go.components) c.destroyed = true;
			invokes.RemoveAll(i => i.target != null && i.target.go == go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			go.destroyed = true;
			objects.Remove(go);
		}

		static void EndOfFrame()
		{
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList())
			{
				doomed.Remove(d);
				DestroyNow(d.Key);
			}
			if (nextScene == null) return;
			string name = nextScene;
			nextScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
			doomed.RemoveAll(d => d.Key.destroyed);
			Application.loadedLevelName = name;
			Log("[scene] " + name);
			List<GameObject> before = objects.ToList();
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject g in objects.Except(before).Where(g => g.transform.parent == null).ToList()) Activate(g);
		}

		/// <summary>Instantiate: clones the whole hierarchy, its components' public and [SerializeField] fields, and points
		/// references inside the original at their clones.</summary>
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			bool wasLoading = loading;
			loading = true;
			GameObject copy = CloneTree(source, null, map);
			loading = wasLoading;
			foreach (KeyValuePair<Object, Object> pair in map.ToList()) if (pair.Key is Component) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = source.name + "(Clone)";
			copy.transform.position = source.transform.position;
			copy.transform.localScale = source.transform.lossyScale;
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			if (!loading) Activate(copy);
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			map[source] = copy;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.self = source.self;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParent(parent, false);
			foreach (Component c in source.components.Skip(1)) map[c] = copy.AddComponent(c.GetType());
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
			{
				bool engineType = t.Namespace != null && t.Namespace.StartsWith("UnityEngine");
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (t == typeof(Transform) && f.FieldType == typeof(List<Transform>) || f.Name.Contains("parentTransform")) continue;
					if (!engineType && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			Send(to, "OnCloned", from);
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (o != null && map.ContainsKey(o)) return map[o];
			Array array = value as Array;
			if (array != null && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = value as IList;
			if (list != null && value.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}

}
