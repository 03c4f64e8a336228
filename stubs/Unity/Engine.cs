// Stand-in for the Unity host's player loop. Engine.Run(seconds) is the one member Unity itself
// lacks: it is the host's clock, stepping frames of 1/30 s (Start, Update, timers and coroutines,
// LateUpdate, OnGUI, then the destroys and the scene load of the frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Steps fixed frames of 1/30 s, whereas Unity's frame time follows the real clock, and never
	/// calls FixedUpdate, which Unity does call.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 30f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> components = new List<Component>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingScene;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Runs frames for the given seconds of unscaled time (one frame at least).</summary>
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Ceiling(seconds / FrameTime - 0.001));
			for (int i = 0; i < frames; i++) Frame();
		}

		static void Frame()
		{
			Time.unscaledDeltaTime = FrameTime;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour mb in live)
			{
				if (!IsLive(mb)) continue;
				if (!mb.started) { mb.started = true; Call(mb, "Start"); }
				if (IsLive(mb)) Call(mb, "Update");
			}
			foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
				if (!mb.destroyed && mb.gameObject.activeInHierarchy) Timers(mb);
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "LateUpdate");
			GUI.labels.Clear();
			// OnGUI runs once per frame here, while Unity may call it several times a frame, once
			// for each GUI event.
			foreach (MonoBehaviour mb in Live()) if (mb.started) Call(mb, "OnGUI");
			EndOfFrame();
		}

		static List<MonoBehaviour> Live() { return components.OfType<MonoBehaviour>().Where(IsLive).ToList(); }
		static bool IsLive(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

		static void Timers(MonoBehaviour mb)
		{
			for (int i = 0; i < mb.invokes.Count; i++)
			{
				var inv = mb.invokes[i];
				if (inv.due > Time.time + 0.0001f) continue;
				if (inv.repeat > 0) mb.invokes[i] = (inv.method, inv.due + inv.repeat, inv.repeat);
				else mb.invokes.RemoveAt(i--);
				Call(mb, inv.method);
				if (mb.destroyed) return;
			}
			foreach (Coroutine c in mb.coroutines.ToList())
				if (c.resumeAt <= Time.time + 0.0001f) Step(mb, c);
		}

		internal static void Step(MonoBehaviour mb, Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); more = false; }
			if (!more) { mb.coroutines.Remove(c); return; }
			// Only WaitForSeconds delays a coroutine in this stub; any other yielded value resumes
			// it the next frame, even a nested coroutine that Unity would wait for.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
		}

		static void EndOfFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				Object o = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(o);
			}
			if (pendingScene != null)
			{
				string scene = pendingScene;
				pendingScene = null;
				foreach (GameObject g in objects.ToList())
					if (!g.destroyed && g.transform.parent == null && !g.kept) DestroyNow(g);
				Application.loadedLevelName = scene;
				SceneManagement.SceneManager.RaiseLoaded(scene);
			}
		}

		internal static void Destroy(Object o)
		{
			if (o && !pendingDestroy.Contains(o)) pendingDestroy.Add(o);
		}

		static void DestroyNow(Object o)
		{
			if (!o) return;
			GameObject go = o as GameObject;
			if (go == null)
			{
				Component c = (Component)o;
				End(c);
				c.gameObject.components.Remove(c);
				return;
			}
			List<GameObject> tree = Subtree(go).ToList();
			foreach (GameObject g in tree)
				foreach (Component c in g.components.ToList()) End(c);
			foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
			go.transform.SetParentRaw(null);
		}

		static void End(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.enableCalled) { mb.enableCalled = false; Call(mb, "OnDisable"); }
			if (mb != null && mb.awoken) Call(mb, "OnDestroy");
			if (mb != null) { mb.invokes.Clear(); mb.coroutines.Clear(); }
			c.destroyed = true;
			components.Remove(c);
		}

		internal static IEnumerable<GameObject> Subtree(GameObject go)
		{
			yield return go;
			foreach (Transform t in go.transform.children.ToList())
				foreach (GameObject g in Subtree(t.gameObject)) yield return g;
		}

		/// <summary>Awake then OnEnable, once, for a component on an active object.</summary>
		internal static void Wake(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || b.awoken || b.destroyed) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) SetEnabledState(b, true);
		}

		internal static void SetEnabledState(Behaviour b, bool on)
		{
			if (b.enableCalled == on) return;
			b.enableCalled = on;
			Call(b, on ? "OnEnable" : "OnDisable");
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (GameObject g in Subtree(go).ToList())
			{
				if (nowActive && !g.activeInHierarchy) continue;
				foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
				{
					if (nowActive && !b.awoken) Wake(b);
					else if (b.awoken && b.enabled) SetEnabledState(b, nowActive);
					MonoBehaviour mb = b as MonoBehaviour;
					if (!nowActive && mb != null) mb.coroutines.Clear();
				}
			}
		}

		/// <summary>Calls a method by name on every script of the object; true when one had it.</summary>
		internal static bool Send(GameObject go, string name, object value)
		{
			bool found = false;
			foreach (Component c in go.components.ToList())
			{
				MethodInfo m = Find(c.GetType(), name);
				if (m == null || c.destroyed) continue;
				found = true;
				Invoke(c, m, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			return found;
		}

		internal static void Call(Component c, string name)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Invoke(c, m, null);
		}

		static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		}

		static MethodInfo Find(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
			methods[(type, name)] = found;
			return found;
		}
	}
}
