// Stand-in for the Unity engine's text side: Font, CharacterInfo, TextGenerator and its settings,
// UIVertex and TextMesh. Glyphs are plain boxes: each character is
// fontSize * 0.5 wide and fontSize high (a <quad> is its width ratio times the size), so sizes,
// line breaks and vertex counts follow the text. Every character of the string, rich-text tags
// included, yields four vertices (tags as zero-sized quads), so character n starts at vertex 4n.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	/// <summary>
	/// Text is laid out by TextGenerator.Populate, which skips the work when the string and all
	/// fifteen settings match the last call, and otherwise runs Generate. Generate turns the
	/// characters into glyphs, with rich-text tags setting colour and size through stacks, and
	/// breaks the glyphs into lines. For best fit it starts at the larger of the min and max sizes
	/// and shrinks the size by one until the lines fit. With truncation it keeps only the lines
	/// that fit the extents' height, then places each line by anchor and pivot. AddQuad writes each
	/// glyph's box with UVs taken from Font.Glyph. GetPreferredWidth and GetPreferredHeight run the
	/// same generation with overflow forced on and read the resulting extents.
	/// </summary>
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum TextAnchor { UpperLeft = 0, UpperCenter = 1, UpperRight = 2, MiddleLeft = 3, MiddleCenter = 4, MiddleRight = 5, LowerLeft = 6, LowerCenter = 7, LowerRight = 8 }
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
	public enum VerticalWrapMode { Truncate = 0, Overflow = 1 }

	public struct UIVertex
	{
		public Vector3 position;
		public Vector3 normal;
		public Vector4 tangent;
		public Color32 color;
		/// <summary>
		/// Only the first UV channel exists in this stub, while Unity's UIVertex also carries uv1
		/// to uv3.
		/// </summary>
		public Vector2 uv0;
		public static UIVertex simpleVert
		{
			get { return new UIVertex { normal = Vector3.back, tangent = new Vector4(1, 0, 0, -1), color = new Color32(255, 255, 255, 255) }; }
		}
	}

	public struct CharacterInfo
	{
		/// <summary>
		/// Only the four corner UVs exist here, while Unity's CharacterInfo also holds the glyph's
		/// metrics, such as its advance and bounds.
		/// </summary>
		public Vector2 uvBottomLeft, uvBottomRight, uvTopRight, uvTopLeft;
	}

	/// <summary>A font whose glyphs are all plain boxes. A dynamic font hands out CharacterInfo only for
	/// characters requested through RequestCharactersInTexture, as the engine's does.</summary>
	public partial class Font : Object
	{
		private static Font builtin;
		[NonSerialized] private HashSet<char> inTexture = new HashSet<char>();
		[NonSerialized] private Material fontMaterial;
		private int size = 16;
		private bool isDynamic = true;

		public Font(string name) { this.name = name; }

		/// <summary>The engine's built-in Arial, the font a Text gets when none is set.</summary>
		internal static Font Builtin { get { return builtin ?? (builtin = new Font("Arial")); } }

		public int fontSize { get { return size; } }
		public bool dynamic { get { return isDynamic; } set { isDynamic = value; } }
		public Material material
		{
			get
			{
				if (fontMaterial == null)
				{
					fontMaterial = new Material(Shader.Find("UI/Default Font")) { name = "Font Material" };
					fontMaterial.mainTexture = new Texture2D(256, 256, TextureFormat.Alpha8, false) { name = "Font Texture" };
				}
				return fontMaterial;
			}
			set { fontMaterial = value; }
		}

		public void RequestCharactersInTexture(string characters)
		{
			if (characters != null) foreach (char c in characters) inTexture.Add(c);
		}
		public bool GetCharacterInfo(char ch, out CharacterInfo info)
		{
			info = Glyph(ch);
			return !isDynamic || inTexture.Contains(ch);
		}

		/// <summary>The UVs of a character's box: a cell of a 16x16 grid.</summary>
		internal static CharacterInfo Glyph(char ch)
		{
			int cell = ch % 256;
			float u = (cell % 16) / 16f, v = (cell / 16) / 16f, d = 1 / 16f;
			return new CharacterInfo
			{
				uvBottomLeft = new Vector2(u, v), uvBottomRight = new Vector2(u + d, v),
				uvTopRight = new Vector2(u + d, v + d), uvTopLeft = new Vector2(u, v + d),
			};
		}
	}

	public struct TextGenerationSettings
	{
		public Font font;
		public Color color;
		public int fontSize;
		public float lineSpacing;
		public bool richText;
		public float scaleFactor;
		public FontStyle fontStyle;
		public TextAnchor textAnchor;
		public bool resizeTextForBestFit;
		public int resizeTextMinSize;
		public int resizeTextMaxSize;
		public VerticalWrapMode verticalOverflow;
		public HorizontalWrapMode horizontalOverflow;
		public Vector2 generationExtents;
		public Vector2 pivot;

		internal bool Same(TextGenerationSettings o)
		{
			return ReferenceEquals(font, o.font) && color == o.color && fontSize == o.fontSize && lineSpacing == o.lineSpacing
				&& richText == o.richText && scaleFactor == o.scaleFactor && fontStyle == o.fontStyle && textAnchor == o.textAnchor
				&& resizeTextForBestFit == o.resizeTextForBestFit && resizeTextMinSize == o.resizeTextMinSize && resizeTextMaxSize == o.resizeTextMaxSize
				&& verticalOverflow == o.verticalOverflow && horizontalOverflow == o.horizontalOverflow
				&& generationExtents == o.generationExtents && pivot == o.pivot;
		}
	}

	/// <summary>Lays text out as boxes (see the file comment) in pixels of the scaled font size.</summary>
	public sealed class TextGenerator
	{
		private readonly List<UIVertex> vertList = new List<UIVertex>();
		private Rect extents;
		private string lastText;
		private TextGenerationSettings lastSettings;
		private bool valid;

		public IList<UIVertex> verts { get { return vertList; } }

		public void Invalidate() { valid = false; }

		public float GetPreferredWidth(string str, TextGenerationSettings settings)
		{
			settings.horizontalOverflow = HorizontalWrapMode.Overflow;
			settings.verticalOverflow = VerticalWrapMode.Overflow;
			Populate(str, settings);
			return extents.width;
		}
		public float GetPreferredHeight(string str, TextGenerationSettings settings)
		{
			settings.verticalOverflow = VerticalWrapMode.Overflow;
			Populate(str, settings);
			return extents.height;
		}

		/// <summary>
		/// The context is ignored and nothing is logged here, while Unity's PopulateWithErrors
		/// reports generation problems to the console against that context.
		/// </summary>
		public bool PopulateWithErrors(string str, TextGenerationSettings settings, GameObject context) { return Populate(str, settings); }
		public bool Populate(string str, TextGenerationSettings settings)
		{
			if (valid && str == lastText && settings.Same(lastSettings)) return true;
			lastText = str;
			lastSettings = settings;
			valid = true;
			Generate(str ?? "", settings);
			return settings.font != null;
		}

		private struct Glyph
		{
			public float width, size;
			public Color32 color;
			public bool tag, space, newline;
			public char ch;
		}

		private struct Line
		{
			public int start, end;   // end exclusive
			public float width, height;
		}

		private static readonly Regex TagPattern = new Regex(@"\G<(/?)(b|i|color|size|material|quad)(=?[^>]*?)(/?)>", RegexOptions.IgnoreCase);

		private void Generate(string text, TextGenerationSettings s)
		{
			vertList.Clear();
			float scale = s.scaleFactor > 0 ? s.scaleFactor : 1;
			int baseSize = s.fontSize > 0 ? s.fontSize : s.font != null ? s.font.fontSize : 14;
			Vector2 ext = s.generationExtents * scale;
			bool wrap = s.horizontalOverflow == HorizontalWrapMode.Wrap && ext.x > 0;

			int size = baseSize;
			bool fit = s.resizeTextForBestFit && ext.x > 0 && ext.y > 0;
			if (fit) size = Math.Max(s.resizeTextMaxSize, s.resizeTextMinSize);
			Glyph[] glyphs;
			List<Line> lines;
			while (true)
			{
				glyphs = Parse(text, s, size * scale);
				lines = Break(glyphs, wrap, ext.x, size * scale);
				if (!fit || size <= s.resizeTextMinSize) break;
				if (BlockHeight(lines, s.lineSpacing) <= ext.y + 0.001f && (wrap || MaxWidth(lines) <= ext.x + 0.001f)) break;
				size--;
			}

			int kept = lines.Count;
			if (s.verticalOverflow == VerticalWrapMode.Truncate)
			{
				float used = 0;
				for (kept = 0; kept < lines.Count; kept++)
				{
					float bottom = used + lines[kept].height;
					if (bottom > ext.y + 0.001f) break;
					used += lines[kept].height * s.lineSpacing;
				}
			}

			float blockHeight = BlockHeight(lines.GetRange(0, kept), s.lineSpacing);
			int anchor = (int)s.textAnchor;
			float hAlign = (anchor % 3) * 0.5f, vAlign = (anchor / 3) * 0.5f;
			float left = -s.pivot.x * ext.x, top = (1 - s.pivot.y) * ext.y;
			float y = top - (ext.y - blockHeight) * vAlign;
			float minX = float.MaxValue, maxX = float.MinValue, maxY = y, minY = y;
			int shownLines = 0;
			for (int li = 0; li < lines.Count; li++)
			{
				Line line = lines[li];
				bool shown = li < kept;
				float x = left + (ext.x - line.width) * hAlign;
				if (shown)
				{
					shownLines++;
					minX = Math.Min(minX, x);
					maxX = Math.Max(maxX, x + line.width);
					minY = y - line.height;
				}
				for (int i = line.start; i < line.end; i++)
				{
					Glyph g = glyphs[i];
					if (shown)
					{
						float bottom = y - line.height;
						float h = g.tag || g.newline ? 0 : g.size;
						AddQuad(x, bottom + h, x + g.width, bottom, g, s);
					}
					x += g.width;
				}
				y -= line.height * s.lineSpacing;
			}
			if (shownLines == 0) extents = new Rect(0, 0, 0, 0);
			else extents = new Rect(minX, minY, maxX - minX, maxY - minY);
		}

		private void AddQuad(float x0, float y0, float x1, float y1, Glyph g, TextGenerationSettings s)
		{
			CharacterInfo ci = Font.Glyph(g.ch);
			UIVertex v = UIVertex.simpleVert;
			v.color = g.color;
			v.position = new Vector3(x0, y0); v.uv0 = ci.uvTopLeft; vertList.Add(v);
			v.position = new Vector3(x1, y0); v.uv0 = ci.uvTopRight; vertList.Add(v);
			v.position = new Vector3(x1, y1); v.uv0 = ci.uvBottomRight; vertList.Add(v);
			v.position = new Vector3(x0, y1); v.uv0 = ci.uvBottomLeft; vertList.Add(v);
		}

		private static float BlockHeight(List<Line> lines, float lineSpacing)
		{
			float h = 0;
			for (int i = 0; i < lines.Count; i++) h += i == lines.Count - 1 ? lines[i].height : lines[i].height * lineSpacing;
			return h;
		}
		private static float MaxWidth(List<Line> lines) { float w = 0; foreach (Line l in lines) w = Math.Max(w, l.width); return w; }

		/// <summary>One glyph per character; with rich text the tags become zero-width glyphs that set
		/// colour and size for what follows, and a quad tag puts its box on the tag's first character.</summary>
		private static Glyph[] Parse(string text, TextGenerationSettings s, float pixelSize)
		{
			Glyph[] glyphs = new Glyph[text.Length];
			Stack<Color32> colors = new Stack<Color32>();
			Stack<float> sizes = new Stack<float>();
			Color32 color = s.color;
			float size = pixelSize;
			float scale = s.scaleFactor > 0 ? s.scaleFactor : 1;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (s.richText && c == '<')
				{
					Match m = TagPattern.Match(text, i);
					if (m.Success && ApplyTag(m, ref color, ref size, colors, sizes, scale, pixelSize, out float quadWidth, out float quadSize))
					{
						for (int k = 0; k < m.Length; k++)
							glyphs[i + k] = new Glyph { ch = text[i + k], tag = true, color = color, size = size };
						if (quadWidth > 0) { glyphs[i].width = quadWidth; glyphs[i].size = quadSize; glyphs[i].tag = false; }
						i += m.Length - 1;
						continue;
					}
				}
				bool newline = c == '\n';
				glyphs[i] = new Glyph
				{
					ch = c, color = color, size = size, newline = newline,
					space = c == ' ' || c == '\t',
					width = newline ? 0 : c == '\t' ? size * 2 : size * 0.5f,
				};
			}
			return glyphs;
		}

		private static bool ApplyTag(Match m, ref Color32 color, ref float size, Stack<Color32> colors, Stack<float> sizes, float scale, float baseSize, out float quadWidth, out float quadSize)
		{
			quadWidth = quadSize = 0;
			bool closing = m.Groups[1].Value == "/";
			string name = m.Groups[2].Value.ToLowerInvariant();
			string arg = m.Groups[3].Value;
			string value = arg.StartsWith("=") ? arg.Substring(1).Trim() : "";
			switch (name)
			{
				// Bold and italic tags are only recognised here and change no glyph, while Unity
				// draws the text that follows them bold or italic.
				case "b":
				case "i":
					return arg.Length == 0;
				case "material":
					return true;
				case "color":
					if (closing) { if (colors.Count > 0) color = colors.Pop(); return true; }
					Color32 parsed;
					if (!TryColor(value.Trim('"'), out parsed)) return false;
					colors.Push(color);
					color = parsed;
					return true;
				case "size":
					if (closing) { if (sizes.Count > 0) size = sizes.Pop(); return true; }
					float px;
					if (!float.TryParse(value.Trim('"'), NumberStyles.Float, CultureInfo.InvariantCulture, out px)) return false;
					sizes.Push(size);
					size = px * scale;
					return true;
				case "quad":
					if (closing) return false;
					quadSize = size;
					float widthRatio = 1;
					foreach (Match a in Regex.Matches(arg, @"(\w+)=([^\s/]+)"))
					{
						float n;
						if (!float.TryParse(a.Groups[2].Value.Trim('"'), NumberStyles.Float, CultureInfo.InvariantCulture, out n)) continue;
						if (a.Groups[1].Value == "size") quadSize = n * scale;
						else if (a.Groups[1].Value == "width") widthRatio = n;
					}
					quadWidth = quadSize * widthRatio;
					return true;
			}
			return false;
		}

		private static readonly Dictionary<string, Color32> Named = new Dictionary<string, Color32>
		{
			{ "black", new Color32(0, 0, 0, 255) }, { "white", new Color32(255, 255, 255, 255) }, { "red", new Color32(255, 0, 0, 255) },
			{ "green", new Color32(0, 128, 0, 255) }, { "lime", new Color32(0, 255, 0, 255) }, { "blue", new Color32(0, 0, 255, 255) },
			{ "yellow", new Color32(255, 255, 0, 255) }, { "cyan", new Color32(0, 255, 255, 255) }, { "magenta", new Color32(255, 0, 255, 255) },
			{ "grey", new Color32(128, 128, 128, 255) }, { "gray", new Color32(128, 128, 128, 255) }, { "orange", new Color32(255, 165, 0, 255) },
			{ "purple", new Color32(128, 0, 128, 255) }, { "brown", new Color32(165, 42, 42, 255) },
		};
		private static bool TryColor(string v, out Color32 c)
		{
			c = new Color32(255, 255, 255, 255);
			if (Named.TryGetValue(v.ToLowerInvariant(), out c)) return true;
			if (!v.StartsWith("#") || (v.Length != 7 && v.Length != 9)) return false;
			uint n;
			if (!uint.TryParse(v.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out n)) return false;
			if (v.Length == 7) n = (n << 8) | 0xFF;
			c = new Color32((byte)(n >> 24), (byte)(n >> 16), (byte)(n >> 8), (byte)n);
			return true;
		}

		/// <summary>Breaks at newlines and, when wrapping, after the last space that fits (or inside a
		/// word longer than the width). Spaces may hang past the width.</summary>
		private static List<Line> Break(Glyph[] glyphs, bool wrap, float maxWidth, float baseSize)
		{
			List<Line> lines = new List<Line>();
			int start = 0, lastSpace = -1;
			float x = 0;
			for (int i = 0; i < glyphs.Length; i++)
			{
				Glyph g = glyphs[i];
				if (g.newline)
				{
					lines.Add(MakeLine(glyphs, start, i + 1, baseSize));
					start = i + 1; lastSpace = -1; x = 0;
					continue;
				}
				if (wrap && g.width > 0 && !g.space && x + g.width > maxWidth + 0.001f && x > 0)
				{
					int cut = lastSpace >= start ? lastSpace + 1 : i;
					lines.Add(MakeLine(glyphs, start, cut, baseSize));
					start = cut; lastSpace = -1; x = 0;
					for (int k = cut; k < i; k++) x += glyphs[k].width;
				}
				x += g.width;
				if (g.space) lastSpace = i;
			}
			lines.Add(MakeLine(glyphs, start, glyphs.Length, baseSize));
			return lines;
		}

		private static Line MakeLine(Glyph[] glyphs, int start, int end, float baseSize)
		{
			Line line = new Line { start = start, end = end, height = baseSize };
			int last = end - 1;
			while (last >= start && (glyphs[last].newline || glyphs[last].space || glyphs[last].tag)) last--;
			for (int i = start; i < end; i++)
			{
				if (i <= last) line.width += glyphs[i].width;
				if (!glyphs[i].tag && !glyphs[i].newline) line.height = Math.Max(line.height, glyphs[i].size);
			}
			if (last < start)
				for (int i = start; i < end; i++) line.width += glyphs[i].space ? glyphs[i].width : 0;
			return line;
		}
	}

	/// <summary>A 3D text: keeps its text.</summary>
	public partial class TextMesh : Component
	{
		/// <summary>
		/// Only the text is kept here, while Unity's TextMesh also has font, size, colour and
		/// anchor settings and draws its text through a MeshRenderer.
		/// </summary>
		public string text = "";
	}
}
