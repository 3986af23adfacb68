// Stand-in for the Unity engine's player loop (Unity engine): not a Unity class. The host calls Frame() to run one frame,
// sets held keys with SetKey, and calls Clear() to start a fresh scene, as loading a scene anew does.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame is this many seconds of unscaled time, and one physics step.</summary>
		public const float FrameTime = 0.02f;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();
		internal static int frameCount;
		internal static double scaledTime;
		static double fixedTime;
		static bool loaded;

		/// <summary>Set by Application.Quit; the host reads it.</summary>
		public static bool QuitRequested { get; internal set; }

		public static void SetKey(KeyCode key, bool held)
		{
			if (held) keys.Add(key); else keys.Remove(key);
		}

		/// <summary>Empties the scene and resets time, input and the engine's settings.</summary>
		public static void Clear()
		{
			objects.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			keys.Clear();
			keysLastFrame.Clear();
			frameCount = 0;
			scaledTime = fixedTime = 0;
			loaded = false;
			Time.timeScale = 1;
			QuitRequested = false;
			QualitySettings.SetQualityLevel(QualitySettings.DefaultLevel);
			Physics.ignored.Clear();
			PreviewLabs.PlayerPrefs.Forget();
		}

		/// <summary>One frame: pending Awake/OnEnable/Start, FixedUpdate and physics as scaled time asks,
		/// Update, coroutines, LateUpdate, end-of-frame coroutines, then the pending destroys.</summary>
		public static void Frame()
		{
			loaded = true;
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			RunPending();
			fixedTime += Time.deltaTime;
			while (fixedTime >= FrameTime - 1e-5)
			{
				fixedTime -= FrameTime;
				float frameDelta = Time.deltaTime;
				Time.deltaTime = FrameTime;
				CallAll("FixedUpdate");
				foreach (Rigidbody body in All<Rigidbody>()) body.Step(FrameTime);
				Time.deltaTime = frameDelta;
			}
			scaledTime += Time.deltaTime;
			CallAll("Update");
			RunCoroutines(false);
			foreach (Animation a in All<Animation>()) a.Advance(Time.deltaTime);
			foreach (AudioSource a in All<AudioSource>()) a.Advance(FrameTime);
			CallAll("LateUpdate");
			RunCoroutines(true);
			foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
			toDestroy.Clear();
			keysLastFrame = new HashSet<KeyCode>(keys);
		}

		static void RunPending()
		{
			bool again = true;
			while (again)
			{
				again = false;
				foreach (Behaviour b in All<Behaviour>())
				{
					if (b.awoken || !b.owner.activeInHierarchy) continue;
					b.awoken = again = true;
					Send(b, "Awake", null);
					if (b.enabled && b.owner.activeInHierarchy) Send(b, "OnEnable", null);
				}
				foreach (Behaviour b in All<Behaviour>())
				{
					if (b.started || !b.awoken || !b.enabled || !b.owner.activeInHierarchy) continue;
					b.started = again = true;
					Send(b, "Start", null);
				}
			}
		}

		static void CallAll(string message)
		{
			foreach (Behaviour b in All<Behaviour>())
				if (b.started && b.enabled && !b.destroyed && b.owner.activeInHierarchy) Send(b, message, null);
		}

		/// <summary>The components of type T on active objects, in creation order.</summary>
		internal static List<T> All<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is T) found.Add((T)c);
			return found;
		}

		/// <summary>Calls a message method by name, whatever its access, if the script has one.</summary>
		internal static void Send(Behaviour target, string message, object value)
		{
			Type type = target.GetType();
			string key = type.FullName + ":" + message;
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
			{
				for (Type t = type; t != null && method == null; t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (m.Name == message && m.GetParameters().Length <= 1) { method = m; break; }
				methods[key] = method;
			}
			if (method == null) return;
			try
			{
				object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator) StartCoroutine((MonoBehaviour)target, (IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown by a script leaves Frame and skips the rest of that frame,
				// whereas Unity logs an exception from a message and goes on calling the other
				// scripts.
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>Runs OnEnable (waking the script first) or OnDisable through an object and its active children.</summary>
		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (!loaded) return;
			foreach (Component c in go.components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (nowActive)
				{
					if (!go.activeInHierarchy) return;
					if (!b.awoken) { b.awoken = true; Send(b, "Awake", null); }
					if (b.enabled && go.activeInHierarchy) Send(b, "OnEnable", null);
				}
				else
				{
					if (b.awoken && b.enabled) Send(b, "OnDisable", null);
					coroutines.RemoveAll(co => co.owner == b);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) ActiveChanged(child.gameObject, nowActive);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (!coroutines.Contains(co)) continue;
				bool ready = endOfFrame ? co.wait is WaitForEndOfFrame
					: co.wait == null ? co.yieldFrame < frameCount
					: co.wait is WaitForSeconds && scaledTime >= co.resumeAt - 1e-5;
				if (ready) Step(co);
			}
		}

		static void Step(Coroutine co)
		{
			if (!co.routine.MoveNext())
			{
				coroutines.Remove(co);
				return;
			}
			co.wait = co.routine.Current;
			co.yieldFrame = frameCount;
			if (co.wait is WaitForSeconds) co.resumeAt = (float)(scaledTime + ((WaitForSeconds)co.wait).seconds);
		}

		internal static void Destroy(Object obj)
		{
			if (obj) toDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				// A script destroyed on its own gets no OnDisable here, whereas Unity sends
				// OnDisable to an enabled script it destroys.
				Component c = (Component)obj;
				c.owner.components.Remove(c);
				c.destroyed = true;
				coroutines.RemoveAll(co => co.owner == c);
				return;
			}
			// Nothing destroyed here is sent OnDestroy, whereas Unity sends OnDestroy to each
			// script of a destroyed object.
			if (go.activeInHierarchy) ActiveChanged(go, false);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			MarkDestroyed(go);
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			coroutines.RemoveAll(co => co.owner.owner == go);
			foreach (Transform child in go.transform.children) MarkDestroyed(child.gameObject);
		}

		internal static Type FindType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
				foreach (Type t in a.GetTypes())
					if (t.Name == className && typeof(Component).IsAssignableFrom(t)) return t;
			throw new ArgumentException("No component type " + className);
		}

		/// <summary>Instantiate: a deep copy of the object, its children and components. Public fields are copied
		/// (private fields of the game's scripts keep their initial values, as Unity serializes only public ones),
		/// and references into the original's hierarchy point at the copy's.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform)) CopyFields((Component)pair.Key, (Component)pair.Value, map);
			copy.name = original.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			if (loaded && copy.active) { copy.active = false; copy.SetActive(true); }
			return copy;
		}

		static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { active = source.active, tag = source.tag };
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
			foreach (Transform child in source.transform.children)
			{
				GameObject childCopy = CopyTree(child.gameObject, map);
				childCopy.transform.Link(copy.transform);
			}
			return copy;
		}

		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			Assembly engine = typeof(Engine).Assembly;
			// Private fields of the game's scripts are skipped even when marked [SerializeField],
			// and public [NonSerialized] fields are copied, whereas Unity's Instantiate copies by
			// serialization and so does the reverse for both.
			for (Type t = source.GetType(); t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (f.IsPublic || t.Assembly == engine) f.SetValue(copy, Remap(f.GetValue(source), map));
			if (source is Behaviour) ((Behaviour)copy).enabled = ((Behaviour)source).enabled;
			copy.Cloned();
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null) return map.TryGetValue(o, out mapped) ? mapped : o;
			Array array = value as Array;
			if (array == null) return value;
			Array result = (Array)array.Clone();
			for (int i = 0; i < result.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
			return result;
		}
	}
}
