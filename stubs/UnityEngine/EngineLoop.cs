// Stand-in for the Unity engine: EngineLoop, the public frame loop that does the engine's part for the host program and tests.
// RunFrame() runs one frame of FrameTime seconds (RunFrame(seconds): a frame of that length): Time advances, then Start
// (once, before a script's first Update), FixedUpdate, coroutines after WaitForFixedUpdate, Update, due Invokes, coroutines
// after null/WaitForSeconds/WWW/AsyncOperation/nested coroutines, LateUpdate, coroutines after WaitForEndOfFrame; then
// Destroy()ed objects go and a level asked for with Application.LoadLevel(Async) is loaded.
// RunFrames(n) runs n frames (fewer if Application.Quit() was called) and returns how many ran. RunUntil(condition,
// timeoutSeconds) runs frames until the condition holds (true) or the time passes (false), each frame as long as the real
// time it took, so game timers keep pace with real downloads. PressKey(key) holds a key down during the next frame.
// Pointer(screenPoint, pressed) holds the pointer (the button "Fire1", the mouse, one touch) at a screen point, pressed or
// released, from the next frame on: a frame that finds it newly pressed or released has the button's down or up edge.
// Quitting tells whether Application.Quit() was called. LevelLoaded(name) lets the host build a loaded level's objects
// (the scenes are not in the repository). Reset() destroys every object and starts time and levels again.
// An exception thrown from a script's callback or coroutine is logged and the loop goes on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static float FrameTime = 1f / 30f;
		public static bool Quitting { get; internal set; }
		public static event Action<string> LevelLoaded;

		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static string pendingLevel;
		static AsyncOperation pendingOp;
		static int pendingFrame;

		internal sealed class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float time, repeat;
		}

		public static void PressKey(KeyCode key) { pressed.Add(key); }

		public static void Pointer(Vector3 screenPoint, bool pressed) { Input.Pointer(screenPoint, pressed); }

		public static void RunFrame() { RunFrame(FrameTime); }

		public static void RunFrame(float seconds)
		{
			Time.Advance(seconds);
			Input.BeginFrame(pressed);
			pressed.Clear();
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour b in all)
				if (Ready(b, false)) { b.started = true; Call(b, "Start"); }
			Each(all, "FixedUpdate");
			StepCoroutines(1);
			Each(all, "Update");
			RunInvokes();
			StepCoroutines(0);
			Each(all, "LateUpdate");
			StepCoroutines(2);
			ProcessDestroys();
			ProcessLevel();
			Input.EndFrame();
			behaviours.RemoveAll(b => b.destroyed);
			sceneObjects.RemoveAll(g => g.destroyed);
			coroutines.RemoveAll(c => c.done);
			Time.frameCount++;
		}

		public static int RunFrames(int count)
		{
			int n = 0;
			for (; n < count && !Quitting; n++) RunFrame();
			return n;
		}

		public static bool RunUntil(Func<bool> condition, float timeoutSeconds)
		{
			System.Diagnostics.Stopwatch clock = System.Diagnostics.Stopwatch.StartNew();
			double last = 0;
			while (!condition())
			{
				if (Quitting || clock.Elapsed.TotalSeconds > timeoutSeconds) return false;
				Thread.Sleep(1);
				double now = clock.Elapsed.TotalSeconds;
				RunFrame((float)(now - last));
				last = now;
			}
			return true;
		}

		public static void Reset()
		{
			foreach (GameObject go in sceneObjects.ToArray()) if (go.transform.m_parent == null) DestroyNow(go);
			sceneObjects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); destroys.Clear(); pressed.Clear();
			pendingLevel = null; pendingOp = null; Quitting = false;
			Application.SetLoadedLevel("");
			Application.isLoadingLevel = false;
			Time.Restart();
			Input.Reset();
		}

		static bool Ready(MonoBehaviour b, bool started)
		{
			return !b.destroyed && b.started == started && b.awoken && b.m_enabled && b.go != null && b.go.running;
		}

		static void Each(MonoBehaviour[] all, string method)
		{
			foreach (MonoBehaviour b in all) if (Ready(b, true)) Call(b, method);
		}

		// --- callbacks found by name, whatever their access ---

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name, bool withArgument)
		{
			if (methods.TryGetValue((type, name, withArgument), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (n == 1 && withArgument) { found = m; break; }
					if (n == 0 && found == null) found = m;
				}
			methods[(type, name, withArgument)] = found;
			return found;
		}

		internal static void Call(MonoBehaviour b, string name) { Invoke(b, FindMethod(b.GetType(), name, false), null); }

		static void Invoke(MonoBehaviour b, MethodInfo m, object arg)
		{
			if (m == null) return;
			try
			{
				object r = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is IEnumerator e && Object.Alive(b)) StartCoroutine(b, e, m.Name);
			}
			catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException ?? ex); }
			catch (ArgumentException ex) { Debug.LogException(ex); }
		}

		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.running) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				MethodInfo m = FindMethod(b.GetType(), name, true);
				if (m != null) { any = true; Invoke(b, m, value); }
			}
			return any;
		}

		// --- activation ---

		internal static void Wake(MonoBehaviour b)
		{
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.m_enabled && !b.destroyed && b.go.running) Call(b, "OnEnable");
		}

		internal static void Activated(GameObject go, bool active)
		{
			foreach (Component c in go.components.ToArray())
			{
				if (!(c is MonoBehaviour b) || b.destroyed) continue;
				if (active) Wake(b);
				else
				{
					if (b.awoken && b.m_enabled) Call(b, "OnDisable");
					StopCoroutines(b, x => true);
				}
			}
			foreach (Transform t in go.transform.children.ToArray())
				if (t.go.m_active) Activated(t.go, active);
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in sceneObjects.ToArray()) if (!go.destroyed) yield return go;
		}

		// --- coroutines: phase 0 after Update, 1 after FixedUpdate, 2 at the end of the frame ---

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.go == null || !owner.go.running)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = name };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in coroutines) if (c.owner == (object)owner && which(c)) c.done = true;
		}

		static void Step(Coroutine c)
		{
			c.steppedFrame = Time.frameCount;
			c.wait = null;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception ex) { Debug.LogException(ex); more = false; }
			if (c.done) return;
			if (!more)
			{
				c.done = true;
				if (c.waiter != null && !c.waiter.done && c.waiter.wait == c && Object.Alive(c.waiter.owner)) Step(c.waiter);
				return;
			}
			object y = c.routine.Current;
			if (y is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
			else if (y is IEnumerator nested) y = StartCoroutine(c.owner, nested, null);
			if (y is Coroutine child) { if (child.done) y = null; else child.waiter = c; }
			c.wait = y;
		}

		static bool Due(Coroutine c, int phase)
		{
			object w = c.wait;
			if (w is WaitForEndOfFrame) return phase == 2;
			if (w is WaitForFixedUpdate) return phase == 1 && c.steppedFrame != Time.frameCount;
			if (phase != 0) return false;
			if (w is WaitForSeconds) return Time.time >= c.resumeAt;
			if (w is Coroutine child) return child.done;
			if (w is WWW www) return www.isDone;
			if (w is AsyncOperation op) return op.isDone;
			return c.steppedFrame != Time.frameCount;
		}

		static void StepCoroutines(int phase)
		{
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (!Object.Alive(c.owner) || !c.owner.go.running) { c.done = true; continue; }
				if (Due(c, phase)) Step(c);
			}
		}

		// --- Invoke ---

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, repeat = repeat });
		}

		static void RunInvokes()
		{
			foreach (Invocation i in invokes.ToArray())
			{
				if (!Object.Alive(i.owner)) { invokes.Remove(i); continue; }
				if (i.time > Time.time || !invokes.Contains(i)) continue;
				if (i.repeat > 0f) i.time += i.repeat; else invokes.Remove(i);
				MethodInfo m = FindMethod(i.owner.GetType(), i.method, false);
				if (m == null) Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
				else Invoke(i.owner, m, null);
			}
		}

		// --- Destroy ---

		internal static void QueueDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time) { destroys.Remove(d); DestroyNow(d.Key); }
		}

		internal static void DestroyNow(Object obj)
		{
			if (!Object.Alive(obj)) return;
			if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'."); return; }
			if (obj is GameObject go)
			{
				List<Transform> all = go.transform.GetAll();
				if (go.running) Activated(go, false);
				foreach (Transform t in all)
					foreach (Component c in t.go.components.ToArray())
						if (c is MonoBehaviour b && b.awoken && !b.destroyed) Call(b, "OnDestroy");
				if (go.transform.m_parent != null) go.transform.m_parent.children.Remove(go.transform);
				go.transform.m_parent = null;
				foreach (Transform t in all)
				{
					foreach (Component c in t.go.components) c.destroyed = true;
					t.go.destroyed = true;
				}
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b && b.awoken && c.go != null && c.go.running)
				{
					if (b.m_enabled) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				if (c.go != null) c.go.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}

		// --- levels ---

		internal static AsyncOperation LoadLevel(string name, bool async)
		{
			pendingLevel = name;
			pendingOp = new AsyncOperation();
			pendingFrame = Time.frameCount + (async ? 1 : 0);
			Application.isLoadingLevel = true;
			return pendingOp;
		}

		static void ProcessLevel()
		{
			if (pendingLevel == null || Time.frameCount < pendingFrame) return;
			string name = pendingLevel;
			AsyncOperation op = pendingOp;
			pendingLevel = null; pendingOp = null;
			foreach (GameObject go in SceneObjects())
				if (go.transform.m_parent == null && !go.keepOnLoad) DestroyNow(go);
			Application.SetLoadedLevel(name);
			Application.isLoadingLevel = false;
			Time.levelStart = Time.time;
			op.m_done = true;
			try { LevelLoaded?.Invoke(name); } catch (Exception ex) { Debug.LogException(ex); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (!b.destroyed && b.go.running) Invoke(b, FindMethod(b.GetType(), "OnLevelWasLoaded", true), Application.loadedLevel);
		}
	}
}
