// Stand-in additions to the engine's Color (Math.cs) that the UI tweens call: scaling by a number
// and adding colours, component by component as the engine does.
namespace UnityEngine
{
	public partial struct Color
	{
		public static Color operator *(Color c, float d) { return new Color(c.r * d, c.g * d, c.b * d, c.a * d); }
		public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
	}
}
