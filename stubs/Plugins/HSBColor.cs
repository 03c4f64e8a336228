// Stand-in for the colour picker's HSBColor: hue, saturation, brightness and alpha, each 0 to 1.
using UnityEngine;

public struct HSBColor
{
	public float h, s, b, a;

	public HSBColor(float h, float s, float b, float a = 1f) { this.h = h; this.s = s; this.b = b; this.a = a; }

	public Color ToColor()
	{
		float hue = Mathf.Repeat(h, 1f) * 6f, chroma = b * s;
		float x = chroma * (1f - System.Math.Abs(hue % 2f - 1f)), m = b - chroma;
		float r = 0, g = 0, bl = 0;
		switch ((int)hue)
		{
			case 0: r = chroma; g = x; break;
			case 1: r = x; g = chroma; break;
			case 2: g = chroma; bl = x; break;
			case 3: g = x; bl = chroma; break;
			case 4: r = x; bl = chroma; break;
			default: r = chroma; bl = x; break;
		}
		return new Color(r + m, g + m, bl + m, a);
	}
}
