// Stand-in for Unity's rendering side (renderers, materials, textures, meshes, cameras, lights, particles, GUI, settings): nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using UnityEngine.Rendering;

namespace UnityEngine
{
	public class Renderer : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public ShadowCastingMode shadowCastingMode = ShadowCastingMode.On;
		public bool receiveShadows = true;
		Material[] m_Materials = new Material[0];

		Material[] Slots { get { return m_Materials ?? (m_Materials = new Material[0]); } }
		public Material sharedMaterial
		{
			get { return Slots.Length > 0 ? m_Materials[0] : null; }
			set { if (Slots.Length == 0) m_Materials = new Material[1]; m_Materials[0] = value; }
		}
		public Material[] sharedMaterials { get { return (Material[])Slots.Clone(); } set { m_Materials = value == null ? new Material[0] : (Material[])value.Clone(); } }
		// Reading material(s) gives this renderer its own copies, as Unity does.
		public Material material { get { return Slots.Length > 0 ? Own(0) : null; } set { sharedMaterial = value; } }
		public Material[] materials
		{
			get { for (int i = 0; i < Slots.Length; i++) Own(i); return (Material[])m_Materials.Clone(); }
			set { sharedMaterials = value; }
		}
		Material Own(int i)
		{
			Material m = m_Materials[i];
			if (m != null && m.owner != this)
			{
				m = new Material(m) { name = m.name + " (Instance)" };
				m.owner = this;
				m_Materials[i] = m;
			}
			return m;
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

	public class Material : Object
	{
		[Serializable] struct Property { public string name; public Color color; public Vector2 offset; }
		List<Property> properties = new List<Property>();
		[NonSerialized] internal Renderer owner;

		public Material(Material source)
		{
			name = source.name;
			properties = new List<Property>(source.Props);
		}
		Material() { }
		/// <summary>Host side: a material as the editor would have made it (white _Color).</summary>
		public static Material Create(string name)
		{
			Material m = new Material { name = name };
			m.SetColor("_Color", Color.white);
			return m;
		}

		List<Property> Props { get { return properties ?? (properties = new List<Property>()); } }
		int Find(string propertyName)
		{
			int i = Props.FindIndex(p => p.name == propertyName);
			if (i < 0) { properties.Add(new Property { name = propertyName }); i = properties.Count - 1; }
			return i;
		}

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Color GetColor(string propertyName) { Property p = Props.Find(x => x.name == propertyName); return p.name == null ? Color.clear : p.color; }
		public void SetColor(string propertyName, Color value) { int i = Find(propertyName); Property p = properties[i]; p.color = value; properties[i] = p; }
		public void SetTextureOffset(string propertyName, Vector2 offset) { int i = Find(propertyName); Property p = properties[i]; p.offset = offset; properties[i] = p; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		internal int w, h;
		public int width { get { return w; } }
		public int height { get { return h; } }
	}

	public class RenderTexture : Texture
	{
		/// <summary>
		/// The depth argument is ignored in this stub. In Unity it sets the number of bits of the
		/// texture's depth buffer.
		/// </summary>
		public RenderTexture(int width, int height, int depth) { w = width; h = height; }
	}

	public sealed class Texture2D : Texture
	{
		TextureFormat m_Format;
		Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			if (width <= 0 || height <= 0) throw new ArgumentException("Texture dimensions must be positive");
			w = width; h = height; m_Format = format;
			pixels = new Color[width * height];
			name = "";
		}
		public TextureFormat format { get { return m_Format; } }

		// Coordinates outside the texture repeat, as with the default wrap mode.
		int Index(int x, int y) { return ((y % h + h) % h) * w + (x % w + w) % w; }
		public void SetPixel(int x, int y, Color color) { pixels[Index(x, y)] = color; }
		public void SetPixels(Color[] colors) { SetPixels(colors, 0); }
		/// <summary>
		/// The miplevel argument is ignored and the base level is always written, since no mip
		/// levels are kept even when the constructor's mipmap flag is true. Unity writes the level
		/// that is asked for.
		/// </summary>
		public void SetPixels(Color[] colors, int miplevel)
		{
			if (colors == null || colors.Length < w * h) throw new ArgumentException("Array size must be at least width*height");
			Array.Copy(colors, pixels, w * h);
		}
		/// <summary>Copies from the screen, on which nothing is drawn: the region becomes opaque black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
					if (destX + x >= 0 && destX + x < w && destY + y >= 0 && destY + y < h) pixels[(destY + y) * w + destX + x] = Color.black;
		}
		/// <summary>
		/// Empty in this stub, because the pixels stay in memory and are read straight from there.
		/// In Unity, Apply uploads the changes made by SetPixel and SetPixels to the graphics card,
		/// and they are not seen by rendering until then.
		/// </summary>
		public void Apply() { }

		public byte[] EncodeToPNG()
		{
			bool alpha = m_Format != TextureFormat.RGB24;
			int bpp = alpha ? 4 : 3;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				byte[] row = new byte[1 + w * bpp];
				for (int y = h - 1; y >= 0; y--) // PNG rows run top down; texture rows bottom up
				{
					for (int x = 0; x < w; x++)
					{
						Color c = pixels[y * w + x];
						int o = 1 + x * bpp;
						row[o] = Byte(c.r); row[o + 1] = Byte(c.g); row[o + 2] = Byte(c.b);
						if (alpha) row[o + 3] = Byte(c.a);
					}
					z.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, (uint)w); BigEndian(header, 4, (uint)h);
			header[8] = 8; header[9] = (byte)(alpha ? 6 : 2);
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte Byte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255f); }
		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] buf = new byte[12 + data.Length];
			BigEndian(buf, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++) buf[4 + i] = (byte)type[i];
			Array.Copy(data, 0, buf, 8, data.Length);
			BigEndian(buf, 8 + data.Length, Crc32(buf, 4, 4 + data.Length));
			s.Write(buf, 0, buf.Length);
		}
		static uint[] crcTable;
		static uint Crc32(byte[] b, int start, int count)
		{
			if (crcTable == null)
			{
				uint[] t = new uint[256];
				for (uint n = 0; n < 256; n++)
				{
					uint c = n;
					for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					t[n] = c;
				}
				crcTable = t;
			}
			uint crc = 0xFFFFFFFFu;
			for (int i = start; i < start + count; i++) crc = crcTable[(crc ^ b[i]) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFFu;
		}
	}

	public sealed class Sprite : Object
	{
		Sprite() { }
		/// <summary>Host side: a sprite asset of that name.</summary>
		public static Sprite Create(string name) { return new Sprite { name = name }; }
	}

	public sealed class Mesh : Object
	{
		Vector3[] m_Vertices = new Vector3[0];
		Vector3[] m_Normals = new Vector3[0];
		int[] m_Triangles = new int[0];
		[NonSerialized] internal MeshFilter owner;

		public Mesh() { name = ""; }
		internal Mesh(Mesh source) { name = source.name + " Instance"; m_Vertices = source.vertices; m_Normals = source.normals; m_Triangles = source.triangles; }

		public Vector3[] vertices { get { return (Vector3[])(m_Vertices ?? new Vector3[0]).Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
		public Vector3[] normals { get { return (Vector3[])(m_Normals ?? new Vector3[0]).Clone(); } set { m_Normals = (Vector3[])value.Clone(); } }
		public int[] triangles { get { return (int[])(m_Triangles ?? new int[0]).Clone(); } set { m_Triangles = (int[])value.Clone(); } }

		// Each vertex gets the normalised sum of the normals of the triangles that use it.
		public void RecalculateNormals()
		{
			Vector3[] v = vertices;
			int[] t = triangles;
			Vector3[] n = new Vector3[v.Length];
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 face = Vector3.Cross(v[t[i + 1]] - v[t[i]], v[t[i + 2]] - v[t[i]]).normalized;
				n[t[i]] += face; n[t[i + 1]] += face; n[t[i + 2]] += face;
			}
			for (int i = 0; i < n.Length; i++) n[i] = n[i].normalized;
			m_Normals = n;
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		// Reading mesh gives this filter its own copy, or a new empty mesh when none is set.
		public Mesh mesh
		{
			get
			{
				if (sharedMesh == null) sharedMesh = new Mesh { owner = this };
				else if (sharedMesh.owner != this) sharedMesh = new Mesh(sharedMesh) { owner = this };
				return sharedMesh;
			}
			set { sharedMesh = value; }
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public RenderTexture targetTexture;
		float[] m_LayerCullDistances = new float[32];

		/// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.SceneObjects())
				{
					if (go.tag != "MainCamera" || !go.activeInHierarchy) continue;
					foreach (Camera c in go.GetComponents<Camera>()) if (c.enabled) return c;
				}
				return null;
			}
		}
		/// <summary>The camera rendering right now (during Render), else null.</summary>
		public static Camera current { get; private set; }

		public float near { get { return nearClipPlane; } set { nearClipPlane = value; } }
		public float[] layerCullDistances
		{
			get { return (float[])(m_LayerCullDistances ?? new float[32]).Clone(); }
			set { if (value == null || value.Length != 32) { Debug.LogError("Array needs to contain exactly 32 floats for layerCullDistances."); return; } m_LayerCullDistances = (float[])value.Clone(); }
		}
		public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
		public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
		public float aspect { get { return pixelHeight == 0 ? 1f : (float)pixelWidth / pixelHeight; } }

		// Perspective projection: screen (0,0) is the bottom left, z is the distance in front of the camera.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float halfHeight = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			float nx = pixelWidth == 0 ? 0f : position.x / pixelWidth * 2f - 1f;
			float ny = pixelHeight == 0 ? 0f : position.y / pixelHeight * 2f - 1f;
			Vector3 local = new Vector3(nx * halfHeight * aspect * position.z, ny * halfHeight * position.z, position.z);
			return transform.position + transform.rotation * local;
		}
		// From the near plane through the screen point, as Unity's ray starts.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 onNear = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(onNear, onNear - transform.position);
		}

		/// <summary>Renders by hand: the camera's scripts get OnPreCull, OnPreRender and OnPostRender with current set.</summary>
		public void Render()
		{
			Camera previous = current;
			current = this;
			try
			{
				foreach (string message in new[] { "OnPreCull", "OnPreRender", "OnPostRender" })
					foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
						if (mb.enabled && !mb.destroyed) Engine.SendCallback(mb, message);
			}
			finally { current = previous; }
		}
	}

	public enum LightShadows { None, Hard, Soft }
	public class Light : Behaviour { public LightShadows shadows; }

	public class ReflectionProbe : Behaviour
	{
		static int lastRenderId;
		[NonSerialized] public int renderCount;
		/// <summary>Starts a render of the probe (none happens); returns its render id. renderCount counts them.</summary>
		public int RenderProbe() { renderCount++; return ++lastRenderId; }
	}

	public class Animation : Behaviour { }

	// Plays, stops and keeps particles alive for startLifetime after emitting ends; nothing is drawn.
	public class ParticleSystem : Component
	{
		public bool playOnAwake = true;
		public bool loop = true;
		public float duration = 5f;
		public float startLifetime = 5f;
		[NonSerialized] bool playing, begun;
		[NonSerialized] float playTime, aliveUntil = float.NegativeInfinity;

		public bool isPlaying { get { return playing; } }
		public bool isStopped { get { return !playing; } }

		public void Play() { Play(true); }
		public void Play(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.PlayOne(); }
		public void Stop() { Stop(true); }
		public void Stop(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.StopOne(); }
		public bool IsAlive() { return IsAlive(true); }
		public bool IsAlive(bool withChildren)
		{
			foreach (ParticleSystem ps in Systems(withChildren)) if (ps.playing || Time.time < ps.aliveUntil) return true;
			return false;
		}

		ParticleSystem[] Systems(bool withChildren) { return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }; }
		void PlayOne() { begun = true; if (!playing) { playing = true; playTime = 0f; aliveUntil = Time.time + startLifetime; } }
		void StopOne() { begun = true; playing = false; }

		internal override void EngineUpdate()
		{
			if (!begun) { begun = true; if (playOnAwake) PlayOne(); }
			if (!playing) return;
			playTime += Time.deltaTime;
			aliveUntil = Time.time + startLifetime;
			if (!loop && playTime >= duration) playing = false;
		}
	}

	public static class GUI
	{
		/// <summary>Host side: every DrawTexture call since the host last cleared the list.</summary>
		public static readonly List<KeyValuePair<Rect, Texture>> Drawn = new List<KeyValuePair<Rect, Texture>>();
		public static void DrawTexture(Rect position, Texture image) { Drawn.Add(new KeyValuePair<Rect, Texture>(position, image)); }
	}

	public static class GUIUtility
	{
		// Turns what GUI draws after it in this OnGUI; nothing is drawn here.
		public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { }
	}

	public static class GL
	{
		public static bool invertCulling;
		public static void SetRevertBackfacing(bool revertBackFaces) { invertCulling = revertBackFaces; }
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { SetQualityLevel(index, true); }
		/// <summary>
		/// The applyExpensiveChanges argument is ignored in this stub, and only the stored level
		/// changes. In Unity it decides whether costly changes, such as anti-aliasing, are applied
		/// at once.
		/// </summary>
		public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
		public static Color fogColor = new Color(0.5f, 0.5f, 0.5f, 1f);
		public static float fogDensity = 0.01f;
	}

	public static class SystemInfo
	{
		/// <summary>Megabytes of system memory: the device's, from UNITY_SYSTEM_MEMORY_SIZE (else 2048).</summary>
		public static int systemMemorySize { get { int mb; return int.TryParse(System.Environment.GetEnvironmentVariable("UNITY_SYSTEM_MEMORY_SIZE"), out mb) ? mb : 2048; } }
		/// <summary>Settable by the host: megabytes of graphics memory, and shadow support.</summary>
		public static int graphicsMemorySize = 512;
		public static bool supportsShadows = true;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

	public static class Handheld
	{
		/// <summary>
		/// This stub only logs the call. Unity makes the device vibrate where the hardware supports
		/// it.
		/// </summary>
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
		/// <summary>
		/// This stub only logs the path and modes, then returns at once. Unity plays the movie full
		/// screen with the game paused until the movie ends.
		/// </summary>
		public static void PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie: " + path + " (" + controlMode + ", " + scalingMode + ")");
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
}

namespace UnityEngine.SocialPlatforms
{
	// Only a using line names this namespace; this type makes it exist.
	internal static class SocialPlatformsNamespace { }
}
