// Stand-in for the Unity engine: the host's side. Unity's player loop is not a public API, so this
// small class of the stand-in's own lets a host (the example, the tests) build a scene and step frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static readonly Queue<Event> guiEvents = new Queue<Event>();
		static bool loading;

		/// <summary>What scripts logged with Debug, in order.</summary>
		public static readonly List<string> Log = new List<string>();
		/// <summary>Exceptions thrown by scripts: logged as Unity does, and the frame went on.</summary>
		public static readonly List<Exception> Exceptions = new List<Exception>();

		/// <summary>While true (building a scene), Awake waits; when set false, every active object's
		/// components are woken in the order they were created, as a loaded scene's are.</summary>
		public static bool Loading
		{
			get { return loading; }
			set
			{
				loading = value;
				if (!value) foreach (GameObject go in objects.ToArray()) if (go.activeInHierarchy) AwakeObject(go);
			}
		}

		/// <summary>Builds a scene: Awake runs for all of it once build returns.</summary>
		public static void LoadScene(Action build)
		{
			Loading = true;
			try { build(); }
			finally { Loading = false; }
		}

		/// <summary>Removes every object and resets time, input, logs, screen and application state.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear();
			pendingDestroy.Clear();
			guiEvents.Clear();
			Log.Clear();
			Exceptions.Clear();
			loading = false;
			Time.Reset();
			Input.Reset();
			Application.Reset();
			Screen.Reset();
			Physics.Reset();
			AudioListener.volume = 1f;
		}

		/// <summary>Queues a GUI event (a key press, say) for the next frame's OnGUI calls.</summary>
		public static void SendGuiEvent(Event e) { guiEvents.Enqueue(e); }

		/// <summary>Runs whole frames for the given number of seconds.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-6f; t += deltaTime) Step(deltaTime);
		}

		/// <summary>One frame: Start for new scripts, physics and audio, Update, LateUpdate, OnGUI,
		/// then the objects destroyed during the frame go.</summary>
		public static void Step(float deltaTime = 1f / 60f)
		{
			Time.Advance(deltaTime);
			List<MonoBehaviour> live = Behaviours();
			foreach (MonoBehaviour b in live)
				if (!b.started && Runs(b)) { b.started = true; Invoke(b, "Start", null); }
			foreach (GameObject go in objects.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is Rigidbody) ((Rigidbody)c).Simulate(Time.deltaTime);
					if (c is AudioSource) ((AudioSource)c).Advance(Time.deltaTime);
				}
			}
			foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Invoke(b, "Update", null);
			foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Invoke(b, "LateUpdate", null);
			var events = guiEvents.Count > 0 ? guiEvents.ToArray() : new[] { new Event { type = EventType.Repaint } };
			guiEvents.Clear();
			GUI.Drawn.Clear();
			foreach (Event e in events)
			{
				Event.current = e;
				foreach (MonoBehaviour b in live) if (b.started && Runs(b)) Invoke(b, "OnGUI", null);
			}
			Event.current = null;
			foreach (var pair in pendingDestroy.ToArray())
				if (pair.Value <= Time.time + 1e-6f) { pendingDestroy.Remove(pair); DestroyNow(pair.Key); }
			Input.EndFrame();
			PlayerPrefs.Save();
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && c.awoken && !c.destroyed) list.Add((MonoBehaviour)c);
			return list;
		}

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> AllObjects() { return objects.ToArray(); }

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			if (c is MonoBehaviour) Invoke((MonoBehaviour)c, "Awake", null);
			var source = c as AudioSource;
			if (source != null && source.playOnAwake) source.Play();
		}

		internal static void AwakeTree(GameObject go)
		{
			if (loading || !go.activeInHierarchy) return;
			AwakeObject(go);
		}
		static void AwakeObject(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (!c.destroyed && go.activeInHierarchy) Awake(c);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeInHierarchy) AwakeObject(child.gameObject);
		}

		// Unity's serializer never leaves a public list, array or string null on a script in a scene.
		internal static void FillSerialized(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (FieldInfo f in SerializedFields(c.GetType()))
			{
				if (f.GetValue(c) != null) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(c, "");
				else if (t.IsArray) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(t));
			}
		}

		internal static IEnumerable<FieldInfo> SerializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)))
						yield return f;
		}

		// Finds a message method by name (private ones too) and calls it; an exception is logged.
		internal static void Invoke(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = FindMethod(b.GetType(), name);
			if (m == null) return;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
			try { m.Invoke(b, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			catch (ArgumentException e) { LogException(e); }
		}

		static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[key] = m;
			return m;
		}

		internal static void LogException(Exception e)
		{
			Exceptions.Add(e);
			Log.Add(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		internal static void QueueDestroy(Object obj, float at) { pendingDestroy.Add(new KeyValuePair<Object, float>(obj, at)); }

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			var go = obj as GameObject;
			if (go != null)
			{
				go.transform.SetParentKeepLocal(null);
				MarkDestroyed(go);
				return;
			}
			var c = obj as Component;
			if (c != null && !(c is Transform)) { c.gameObject.components.Remove(c); c.destroyed = true; }
			else if (c == null) obj.destroyed = true;
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
		}
	}
}
