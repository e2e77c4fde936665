// Stand-in for the Unity engine's player loop: the scene, the frame, messages, coroutines, prefabs,
// level loading and clicks. The host builds each level in code through SceneBuilder and runs Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// Called with the level's name when Application.LoadLevel takes effect; it builds the scene.
		public static Action<string> SceneBuilder;
		/// What OnGUI drew in the last frame.
		public static readonly List<Drawing> Drawn = new List<Drawing>();

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float when)> destroys = new List<(Object, float)>();
		internal static string levelToLoad;
		internal static Vector2? click;
		static List<(MonoBehaviour owner, IEnumerator routine, float wake, int frame)> routines = new List<(MonoBehaviour, IEnumerator, float, int)>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		static float fixedTime;
		static int frameCount;

		public static IReadOnlyList<GameObject> Objects { get { return scene; } }

		/// Keeps the object out of the scene: it gets no messages, and Instantiate makes live copies of it.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			scene.Remove(go);
			return go;
		}

		/// A click at a GUI point (y down from the top) for the next frame.
		public static void Click(Vector2 point)
		{
			click = point;
			Input.mousePosition = new Vector3(point.x, Screen.height - point.y, 0);
		}

		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			foreach (var c in Live())
				if (!c.started) { c.started = true; Send(c, "Start"); }
			if (click != null && Camera.main) MouseDown();
			fixedTime += Time.deltaTime;
			while (fixedTime >= Time.fixedDeltaTime - 1e-6f)
			{
				fixedTime -= Time.fixedDeltaTime;
				SendAll("FixedUpdate");
				Physics.Step();
			}
			SendAll("Update");
			RunRoutines();
			Camera.current = Camera.main;
			SendAll("OnWillRenderObject");
			Camera.current = null;
			GUI.BeginFrame();
			SendAll("OnGUI");
			click = null;
			foreach (var d in destroys.ToArray())
				if (d.when <= Time.time) { destroys.Remove(d); Remove(d.obj); }
			if (levelToLoad != null) Load();
			Input.EndFrame();
		}

		static void Load()
		{
			foreach (var go in scene.ToArray()) Remove(go);
			destroys.Clear();
			Application.loadedLevelName = levelToLoad;
			levelToLoad = null;
			SceneBuilder(Application.loadedLevelName);
		}

		static void Remove(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) c.gameObject.components.Remove(c);
			if (obj is GameObject go)
			{
				foreach (var part in go.components) part.destroyed = true;
				scene.Remove(go);
			}
		}

		/// The enabled components of the active objects in the scene, as they stand now.
		internal static List<Component> Live()
		{
			var list = new List<Component>();
			foreach (var go in scene.ToArray()) list.AddRange(go.components.FindAll(Runs));
			return list;
		}

		/// An enabled component of an active object in the scene.
		static bool Runs(Component c) { return !c.destroyed && c.gameObject.live && (!(c is Behaviour b) || b.enabled); }

		/// Checked again at each call, since an earlier message may have destroyed or disabled it.
		static void SendAll(string message)
		{
			foreach (var c in Live())
				if (c.started && Runs(c)) Send(c, message);
		}

		static void MouseDown()
		{
			var ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			Collider best = null;
			float nearest = float.MaxValue;
			foreach (var c in Live())
				if (c is Collider col && col.Raycast(ray, out RaycastHit hit, float.MaxValue) && hit.distance < nearest)
				{
					nearest = hit.distance;
					best = col;
				}
			if (best) foreach (var c in best.gameObject.components.ToArray()) Send(c, "OnMouseDown");
		}

		/// Runs Awake the first time the component's object is live, and OnEnable when it is enabled too.
		internal static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
			if (!(c is Behaviour b) || b.enabled) Send(c, "OnEnable");
		}

		/// The message declared nearest to the most derived class, private ones included.
		internal static MethodInfo FindMessage(Type type, string name)
		{
			if (messages.TryGetValue((type, name), out var found)) return found;
			MethodInfo m = null;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			return messages[(type, name)] = m;
		}

		internal static void Send(Component c, string name, params object[] args)
		{
			var m = FindMessage(c.GetType(), name);
			if (m == null) return;
			try
			{
				m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator routine)
		{
			Step((owner, routine, 0, frameCount));
		}

		static void Step((MonoBehaviour owner, IEnumerator routine, float wake, int frame) r)
		{
			routines.Remove(r);
			if (!r.routine.MoveNext()) return;
			float wake = r.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add((r.owner, r.routine, wake, frameCount));
		}

		static void RunRoutines()
		{
			foreach (var r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.live) routines.Remove(r);
				else if (r.frame < frameCount && Time.time >= r.wake)
				{
					try { Step(r); }
					catch (Exception e) { Debug.LogException(e); }
				}
			}
		}

		/// A live copy of a GameObject: its components with their field values, references to the
		/// original and its parts pointed at the copy.
		internal static GameObject Copy(GameObject original)
		{
			var copy = new GameObject(original.name);
			copy.SetActive(false);
			copy.tag = original.tag;
			var map = new Dictionary<object, object> { [original] = copy };
			foreach (var c in original.components)
			{
				if (c is Transform) { map[c] = copy.transform; continue; }
				var part = (Component)Activator.CreateInstance(c.GetType(), true);
				part.gameObject = copy;
				copy.components.Add(part);
				map[c] = part;
			}
			foreach (var c in original.components)
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						var value = f.GetValue(c);
						f.SetValue(map[c], value != null && map.TryGetValue(value, out var mapped) ? mapped : value);
					}
			copy.SetActive(true);
			return copy;
		}
	}
}
