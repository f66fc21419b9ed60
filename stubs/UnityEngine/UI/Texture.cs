// Stand-in for the Unity engine's textures and materials: Texture, Texture2D (real RGBA pixels,
// PNG/JPEG decoding through StbImageSharp and PNG encoding through StbImageWriteSharp), Sprite,
// Material and Shader. Nothing is uploaded or drawn, so Apply has nothing to do.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }

	public partial class Texture : Object
	{
		[NonSerialized] protected int texWidth, texHeight;
		public virtual int width { get { return texWidth; } }
		public virtual int height { get { return texHeight; } }
		public FilterMode filterMode = FilterMode.Bilinear;
	}

	/// <summary>A texture whose pixels are kept in memory, row 0 at the bottom as the engine has it.</summary>
	public partial class Texture2D : Texture
	{
		[NonSerialized] private Color32[] pixels;
		private TextureFormat textureFormat;
		private static Texture2D white;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height, format, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear)
		{
			textureFormat = format;
			Allocate(width, height);
		}

		public static Texture2D whiteTexture { get { return white ?? (white = Solid("UnityWhite", Color.white)); } }
		private static Texture2D Solid(string name, Color c)
		{
			Texture2D t = new Texture2D(4, 4) { name = name };
			for (int i = 0; i < t.pixels.Length; i++) t.pixels[i] = c;
			return t;
		}

		private void Allocate(int w, int h)
		{
			if (w < 0 || h < 0) throw new ArgumentException("Texture dimensions must not be negative");
			texWidth = w;
			texHeight = h;
			pixels = new Color32[w * h];
		}
		private bool HasAlpha { get { return textureFormat != TextureFormat.RGB24; } }

		/// <summary>Out-of-range coordinates repeat, as with the engine's default wrap mode.</summary>
		private int Index(int x, int y)
		{
			x = ((x % texWidth) + texWidth) % texWidth;
			y = ((y % texHeight) + texHeight) % texHeight;
			return y * texWidth + x;
		}
		private Color32 Store(Color32 c) { if (!HasAlpha) c.a = 255; return c; }

		public Color GetPixel(int x, int y) { return texWidth == 0 || texHeight == 0 ? Color.clear : (Color)pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { if (texWidth > 0 && texHeight > 0) pixels[Index(x, y)] = Store(color); }
		public Color[] GetPixels()
		{
			Color[] result = new Color[pixels.Length];
			for (int i = 0; i < pixels.Length; i++) result[i] = pixels[i];
			return result;
		}
		public void Apply() { }
		/// <summary>New size; the pixel contents are cleared.</summary>
		public bool Resize(int width, int height) { Allocate(width, height); return true; }

		/// <summary>Decodes PNG or JPEG bytes and resizes the texture to the image. PNG keeps its alpha
		/// (RGBA32); JPEG becomes RGB24. Returns false, leaving the texture as it was, on bad data.</summary>
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			StbImageSharp.ImageResult image;
			try { image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
			catch (Exception) { return false; }
			if (image == null || image.Data == null) return false;
			bool jpeg = data.Length > 1 && data[0] == 0xFF && data[1] == 0xD8;
			textureFormat = jpeg ? TextureFormat.RGB24 : TextureFormat.RGBA32;
			Allocate(image.Width, image.Height);
			for (int y = 0; y < texHeight; y++)
			{
				int src = (texHeight - 1 - y) * texWidth * 4;
				for (int x = 0; x < texWidth; x++, src += 4)
					pixels[y * texWidth + x] = Store(new Color32(image.Data[src], image.Data[src + 1], image.Data[src + 2], image.Data[src + 3]));
			}
			return true;
		}

		public byte[] EncodeToPNG()
		{
			using (MemoryStream s = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WritePng(TopDownBytes(), texWidth, texHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, s);
				return s.ToArray();
			}
		}
		private byte[] TopDownBytes()
		{
			byte[] data = new byte[texWidth * texHeight * 4];
			for (int y = 0; y < texHeight; y++)
			{
				int dst = (texHeight - 1 - y) * texWidth * 4;
				for (int x = 0; x < texWidth; x++, dst += 4)
				{
					Color32 c = pixels[y * texWidth + x];
					data[dst] = c.r; data[dst + 1] = c.g; data[dst + 2] = c.b; data[dst + 3] = c.a;
				}
			}
			return data;
		}
	}

	/// <summary>A rectangle of a texture, in pixels.</summary>
	public partial class Sprite : Object
	{
		private Texture2D spriteTexture;
		private Rect spriteRect;
		private float spritePixelsPerUnit = 100;

		/// <summary>pivot is given relative to the rect (0..1); nothing here uses it.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
		{
			if (texture == null) throw new ArgumentNullException("texture");
			if (rect.x < 0 || rect.y < 0 || rect.xMax > texture.width || rect.yMax > texture.height)
				throw new ArgumentException("Could not create sprite: the rect lies outside the texture");
			return new Sprite { spriteTexture = texture, spriteRect = rect };
		}

		public Texture2D texture { get { return spriteTexture; } }
		public Rect rect { get { return spriteRect; } }
		public Rect textureRect { get { return spriteRect; } }
		public float pixelsPerUnit { get { return spritePixelsPerUnit; } }
	}

	/// <summary>A shader known by name; Find answers every name with the one shader of that name.</summary>
	public partial class Shader : Object
	{
		private static readonly Dictionary<string, Shader> known = new Dictionary<string, Shader>();
		private Shader() { }
		public static Shader Find(string name)
		{
			if (string.IsNullOrEmpty(name)) return null;
			lock (known)
			{
				Shader s;
				if (!known.TryGetValue(name, out s) || s == null) known[name] = s = new Shader { name = name };
				return s;
			}
		}
	}

	/// <summary>A shader and its main texture with its tiling.</summary>
	public partial class Material : Object
	{
		[NonSerialized] private Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;

		public Material(Shader shader)
		{
			if (shader == null) throw new ArgumentNullException("shader");
			this.shader = shader;
			name = shader.name;
		}
		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			properties = new Dictionary<string, object>(source.properties);
		}

		private T Get<T>(string property, T fallback) { object v; return properties.TryGetValue(property, out v) && v is T ? (T)v : fallback; }

		public Texture mainTexture { get { return Get<Texture>("_MainTex", null); } set { properties["_MainTex"] = value; } }
		public Vector2 mainTextureScale { get { return Get("_MainTex_ST.scale", Vector2.one); } set { properties["_MainTex_ST.scale"] = value; } }
	}
}
