// Stand-in for the Unity engine (UnityEngine): GameObject and the component model.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelfField = true;
		string tagField = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObjectField = this;
			components.Add(transform);
			Engine.Register(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public string tag { get { return tagField; } set { tagField = value; } }
		public int layer { get; set; }
		public bool activeSelf { get { return activeSelfField; } }
		public bool activeInHierarchy { get { return activeSelfField && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		// The Unity 4 legacy property.
		public bool active { get { return activeInHierarchy; } }

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelfField = value;
			// Deactivating calls nothing here, whereas Unity sends OnDisable to the object's
			// enabled scripts.
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}

		public void SetActiveRecursively(bool value)
		{
			bool was = activeInHierarchy;
			SetSelfRecursively(this, value);
			if (!was && activeInHierarchy) Engine.AwakeTree(this);
		}
		static void SetSelfRecursively(GameObject go, bool value)
		{
			go.activeSelfField = value;
			foreach (Transform child in go.transform.children.ToArray()) SetSelfRecursively(child.gameObject, value);
		}

		public bool CompareTag(string tag) { return tagField == tag; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = AddComponentUnawake(type);
			if (activeInHierarchy && !Engine.Loading) Engine.Awake(c);
			return c;
		}
		/// <summary>
		/// Unlike Unity, which first adds any components named by the type's RequireComponent
		/// attributes, this stub adds only the requested type.
		/// </summary>
		internal Component AddComponentUnawake(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObjectField = this;
			components.Add(c);
			Engine.FillSerialized(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		// Calls the method on every script of an active object; a one-parameter method gets the value.
		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			if (!activeInHierarchy) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Invoke((MonoBehaviour)c, methodName, value);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			// A tag that is not defined gives null here, unlike Unity, which throws a
			// UnityException.
			return Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.tagField == tag);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.AllObjects().Where(g => g.activeInHierarchy && g.tagField == tag).ToArray();
		}
		public static GameObject Find(string name)
		{
			// The name is compared only as a whole, so a slash-separated hierarchy path, which
			// Unity's Find walks, is not followed here.
			return Engine.AllObjects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);
		}
	}

	public class Component : Object
	{
		internal GameObject gameObjectField;
		// Woken once; declared here so Instantiate's copy of an engine component is not.
		internal bool awoken;
		public GameObject gameObject { get { return gameObjectField; } }
		public Transform transform { get { return gameObjectField.transform; } }
		public string tag { get { return gameObjectField.tag; } set { gameObjectField.tag = value; } }
		public override string name { get { return gameObjectField.name; } set { gameObjectField.name = value; } }

		public T GetComponent<T>() where T : Component { return gameObjectField.GetComponent<T>(); }
		public bool CompareTag(string tag) { return gameObjectField.CompareTag(tag); }
		public void SendMessage(string methodName) { gameObjectField.SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value) { gameObjectField.SendMessage(methodName, value); }

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// Instantiate copies an engine component's own state with this; scripts copy their serialized fields.
		internal virtual void CopyTo(Component copy)
		{
			for (Type t = GetType(); t != typeof(Component) && t.Assembly == typeof(Component).Assembly; t = t.BaseType)
				foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
					f.SetValue(copy, f.GetValue(this));
		}
	}

	public class Behaviour : Component
	{
		internal bool enabledField = true;
		/// <summary>
		/// Toggling a script sends no OnEnable or OnDisable here, as MonoBehaviour does not
		/// override EnabledChanged; Unity sends them.
		/// </summary>
		public bool enabled { get { return enabledField; } set { bool was = enabledField; enabledField = value; if (was != value) EnabledChanged(); } }
		internal virtual void EnabledChanged() { }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
	}
}
