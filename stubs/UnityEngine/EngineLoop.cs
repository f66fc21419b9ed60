// Stand-in for the Unity engine's player loop: the host calls EngineLoop.Step (one frame) or
// EngineLoop.Run, which sends the MonoBehaviour messages (Awake, OnEnable, Start, Update,
// LateUpdate, OnDisable, OnDestroy), resumes coroutines and advances Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private static readonly List<Behaviour> awake = new List<Behaviour>();
		private static readonly HashSet<Behaviour> started = new HashSet<Behaviour>();
		private static readonly HashSet<Behaviour> awoken = new HashSet<Behaviour>();
		private static readonly List<Coroutine> running = new List<Coroutine>();
		private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		private static double lastFrame;

		/// <summary>Runs frames at about the given rate until Application.Quit is called or maxFrames have run
		/// (0: no limit). Returns the number of frames run.</summary>
		public static int Run(int maxFrames, int framesPerSecond = 60)
		{
			int frames = 0;
			double frameTime = 1.0 / framesPerSecond;
			while (!Application.quitRequested && (maxFrames <= 0 || frames < maxFrames))
			{
				double begin = clock.Elapsed.TotalSeconds;
				Step();
				frames++;
				double rest = frameTime - (clock.Elapsed.TotalSeconds - begin);
				if (rest > 0) System.Threading.Thread.Sleep(TimeSpan.FromSeconds(rest));
			}
			// Leaving the loop sends no OnApplicationQuit here, unlike Unity, which sends that
			// message when the application quits.
			return frames;
		}

		/// <summary>One frame, its delta the real time since the previous frame.</summary>
		public static void Step()
		{
			double now = clock.Elapsed.TotalSeconds;
			float dt = lastFrame == 0 ? 1f / 60 : (float)(now - lastFrame);
			Step(Math.Min(dt, 0.3333f));
		}

		/// <summary>One frame with the given unscaled delta time.</summary>
		public static void Step(float unscaledDelta)
		{
			lastFrame = clock.Elapsed.TotalSeconds;
			Time.Advance(unscaledDelta);
			foreach (Behaviour b in awake.ToArray())
			{
				if (!b.isActiveAndEnabled || started.Contains(b)) continue;
				started.Add(b);
				object r = Invoke(b, FindMethod(b.GetType(), "Start", 0), null);
				if (r is IEnumerator && b is MonoBehaviour) StartCoroutine((MonoBehaviour)b, (IEnumerator)r);
			}
			// No FixedUpdate is ever sent in this stub, while Unity calls it on its fixed time
			// step.
			Send("Update");
			foreach (Coroutine c in running.ToArray()) c.Resume(false);
			Send("LateUpdate");
			foreach (Coroutine c in running.ToArray()) c.Resume(true);
			running.RemoveAll(c => c.done);
			ProcessDestroy();
			Input.EndFrame();
		}

		private static void Send(string message)
		{
			foreach (Behaviour b in awake.ToArray())
				if (b.isActiveAndEnabled && started.Contains(b)) Invoke(b, FindMethod(b.GetType(), message, 0), null);
		}

		private static void ProcessDestroy()
		{
			float now = Time.time;
			List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= now);
			pendingDestroy.RemoveAll(p => p.Value <= now);
			foreach (KeyValuePair<Object, float> p in due) p.Key.DestroyNow();
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			owner.coroutines.Add(c);
			running.Add(c);
			c.Run();
			return c;
		}

		/// <summary>The behaviours of the object's tree that are active and enabled now.</summary>
		internal static List<Behaviour> ActiveBehaviours(GameObject go)
		{
			List<Behaviour> l = new List<Behaviour>();
			if (go != null && go.activeInHierarchy) Collect(go, l);
			return l;
		}
		private static void Collect(GameObject go, List<Behaviour> l)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components) if (c is Behaviour && ((Behaviour)c).enabled) l.Add((Behaviour)c);
			for (int i = 0; i < go.transform.childCount; i++) Collect(go.transform.GetChild(i).gameObject, l);
		}

		/// <summary>After an object was activated, deactivated, reparented or destroyed: Awake and OnEnable
		/// for what became active, OnDisable (and coroutine stop) for what stopped being active.</summary>
		internal static void ActivationChanged(GameObject go, List<Behaviour> before)
		{
			foreach (Behaviour b in before)
			{
				if (b.isActiveAndEnabled) continue;
				Invoke(b, FindMethod(b.GetType(), "OnDisable", 0), null);
				if (b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
			}
			if (go == null || !go.activeInHierarchy) return;
			List<GameObject> tree = new List<GameObject>();
			Tree(go, tree);
			foreach (GameObject g in tree)
			{
				foreach (Component c in g.components.ToArray())
				{
					Behaviour b = c as Behaviour;
					if (b == null || b.destroyed || !g.activeInHierarchy) continue;
					if (!awoken.Contains(b)) Wake(b);
					else if (b.enabled && !before.Contains(b)) Invoke(b, FindMethod(b.GetType(), "OnEnable", 0), null);
				}
			}
		}
		private static void Tree(GameObject go, List<GameObject> l)
		{
			l.Add(go);
			for (int i = 0; i < go.transform.childCount; i++) Tree(go.transform.GetChild(i).gameObject, l);
		}

		private static void Wake(Behaviour b)
		{
			awoken.Add(b);
			awake.Add(b);
			Invoke(b, FindMethod(b.GetType(), "Awake", 0), null);
			if (b.isActiveAndEnabled) Invoke(b, FindMethod(b.GetType(), "OnEnable", 0), null);
		}

		internal static void ComponentAdded(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b != null && c.gameObject.activeInHierarchy) Wake(b);
		}

		internal static void EnabledChanged(Behaviour b, bool wasActive)
		{
			if (!awoken.Contains(b)) { if (b.isActiveAndEnabled) Wake(b); return; }
			if (!wasActive && b.isActiveAndEnabled) Invoke(b, FindMethod(b.GetType(), "OnEnable", 0), null);
			else if (wasActive && !b.isActiveAndEnabled) Invoke(b, FindMethod(b.GetType(), "OnDisable", 0), null);
		}

		internal static void ComponentDestroyed(Component c, bool wasActive)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (wasActive) Invoke(b, FindMethod(b.GetType(), "OnDisable", 0), null);
			if (b is MonoBehaviour) ((MonoBehaviour)b).StopAllCoroutines();
			if (awoken.Remove(b)) Invoke(b, FindMethod(b.GetType(), "OnDestroy", 0), null);
			awake.Remove(b);
			started.Remove(b);
		}

		/// <summary>The most derived instance method of that name and parameter count, of any access.</summary>
		internal static MethodInfo FindMethod(Type type, string name, int parameters)
		{
			string key = type.FullName + ":" + name + ":" + parameters;
			MethodInfo m;
			lock (methods)
			{
				if (methods.TryGetValue(key, out m)) return m;
				for (Type t = type; m == null && t != null && t != typeof(Behaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length == parameters && !mi.IsGenericMethod) { m = mi; break; }
				methods[key] = m;
			}
			return m;
		}

		/// <summary>Calls a message; an exception is logged as the engine does, and the loop goes on.</summary>
		internal static object Invoke(object target, MethodInfo m, object[] args)
		{
			if (m == null) return null;
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
			return null;
		}

		internal static void Forget(Coroutine c) { running.Remove(c); }

		/// <summary>Destroys every object of the running scene, as loading an empty scene does.</summary>
		public static void UnloadScene()
		{
			foreach (GameObject go in GameObject.sceneObjects.ToArray()) if (go.transform.parent == null) go.DestroyNow();
			pendingDestroy.Clear();
			Application.quitRequested = false;
		}
	}

	public static class Time
	{
		private static float scale = 1;
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }
		internal static void Advance(float unscaled)
		{
			frameCount++;
			unscaledDeltaTime = unscaled;
			deltaTime = unscaled * scale;
			unscaledTime += unscaled;
			time += deltaTime;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public virtual bool isDone { get; internal set; }
		public virtual float progress { get; internal set; }
	}

	/// <summary>A running coroutine: a stack of nested IEnumerators and what the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		private readonly MonoBehaviour owner;
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private readonly IEnumerator routine;
		private object waitFor;
		private float resumeAt;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; stack.Push(routine); }
		internal bool Runs(IEnumerator r) { return routine == r; }
		internal void Stop()
		{
			done = true;
			owner.coroutines.Remove(this);
			EngineLoop.Forget(this);
		}

		internal void Resume(bool endOfFrame)
		{
			if (done) return;
			if (waitFor is WaitForEndOfFrame != endOfFrame) return;
			if (waitFor is WaitForSeconds && Time.time < resumeAt) return;
			if (waitFor is Coroutine && !((Coroutine)waitFor).done) return;
			if (waitFor is AsyncOperation && !((AsyncOperation)waitFor).isDone) return;
			Run();
		}

		/// <summary>Runs the top enumerator until it yields something to wait for; a yielded IEnumerator
		/// runs at once as a nested routine.</summary>
		internal void Run()
		{
			waitFor = null;
			while (!done && stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); Stop(); return; }
				if (done) return;
				if (!more) { stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator) { stack.Push((IEnumerator)y); continue; }
				waitFor = y;
				if (y is WaitForSeconds) resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
			if (!done) Stop();
		}
	}
}
