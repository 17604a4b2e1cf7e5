// Stand-in for the Unity engine (UnityEngine): Object, with Instantiate, Destroy and Unity's null rules.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value ?? ""; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && IsNull(this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj)) return;
			Engine.QueueDestroy(obj, Time.time + t);
		}
		/// <summary>
		/// Does nothing here; in Unity it keeps the object alive when a new scene loads.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj) { }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// Awake runs inside the call below, before position and rotation are set, so it sees
			// the original's transform; in Unity, Awake already sees the given position and
			// rotation.
			Object copy = Instantiate(original);
			GameObject go = copy as GameObject ?? ((Component)copy).gameObject;
			go.transform.position = position;
			go.transform.rotation = rotation;
			return copy;
		}

		// Copies the object with its children and components. Serialized (public) field values are
		// copied; references into the copied tree point at the copies. Awake runs before it returns.
		public static Object Instantiate(Object original)
		{
			if (IsNull(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			// The copy keeps the source's name here, while Unity appends "(Clone)" to it.
			if (original is Material) return new Material((Material)original);
			GameObject root = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool loading = Engine.Loading;
			Engine.Loading = true;
			GameObject rootCopy;
			try
			{
				rootCopy = CopyTree(root, null, map);
				rootCopy.name = root.name + "(Clone)";
				foreach (var pair in map)
					if (pair.Key is MonoBehaviour)
						CopyFields((MonoBehaviour)pair.Key, (MonoBehaviour)pair.Value, map);
			}
			finally { Engine.Loading = loading; }
			if (!loading) Engine.AwakeTree(rootCopy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			copy.tag = source.tag;
			copy.layer = source.layer;
			map[source] = copy;
			map[source.transform] = copy.transform;
			if (parent != null) copy.transform.SetParentKeepLocal(parent);
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component cc = copy.AddComponentUnawake(c.GetType());
				c.CopyTo(cc);
				if (c is Behaviour) ((Behaviour)cc).enabledField = ((Behaviour)c).enabledField;
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray())
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(MonoBehaviour source, MonoBehaviour copy, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Engine.SerializedFields(source.GetType()))
				f.SetValue(copy, CopyValue(f.GetValue(source), map));
		}

		static object CopyValue(object v, Dictionary<Object, Object> map)
		{
			if (v is Object)
			{
				Object mapped;
				return map.TryGetValue((Object)v, out mapped) ? mapped : v;
			}
			if (v is Array)
			{
				var a = (Array)v;
				var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map), i);
				return na;
			}
			if (v is IList && v.GetType().IsGenericType)
			{
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (object o in (IList)v) nl.Add(CopyValue(o, map));
				return nl;
			}
			return v;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }
}
