// Stand-in of the game engine's player loop. The start (Player) registers how each scene is built,
// loads one and calls Step() for each frame; a frame is one fixed step of game time. Messages reach
// the scripts by reflection, only enabled scripts of active objects, in the order they were created.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>Game time of one frame at time scale 1.</summary>
		public const float FrameTime = 0.02f;

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static List<Object> toDestroy = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<PendingInvoke> invokes = new List<PendingInvoke>();
		static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static bool building;
		internal static string sceneToLoad;

		/// <summary>The scene now loaded, how many loads so far, and the count of script errors caught since
		/// the start.</summary>
		public static string SceneName { get; private set; }
		public static int Loads { get; private set; }
		public static int Errors { get; private set; }
		public static bool QuitRequested { get; internal set; }

		internal class PendingInvoke
		{
			public MonoBehaviour owner;
			public string method;
			public double at;
		}

		/// <summary>Every object of the scene, templates left out, in creation order.</summary>
		public static IEnumerable<GameObject> SceneObjects
		{
			get { return objects.Where(o => !o.destroyed); }
		}

		public static void RegisterScene(string name, Action build)
		{
			builders[name] = build;
		}

		/// <summary>Takes an object and its children out of the scene: a template to copy from.</summary>
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Hierarchy(go))
			{
				g.isPrefab = true;
				objects.Remove(g);
				foreach (Component c in g.components)
					if (c is MonoBehaviour) behaviours.Remove((MonoBehaviour)c);
			}
			return go;
		}

		internal static List<GameObject> Hierarchy(GameObject root)
		{
			List<GameObject> all = new List<GameObject> { root };
			for (int i = 0; i < all.Count; i++)
				foreach (Transform c in all[i].transform.children) all.Add(c.gameObject);
			return all;
		}

		/// <summary>Builds the named scene in place of the current one.</summary>
		public static void LoadNow(string name)
		{
			foreach (GameObject o in objects) Kill(o);
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			invokes.Clear();
			toDestroy.Clear();
			sceneToLoad = null;
			SceneName = name;
			Loads++;
			building = true;
			try
			{
				builders[name]();
			}
			finally
			{
				building = false;
			}
			foreach (MonoBehaviour b in behaviours.ToArray()) Awaken(b);
		}

		internal static void Awaken(MonoBehaviour b)
		{
			if (building || b.awoken || b.gameObject.isPrefab || !b.gameObject.activeInHierarchy) return;
			b.awoken = true;
			Send(b, "Awake");
		}

		/// <summary>One frame: Awake and Start where due, FixedUpdate and physics, Update, coroutines and
		/// invokes, animations, then the destructions and the scene load asked for during the frame.</summary>
		public static void Step()
		{
			if (sceneToLoad != null) LoadNow(sceneToLoad);
			float dt = FrameTime * Time.timeScale;
			Time.deltaTime = dt;
			Time.timeValue += dt;
			foreach (MonoBehaviour b in Live())
			{
				Awaken(b);
				if (!b.started && Runs(b))
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			if (dt > 0)
			{
				Time.fixedTimeValue += dt;
				foreach (MonoBehaviour b in Live()) if (Runs(b)) Send(b, "FixedUpdate");
				Physics.Step(dt);
			}
			foreach (MonoBehaviour b in Live()) if (b.started && Runs(b)) Send(b, "Update");
			RunCoroutines();
			foreach (PendingInvoke p in invokes.ToArray())
			{
				if (p.owner.destroyed) invokes.Remove(p);
				else if (p.at <= Time.timeValue)
				{
					invokes.Remove(p);
					Send(p.owner, p.method);
				}
			}
			foreach (Animation a in SceneObjects.ToArray().Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Animation>()))
				a.Advance(dt);
			Input.EndFrame();
			foreach (Object o in toDestroy.ToArray())
			{
				if (o is GameObject) foreach (GameObject g in Hierarchy((GameObject)o)) Kill(g);
				else if (o is Component && !(o is Transform)) o.destroyed = true;
			}
			toDestroy.Clear();
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			if (g.transform.parent != null && !g.transform.parent.destroyed) g.transform.parent.children.Remove(g.transform);
		}

		static MonoBehaviour[] Live()
		{
			return behaviours.Where(b => !b.destroyed).ToArray();
		}

		static bool Runs(MonoBehaviour b)
		{
			return !b.destroyed && !b.dying && b.enabled && b.gameObject.activeInHierarchy;
		}

		static MethodInfo Find(Type t, string name, int args)
		{
			MethodInfo m;
			if (!methods.TryGetValue((t, name, args), out m))
			{
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
				methods[(t, name, args)] = m;
			}
			return m;
		}

		/// <summary>Calls a message on one script; an IEnumerator answer runs as a coroutine. A script's
		/// exception is printed and counted, and the frame goes on, as in the engine.</summary>
		internal static bool Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = Find(b.GetType(), message, args.Length);
			if (m == null) return false;
			try
			{
				object r = m.Invoke(b, args);
				if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				Errors++;
				Console.Error.WriteLine("Script error in " + b.GetType().Name + "." + message + " on " + b.name + ": " + e.InnerException);
			}
			return true;
		}

		/// <summary>Calls the method on every enabled script of the object, as SendMessage does.</summary>
		public static bool SendMessage(GameObject go, string message, params object[] args)
		{
			bool found = false;
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
				if (!b.destroyed && !b.dying) found |= Send(b, message, args);
			return found;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				c.done = true;
				Errors++;
				Console.Error.WriteLine("Script error in a coroutine of " + c.owner.GetType().Name + ": " + e);
				return;
			}
			object y = c.routine.Current;
			c.waitingOn = y;
			c.waitUntil = y is WaitForSeconds ? Time.timeValue + ((WaitForSeconds)y).seconds : Time.timeValue;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.owner.destroyed)
				{
					coroutines.Remove(c);
					continue;
				}
				if (c.waitingOn is Coroutine && !((Coroutine)c.waitingOn).done) continue;
				if (c.waitingOn is WWW && !((WWW)c.waitingOn).isDone) continue;
				if (c.waitUntil <= Time.timeValue + 1e-6) Advance(c);
			}
		}

		internal static void StopCoroutinesUnder(GameObject go)
		{
			HashSet<GameObject> under = new HashSet<GameObject>(Hierarchy(go));
			foreach (Coroutine c in coroutines)
				if (under.Contains(c.owner.gameObject)) c.done = true;
		}

		/// <summary>Copies a hierarchy into the scene; the map leads from each original object and component
		/// to its copy.</summary>
		internal static Dictionary<Object, Object> CloneHierarchy(GameObject root)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> originals = Hierarchy(root);
			List<MonoBehaviour> created = new List<MonoBehaviour>();
			foreach (GameObject o in originals)
			{
				GameObject copy = new GameObject(o == root ? o.name + "(Clone)" : o.name);
				copy.tag = o.tag;
				copy.activeSelfValue = o.activeSelfValue;
				map[o] = copy;
				Transform t = copy.transform;
				if (o.transform is RectTransform)
				{
					t = copy.AddComponent<RectTransform>();
					((RectTransform)t).sizeDelta = ((RectTransform)o.transform).sizeDelta;
				}
				t.localPosition = o.transform.localPosition;
				t.localRotation = o.transform.localRotation;
				t.localScale = o.transform.localScale;
				map[o.transform] = t;
				if (o != root)
				{
					t.parentValue = (Transform)map[o.transform.parent];
					t.parentValue.children.Add(t);
				}
				else
				{
					t.localPosition = o.transform.position;
					t.localRotation = o.transform.rotation;
				}
				foreach (Component c in o.components.Skip(1))
				{
					if (c.destroyed) continue;
					Component cc = c.CloneFor(copy);
					copy.Attach(cc);
					map[c] = cc;
					if (cc is MonoBehaviour) created.Add((MonoBehaviour)cc);
				}
			}
			foreach (Object v in map.Values.ToArray())
				if (v is Component) ((Component)v).Remap(map);
			foreach (MonoBehaviour b in created) Awaken(b);
			return map;
		}
	}

	public static class Time
	{
		internal static double timeValue;
		internal static double fixedTimeValue;

		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float time { get { return (float)timeValue; } }
		public static float fixedTime { get { return (float)fixedTimeValue; } }
	}
}
