// Stand-in for the Unity engine's textures and materials: Texture, Texture2D (real RGBA pixels,
// PNG/JPEG decoding through StbImageSharp and encoding through StbImageWriteSharp), Sprite,
// Material and Shader. Nothing is uploaded or drawn; Apply only marks the pixels as applied.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum TextureFormat { Alpha8 = 1, ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public enum FilterMode { Point = 0, Bilinear = 1, Trilinear = 2 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1, Mirror = 2 }
	public enum SpriteMeshType { FullRect = 0, Tight = 1 }

	public partial class Texture : Object
	{
		[NonSerialized] protected int texWidth, texHeight;
		public virtual int width { get { return texWidth; } }
		public virtual int height { get { return texHeight; } }
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode = TextureWrapMode.Repeat;
		public int anisoLevel = 1;
		public Vector2 texelSize { get { return new Vector2(1f / texWidth, 1f / texHeight); } }
	}

	/// <summary>A texture whose pixels are kept in memory, row 0 at the bottom as the engine has it.</summary>
	public partial class Texture2D : Texture
	{
		[NonSerialized] private Color32[] pixels;
		private TextureFormat textureFormat;
		private static Texture2D white, black;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height, format, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain, bool linear)
		{
			textureFormat = format;
			Allocate(width, height);
		}

		public TextureFormat format { get { return textureFormat; } }
		public bool isReadable { get { return true; } }
		public int mipmapCount { get { return 1; } }
		/// <summary>How many times Apply was called, for a run to see that changes were applied.</summary>
		public int applyCount { get; private set; }

		public static Texture2D whiteTexture { get { return white ?? (white = Solid("UnityWhite", Color.white)); } }
		public static Texture2D blackTexture { get { return black ?? (black = Solid("UnityBlack", Color.black)); } }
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

		/// <summary>Out-of-range coordinates repeat or clamp by wrapMode, as the engine does.</summary>
		private int Index(int x, int y)
		{
			if (wrapMode == TextureWrapMode.Clamp)
			{
				x = Mathf.Clamp(x, 0, texWidth - 1);
				y = Mathf.Clamp(y, 0, texHeight - 1);
			}
			else
			{
				x = ((x % texWidth) + texWidth) % texWidth;
				y = ((y % texHeight) + texHeight) % texHeight;
			}
			return y * texWidth + x;
		}
		private Color32 Store(Color32 c) { if (!HasAlpha) c.a = 255; return c; }

		public Color GetPixel(int x, int y) { return texWidth == 0 || texHeight == 0 ? Color.clear : (Color)pixels[Index(x, y)]; }
		public void SetPixel(int x, int y, Color color) { if (texWidth > 0 && texHeight > 0) pixels[Index(x, y)] = Store(color); }
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * texWidth - 0.5f, fy = v * texHeight - 0.5f;
			int x0 = Mathf.FloorToInt(fx), y0 = Mathf.FloorToInt(fy);
			float tx = fx - x0, ty = fy - y0;
			Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), tx);
			Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), tx);
			return Color.Lerp(a, b, ty);
		}
		public Color[] GetPixels() { return GetPixels(0, 0, texWidth, texHeight); }
		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			Color[] result = new Color[blockWidth * blockHeight];
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) result[j * blockWidth + i] = pixels[Index(x + i, y + j)];
			return result;
		}
		public void SetPixels(Color[] colors) { SetPixels(0, 0, texWidth, texHeight, colors); }
		public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
		{
			if (colors == null || colors.Length < blockWidth * blockHeight) throw new ArgumentException("Array size must be at least width*height");
			for (int j = 0; j < blockHeight; j++)
				for (int i = 0; i < blockWidth; i++) pixels[Index(x + i, y + j)] = Store(colors[j * blockWidth + i]);
		}
		public Color32[] GetPixels32() { return (Color32[])pixels.Clone(); }
		public void SetPixels32(Color32[] colors)
		{
			if (colors == null || colors.Length < pixels.Length) throw new ArgumentException("Array size must be at least width*height");
			for (int i = 0; i < pixels.Length; i++) pixels[i] = Store(colors[i]);
		}
		public void Apply() { Apply(true, false); }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { applyCount++; }
		/// <summary>New size; the pixel contents are cleared.</summary>
		public bool Resize(int width, int height) { Allocate(width, height); return true; }
		public bool Resize(int width, int height, TextureFormat format, bool hasMipMap) { textureFormat = format; return Resize(width, height); }
		public bool Reinitialize(int width, int height) { return Resize(width, height); }

		/// <summary>Decodes PNG or JPEG bytes and resizes the texture to the image. PNG keeps its alpha
		/// (RGBA32); JPEG becomes RGB24. Returns false, leaving the texture as it was, on bad data.</summary>
		public bool LoadImage(byte[] data) { return LoadImage(data, false); }
		public bool LoadImage(byte[] data, bool markNonReadable)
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
		public byte[] EncodeToJPG() { return EncodeToJPG(75); }
		public byte[] EncodeToJPG(int quality)
		{
			using (MemoryStream s = new MemoryStream())
			{
				new StbImageWriteSharp.ImageWriter().WriteJpg(TopDownBytes(), texWidth, texHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, s, quality);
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

	/// <summary>A rectangle of a texture; rect and textureRect in pixels, pivot in pixels from the rect's corner.</summary>
	public partial class Sprite : Object
	{
		private Texture2D spriteTexture;
		private Rect spriteRect;
		private Vector2 spritePivot;
		private float spritePixelsPerUnit = 100;
		private Vector4 spriteBorder;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return Create(texture, rect, pivot, 100, 0, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { return Create(texture, rect, pivot, pixelsPerUnit, 0, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, SpriteMeshType.Tight, Vector4.zero); }
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType) { return Create(texture, rect, pivot, pixelsPerUnit, extrude, meshType, Vector4.zero); }
		/// <summary>pivot is given relative to the rect (0..1); border is left, bottom, right, top in pixels.</summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit, uint extrude, SpriteMeshType meshType, Vector4 border)
		{
			if (texture == null) throw new ArgumentNullException("texture");
			if (rect.x < 0 || rect.y < 0 || rect.xMax > texture.width || rect.yMax > texture.height)
				throw new ArgumentException("Could not create sprite: the rect lies outside the texture");
			return new Sprite
			{
				spriteTexture = texture,
				spriteRect = rect,
				spritePivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
				spritePixelsPerUnit = pixelsPerUnit,
				spriteBorder = border,
			};
		}

		public Texture2D texture { get { return spriteTexture; } }
		public Rect rect { get { return spriteRect; } }
		public Rect textureRect { get { return spriteRect; } }
		public Vector2 pivot { get { return spritePivot; } }
		public float pixelsPerUnit { get { return spritePixelsPerUnit; } }
		public Vector4 border { get { return spriteBorder; } }
		public bool packed { get { return false; } }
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

	/// <summary>A shader and its property values.</summary>
	public partial class Material : Object
	{
		[NonSerialized] private Dictionary<string, object> properties = new Dictionary<string, object>();
		public Shader shader;
		public int renderQueue = 3000;

		public Material(Shader shader)
		{
			if (shader == null) throw new ArgumentNullException("shader");
			this.shader = shader;
			name = shader.name;
		}
		public Material(Material source)
		{
			shader = source.shader;
			renderQueue = source.renderQueue;
			name = source.name;
			properties = new Dictionary<string, object>(source.properties);
		}

		private T Get<T>(string property, T fallback) { object v; return properties.TryGetValue(property, out v) && v is T ? (T)v : fallback; }
		public bool HasProperty(string property) { return properties.ContainsKey(property); }
		public Color GetColor(string property) { return Get(property, Color.white); }
		public void SetColor(string property, Color value) { properties[property] = value; }
		public float GetFloat(string property) { return Get(property, 0f); }
		public void SetFloat(string property, float value) { properties[property] = value; }
		public int GetInt(string property) { return (int)Get(property, 0f); }
		public void SetInt(string property, int value) { properties[property] = (float)value; }
		public Vector4 GetVector(string property) { return Get(property, Vector4.zero); }
		public void SetVector(string property, Vector4 value) { properties[property] = value; }
		public Texture GetTexture(string property) { return Get<Texture>(property, null); }
		public void SetTexture(string property, Texture value) { properties[property] = value; }
		public Vector2 GetTextureScale(string property) { return Get(property + "_ST.scale", Vector2.one); }
		public void SetTextureScale(string property, Vector2 value) { properties[property + "_ST.scale"] = value; }
		public Vector2 GetTextureOffset(string property) { return Get(property + "_ST.offset", Vector2.zero); }
		public void SetTextureOffset(string property, Vector2 value) { properties[property + "_ST.offset"] = value; }

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureScale { get { return GetTextureScale("_MainTex"); } set { SetTextureScale("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetTextureOffset("_MainTex"); } set { SetTextureOffset("_MainTex", value); } }
	}
}
