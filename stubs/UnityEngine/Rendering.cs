// Stand-in for the Unity engine (UnityEngine): renderers, materials, textures, text, lights, cameras, GUI.
// Nothing is drawn; the values are kept so the host can read what would be shown.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}
	public class RenderTexture : Texture { }
	public class Font : Object { }

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		readonly Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		/// <summary>
		/// Unity has no parameterless Material constructor; here a new material starts with a white
		/// _Color.
		/// </summary>
		public Material() { colors["_Color"] = Color.white; }
		public Material(Material source)
		{
			name = source.name;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			scales = new Dictionary<string, Vector2>(source.scales);
			textures = new Dictionary<string, Texture>(source.textures);
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetColor(string propertyName, Color value) { colors[propertyName] = value; }
		public Color GetColor(string propertyName) { Color c; return colors.TryGetValue(propertyName, out c) ? c : new Color(0, 0, 0, 0); }
		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) { float f; return floats.TryGetValue(propertyName, out f) ? f : 0f; }
		public void SetTexture(string propertyName, Texture value) { textures[propertyName] = value; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
		public void SetTextureScale(string propertyName, Vector2 value) { scales[propertyName] = value; }
		public Vector2 GetTextureScale(string propertyName) { Vector2 v; return scales.TryGetValue(propertyName, out v) ? v : new Vector2(1, 1); }
	}

	public class Renderer : Component
	{
		Material shared;
		bool instanced;
		public bool enabled = true;

		public Material sharedMaterial { get { return shared; } set { shared = value; instanced = false; } }
		// As in Unity, the first read gives this renderer its own copy of the material.
		public Material material
		{
			get
			{
				if (!instanced) { shared = shared == null ? new Material() : new Material(shared); if (!shared.name.EndsWith(" (Instance)")) shared.name += " (Instance)"; instanced = true; }
				return shared;
			}
			set { shared = value; instanced = true; }
		}
		internal override void CopyTo(Component copy)
		{
			var r = (Renderer)copy;
			r.shared = shared;
			r.enabled = enabled;
		}
	}
	public class MeshRenderer : Renderer { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public class TextMesh : Component
	{
		public string text = "";
		public Font font;
		public int fontSize;
		public TextAnchor anchor;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public float range = 10f;
		public float spotAngle = 30f;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool orthographic;
		public float orthographicSize = 5f;

		// Screen pixels to a world point at depth screen.z in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float aspect = Screen.height == 0 ? 1f : (float)Screen.width / Screen.height;
			float halfHeight = orthographic ? orthographicSize : p.z * Mathf.Sin(fieldOfView * 0.5f * Mathf.Deg2Rad) / Mathf.Cos(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = Screen.width == 0 ? 0 : p.x / Screen.width * 2f - 1f, ny = Screen.height == 0 ? 0 : p.y / Screen.height * 2f - 1f;
			return transform.position + transform.right * (nx * halfHeight * aspect) + transform.up * (ny * halfHeight) + transform.forward * p.z;
		}
	}

	public class GUIContent
	{
	}

	public class GUIStyle
	{
	}

	/// <summary>Immediate-mode GUI: what was drawn this frame is listed for the host.</summary>
	public static class GUI
	{
		public static Color color = Color.white;
		public static readonly List<KeyValuePair<Rect, Texture>> Drawn = new List<KeyValuePair<Rect, Texture>>();
		/// <summary>
		/// GUI.color is not stored with the entry, while Unity tints the drawn texture with it.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) { Drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}
}
