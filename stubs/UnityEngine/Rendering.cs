// Stand-in for the Unity engine: cameras, renderers, materials, shaders, textures, lightmaps, GUI and layers.
// Nothing is drawn: they keep the values they are given; cameras map points between screen, viewport and world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView { get; set; } = 60f;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000f;
		public int cullingMask { get; set; } = -1;
		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
		public float aspect { get { return pixelHeight > 0f ? pixelWidth / pixelHeight : 1f; } }
		public float pixelWidth { get { return Screen.width * rect.width; } }
		public float pixelHeight { get { return Screen.height * rect.height; } }
		public Rect pixelRect { get { return new Rect(Screen.width * rect.x, Screen.height * rect.y, pixelWidth, pixelHeight); } }

		public static Camera main
		{
			get { foreach (Camera c in Object.FindObjectsOfType<Camera>()) if (c.enabled && c.tag == "MainCamera") return c; return null; }
		}
		public static Camera[] allCameras { get { return Array.FindAll(Object.FindObjectsOfType<Camera>(), c => c.enabled); } }

		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f); }

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float h = HalfHeight(v.z);
			return transform.TransformPoint(new Vector3((v.x * 2f - 1f) * h * aspect, (v.y * 2f - 1f) * h, v.z));
		}
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 l = transform.InverseTransformPoint(w);
			float h = HalfHeight(l.z);
			if (h == 0f) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3((l.x / (h * aspect) + 1f) / 2f, (l.y / h + 1f) / 2f, l.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect p = pixelRect; return new Vector3(p.x + v.x * p.width, p.y + v.y * p.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect p = pixelRect; return new Vector3((s.x - p.x) / p.width, (s.y - p.y) / p.height, s.z); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, farClipPlane));
			return new Ray(near, far - near);
		}
		public Ray ScreenPointToRay(Vector3 s) { return ViewportPointToRay(ScreenToViewportPoint(s)); }
	}

	public class Renderer : Component
	{
		Material m_material;
		Material[] m_materials;
		bool m_own;

		public Material sharedMaterial { get { return m_material; } set { m_material = value; m_own = false; m_materials = null; } }
		public Material material
		{
			get
			{
				if (m_material != null && !m_own) { m_material = new Material(m_material); m_own = true; m_materials = null; }
				return m_material;
			}
			set { sharedMaterial = value; }
		}
		public Material[] sharedMaterials
		{
			get { return m_materials ?? (m_material != null ? new[] { m_material } : new Material[0]); }
			set { m_materials = value; m_material = value != null && value.Length > 0 ? value[0] : null; m_own = false; }
		}
		/// <summary>
		/// Gives the shared materials themselves, while Unity's materials getter gives the renderer
		/// its own copies of them, as material does here for the first one.
		/// </summary>
		public Material[] materials { get { return sharedMaterials; } set { sharedMaterials = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public Material(Material source) { CopyPropertiesFromMaterial(source); name = source.name; }
		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;

		public void CopyPropertiesFromMaterial(Material mat)
		{
			shader = mat.shader; renderQueue = mat.renderQueue;
			mainTextureOffset = mat.mainTextureOffset; mainTextureScale = mat.mainTextureScale;
			foreach (KeyValuePair<string, object> p in mat.props) props[p.Key] = p.Value;
		}
		public void SetTexture(string propertyName, Texture texture) { props[propertyName] = texture; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		/// <summary>
		/// Any name gives a shader, made on first request and then reused, while Unity returns null
		/// for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] data = new byte[0];

		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public sealed class LightmapData
	{
		public Texture2D lightmapFar { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
	}

	public static class GUI
	{
		/// <summary>
		/// Draws nothing and never reports a click, unlike Unity, which returns true when the
		/// button is clicked.
		/// </summary>
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };

		/// <summary>
		/// An unknown name is added as a new layer while fewer than 32 exist, while Unity returns
		/// -1 for a name no layer has.
		/// </summary>
		public static int NameToLayer(string layerName)
		{
			if (string.IsNullOrEmpty(layerName)) return -1;
			int i = names.IndexOf(layerName);
			if (i >= 0) return i;
			if (names.Count >= 32) return -1;
			names.Add(layerName);
			return names.Count - 1;
		}
	}
}
