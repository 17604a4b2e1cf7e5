// Stand-in for the Unity engine (UnityEngine): Transform, with parent-child maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unity also defines Space.World = 0. This stub names only Self, so Translate and Rotate treat
	/// every other value, including the default 0, as world space.
	/// </summary>
	public enum Space { Self = 1 }

	public class Transform : Component, IEnumerable
	{
		Vector3 localPositionField;
		Quaternion localRotationField = Quaternion.identity;
		Vector3 localScaleField = Vector3.one;
		Transform parentField;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return localPositionField; } set { localPositionField = value; } }
		public Quaternion localRotation { get { return localRotationField; } set { localRotationField = value; } }
		public Vector3 localScale { get { return localScaleField; } set { localScaleField = value; } }
		public Vector3 localEulerAngles { get { return localRotationField.eulerAngles; } set { localRotationField = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return parentField == null ? localPositionField : parentField.TransformPoint(localPositionField); }
			set { localPositionField = parentField == null ? value : parentField.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentField == null ? localRotationField : parentField.rotation * localRotationField; }
			set { localRotationField = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 lossyScale { get { return parentField == null ? localScaleField : Vector3.Scale(parentField.lossyScale, localScaleField); } }

		// Setting the parent keeps the world position, rotation and scale, as in Unity.
		public Transform parent
		{
			get { return parentField; }
			set
			{
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				bool wasActive = gameObject.activeInHierarchy;
				SetParentKeepLocal(value);
				position = p;
				rotation = r;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScaleField = new Vector3(Div(s.x, ps.x), Div(s.y, ps.y), Div(s.z, ps.z));
				if (!wasActive && gameObject.activeInHierarchy) Engine.AwakeTree(gameObject);
			}
		}
		internal void SetParentKeepLocal(Transform value)
		{
			if (parentField != null) parentField.children.Remove(this);
			parentField = value;
			if (value != null) value.children.Add(this);
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		/// <summary>
		/// Matches only a direct child's exact name, unlike Unity, whose Find also takes
		/// slash-separated paths to deeper children.
		/// </summary>
		public Transform Find(string name)
		{
			foreach (Transform c in children) if (c.name == name) return c;
			return null;
		}
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position), s = lossyScale;
			return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
		}

		public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
		public void Translate(Vector3 translation, Space relativeTo)
		{
			position += relativeTo == Space.Self ? rotation * translation : translation;
		}

		public void Rotate(Vector3 eulerAngles) { Rotate(eulerAngles, Space.Self); }
		public void Rotate(Vector3 eulerAngles, Space relativeTo)
		{
			Quaternion q = Quaternion.Euler(eulerAngles);
			if (relativeTo == Space.Self) localRotationField = localRotationField * q;
			else rotation = q * rotation;
		}

		public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
		public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 d = worldPosition - position;
			if (d != Vector3.zero) rotation = Quaternion.LookRotation(d, worldUp);
		}

		internal override void CopyTo(Component copy) { }
	}
}
