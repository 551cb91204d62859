// Stand-in for UnityEngine's rendering classes (the engine is not rebuilt): Camera, renderers, materials, shaders, textures,
// lighting and quality settings hold the state set on them; nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public float nearClipPlane { get; set; } = 0.3f;
		public float depth { get; set; }
		public RenderTexture targetTexture { get; set; }

		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>())
					if (c.enabled && c.gameObject.activeInHierarchy && c.tag == "MainCamera")
						return c;
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, orthographic ? transform.rotation * Vector3.forward : near - transform.position);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector2 half = HalfExtents(position.z);
			Vector3 local = new Vector3((position.x / PixelWidth * 2f - 1f) * half.x, (position.y / PixelHeight * 2f - 1f) * half.y, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 half = HalfExtents(local.z);
			return new Vector3((local.x / half.x + 1f) * 0.5f * PixelWidth, (local.y / half.y + 1f) * 0.5f * PixelHeight, local.z);
		}

		float PixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
		float PixelHeight => targetTexture != null ? targetTexture.height : Screen.height;

		Vector2 HalfExtents(float depth)
		{
			float hh = orthographic ? orthographicSize : depth * (float)Math.Tan(fieldOfView * Math.PI / 360.0);
			return new Vector2(hh * PixelWidth / PixelHeight, hh);
		}
	}

	public class Renderer : Component
	{
		Material _material;

		public bool enabled { get; set; } = true;
		public int lightmapIndex { get; set; } = -1;
		public Vector4 lightmapScaleOffset { get; set; } = new Vector4(1f, 1f, 0f, 0f);
		public Material material { get => _material ??= new Material(Shader.Find("Standard")); set => _material = value; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		readonly List<Vector3> positions = new List<Vector3>();
		float startWidth = 1f, endWidth = 1f;

		public bool useWorldSpace { get; set; } = true;

		public void SetPosition(int index, Vector3 position)
		{
			// The list grows to fit any index in this stub, while Unity needs the index below the
			// line's set position count.
			while (positions.Count <= index)
				positions.Add(Vector3.zero);
			positions[index] = position;
		}

		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> props = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public Color color { get => props.TryGetValue("_Color", out object c) ? (Color)c : Color.white; set => SetColor("_Color", value); }
		public Texture mainTexture { get => props.TryGetValue("_MainTex", out object t) ? (Texture)t : null; set => SetTexture("_MainTex", value); }

		/// <summary>
		/// Only true here for a name already set on this material, unlike Unity, which answers from
		/// the properties the shader defines.
		/// </summary>
		public bool HasProperty(string name) => props.ContainsKey(name);
		public void SetColor(string name, Color value) => props[name] = value;
		public void SetTexture(string name, Texture value) => props[name] = value;
		public Vector2 GetTextureScale(string name) => props.TryGetValue(name + "_ST", out object s) ? (Vector2)s : new Vector2(1f, 1f);
		public void SetTextureScale(string name, Vector2 value) => props[name + "_ST"] = value;
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, object> globals = new Dictionary<string, object>();

		Shader() { }

		public static int globalMaximumLOD { get; set; } = int.MaxValue;

		public static Shader Find(string name)
		{
			// An unknown name makes and keeps a new shader here, so the result is never null,
			// unlike Unity, which returns null for a shader it can't find.
			if (!shaders.TryGetValue(name, out Shader s))
				shaders[name] = s = new Shader { name = name };
			return s;
		}

		public static void SetGlobalVector(string name, Vector4 value) => globals[name] = value;
		public static void SetGlobalTexture(string name, Texture value) => globals[name] = value;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		readonly TextureFormat format;
		readonly byte[] pixels;

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			this.format = format;
			pixels = new byte[width * height * Bpp];
		}

		int Bpp => format == TextureFormat.RGB24 ? 3 : 4;

		public void ReadPixels(Rect source, int destX, int destY)
		{
			// Nothing is read in this stub: the covered pixels become black, with alpha 255 in
			// four-byte formats, where Unity copies them from the active render target.
			for (int y = 0; y < (int)source.height && destY + y < height; y++)
				for (int x = 0; x < (int)source.width && destX + x < width; x++)
					for (int c = 0; c < Bpp; c++)
						pixels[((destY + y) * width + destX + x) * Bpp + c] = (byte)(c == 3 ? 255 : 0);
		}

		public void Apply()
		{
		}

		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					z.Write(pixels, y * width * Bpp, width * Bpp);
				}
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			var ihdr = new byte[13];
			BigEndian(ihdr, 0, (uint)width);
			BigEndian(ihdr, 4, (uint)height);
			ihdr[8] = 8;
			ihdr[9] = (byte)(Bpp == 3 ? 2 : 6);
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[data.Length + 12];
			BigEndian(b, 0, (uint)data.Length);
			for (int i = 0; i < 4; i++)
				b[4 + i] = (byte)type[i];
			data.CopyTo(b, 8);
			BigEndian(b, 8 + data.Length, Crc32.Compute(b, 4, data.Length + 4));
			s.Write(b);
		}

		static void BigEndian(byte[] b, int at, uint v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth)
		{
			this.width = width;
			this.height = height;
		}

		public void Release() { }
	}

	internal static class Crc32
	{
		public static uint Compute(byte[] data, int offset, int count)
		{
			uint crc = 0xFFFFFFFF;
			for (int i = offset; i < offset + count; i++)
			{
				crc ^= data[i];
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
			}
			return ~crc;
		}
	}

	public class Light : Behaviour
	{
	}

	public class LightProbes : Object
	{
	}

	public class LightmapData
	{
		public Texture2D lightmapColor { get; set; }
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
		public static LightProbes lightProbes { get; set; }
	}

	public static class RenderSettings
	{
		public static bool fog { get; set; }
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
		public static Color fogColor { get; set; } = Color.gray;
		public static float fogDensity { get; set; } = 0.01f;
		public static float fogStartDistance { get; set; }
		public static float fogEndDistance { get; set; } = 300f;
		public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
	}

	public static class QualitySettings
	{
		static int level;

		public static int masterTextureLimit { get; set; }
		public static BlendWeights blendWeights { get; set; } = BlendWeights.TwoBones;
		public static AnisotropicFiltering anisotropicFiltering { get; set; } = AnisotropicFiltering.Enable;
		public static int vSyncCount { get; set; } = 1;
		public static int antiAliasing { get; set; }

		/// <summary>
		/// Only the index is stored in this stub; Unity also applies that level's settings to the
		/// other quality values.
		/// </summary>
		public static void SetQualityLevel(int index) => level = index;
	}

	public static class StaticBatchingUtility
	{
		public static void Combine(GameObject staticBatchRoot)
		{
		}
	}
}
