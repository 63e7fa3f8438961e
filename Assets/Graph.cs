using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Graph : MonoBehaviour
{
	public enum types
	{
		line,
		cols,
		dots,
		cols2
	}

	[Serializable]
	public class vectorLine
	{
		public int x0;

		public int y0;

		public int x1;

		public int y1;

		public vectorLine(int X0, int Y0, int X1, int Y1)
		{
			x0 = X0;
			y0 = Y0;
			x1 = X1;
			y1 = Y1;
		}
	}

	[Serializable]
	public class Line
	{
		public List<int> values;
	}

	[Serializable]
	public class Dot
	{
		public int x;

		public int y;

		public int weight;
	}

	public Shader shader;

	public Color color;

	public int texSizeX = 128;

	public int texSizeY = 64;

	public types type;

	public Texture2D tex;

	public Texture2D oldTex;

	public Text lbl_max_y;

	public int maxY;

	public List<int> values;

	public Line[] lines;

	public vectorLine[] testGraph;

	public List<Dot> dots;

	public string yAxisMaxPrefix;

	public int width = 5;

	private void Start()
	{
		tex = new Texture2D(texSizeX, texSizeY);
		oldTex = new Texture2D(texSizeX, texSizeY);
		Color[] array = new Color[texSizeX * texSizeY];
		for (int i = 0; i < texSizeX; i++)
		{
			for (int j = 0; j < texSizeY; j++)
			{
				Color color = new Color(0.2f, 0.2f, 0.2f, 1f);
				// Row-major index. On 128 by 64, pixel (3, 2) is element 259.
				array[i + j * texSizeX] = color;
			}
		}
		tex.SetPixels(array);
		tex.Apply();
		// oldTex keeps the blank background that Update copies back each frame.
		Graphics.CopyTexture(tex, oldTex);
		GetComponent<Image>().material = new Material(shader);
		GetComponent<Image>().material.mainTexture = tex;
	}

	private void Update()
	{
		// Keeps at least one pixel column per bar or line.
		if (width < 1)
		{
			width = 1;
		}
		// Restores the blank background first, otherwise every earlier frame's plot would stay on
		// the texture.
		Graphics.CopyTexture(oldTex, tex);
		if (type == types.line)
		{
			drawGraph(values, Color.red);
		}
		if (type == types.cols)
		{
			drawCols(values, Color.red);
		}
		if (type == types.cols2)
		{
			drawLines(lines, new Color32(byte.MaxValue, 0, 0, 100));
		}
		if (type == types.dots)
		{
			drawDots(dots);
		}
		tex.Apply();
	}

	private void drawGraph(List<int> data, Color col)
	{
		// Needs at least one value. Points sit 10 pixels apart, each value is used directly as a
		// pixel row, and extra width is drawn as copies shifted up.
		int num = values[0];
		for (int i = 0; i < values.Count - 1; i++)
		{
			int num2 = values[i + 1];
			for (int j = 0; j < width; j++)
			{
				DrawLine(tex, i * 10, num + j, (i + 1) * 10, num2 + j, col);
			}
			num = num2;
		}
	}

	private void drawDots(List<Dot> data)
	{
		foreach (Dot datum in data)
		{
			// Weights other than -1, 0, 1 and 2 keep the default colour, with zero alpha. Each dot
			// is 2 by 2 pixels.
			color = new Color();
			if (datum.weight == 0)
			{
				color = Color.yellow;
			}
			if (datum.weight == -1)
			{
				color = Color.red;
			}
			if (datum.weight == 1)
			{
				color = new Color32(0, byte.MaxValue, 0, byte.MaxValue);
			}
			if (datum.weight == 2)
			{
				color = new Color32(0, 0, byte.MaxValue, byte.MaxValue);
			}
			tex.SetPixel(datum.x, datum.y, color);
			tex.SetPixel(datum.x + 1, datum.y, color);
			tex.SetPixel(datum.x, datum.y + 1, color);
			tex.SetPixel(datum.x + 1, datum.y + 1, color);
		}
	}

	private void drawCols(List<int> data, Color col)
	{
		int num = 2;
		int num2 = 0;
		int num3 = 0;
		int num4;
		for (num4 = 0; num4 <= values.Count - 1; num4++)
		{
			if (values[num4] > num2)
			{
				num2 = values[num4];
			}
			if (values[num4] < num3)
			{
				num3 = values[num4];
			}
		}
		// num6 is the largest power of ten not above the larger magnitude, capped at 100000.
		int num5 = Mathf.Max(num2, -num3);
		int num6 = 1;
		if (num5 >= 10)
		{
			num6 = 10;
		}
		if (num5 >= 100)
		{
			num6 = 100;
		}
		if (num5 >= 1000)
		{
			num6 = 1000;
		}
		if (num5 >= 10000)
		{
			num6 = 10000;
		}
		if (num5 >= 100000)
		{
			num6 = 100000;
		}
		// Rounds the axis top up past the larger magnitude to the next multiple of num6. For max
		// 347 and min -20, num6 is 100 and the top becomes 400.
		num2 = num6 * ((-num3 <= num2) ? (num2 / num6 + 1) : (-num3 / num6 + 1));
		// When any value is negative, the baseline moves to row 32 and bars are halved so that
		// both signs fit.
		int num7 = (num3 >= 0) ? 0 : 32;
		// Value per pixel. For a top of 400 on 64 rows, this is 6.25.
		float num8 = (float)num2 / (float)texSizeY;
		if ((bool)lbl_max_y)
		{
			// texSizeY * num8 is the axis top again. It is shown divided by 100, or by 100000 with
			// a "K" suffix once num6 reaches 100000, so a top of 400 reads "4".
			lbl_max_y.text = yAxisMaxPrefix + (((float)texSizeY * num8 / ((num6 != 100000) ? 100 : 100000)).ToString("F0") + ((num6 != 100000) ? string.Empty : "K"));
		}
		for (int i = 0; i <= values.Count - 1; i++)
		{
			// Bar height in pixels. For 347 at 6.25 per pixel, this is 55 rows.
			int num9 = (int)((float)values[i] / num8 / ((num3 < 0) ? 2 : 1));
			for (int j = 0; j < width; j++)
			{
				col = ((num9 <= 0) ? Color.red : Color.green);
				// Bar i starts at x = 2 + i * (width + 2), so with width 5 the bars start at 2, 9
				// and 16.
				DrawLine(tex, num + i * (width + num) + j, num7, num + i * (width + num) + j, num7 + num9, col);
			}
		}
	}

	private void drawLines(Line[] data, Color col)
	{
		int num = 2;
		int num2 = 100;
		// Fixed 0 to 100 scale. Each value becomes a one-pixel tick row in column i.
		float num3 = (float)num2 / (float)texSizeY;
		if ((bool)lbl_max_y)
		{
			lbl_max_y.text = yAxisMaxPrefix + ((float)texSizeY * num3).ToString("F0");
		}
		for (int i = 0; i <= data.Length - 1; i++)
		{
			foreach (int value in data[i].values)
			{
				int num4 = (int)((float)value / num3);
				for (int j = 0; j < width; j++)
				{
					DrawLine(tex, num + i * (width + num) + j, num4, num + i * (width + num) + j, num4, col);
				}
			}
		}
	}

	private void drawcircle(int x0, int y0, int radius, Color col)
	{
		int num = radius;
		int num2 = 0;
		int num3 = 0;
		while (num >= num2)
		{
			DrawLine(tex, x0 + num, y0 + num2, x0 + num2, y0 + num, col);
			tex.SetPixel(x0 - num2, y0 + num, col);
			tex.SetPixel(x0 - num, y0 + num2, col);
			tex.SetPixel(x0 - num, y0 - num2, col);
			tex.SetPixel(x0 - num2, y0 - num, col);
			tex.SetPixel(x0 + num2, y0 - num, col);
			tex.SetPixel(x0 + num, y0 - num2, col);
			num2++;
			if (num3 <= 0)
			{
				num3 += 2 * num2 + 1;
			}
			if (num3 > 0)
			{
				num--;
				num3 -= 2 * num + 1;
			}
		}
	}

	/// <summary>
	/// Bresenham line that stops one pixel short of (x1, y1). A zero-length line sets only the
	/// start pixel, which drawLines relies on for its single-row ticks.
	/// </summary>
	private void DrawLine(Texture2D tex, int x0, int y0, int x1, int y1, Color col)
	{
		int num = y1 - y0;
		int num2 = x1 - x0;
		int num3;
		if (num < 0)
		{
			num = -num;
			num3 = -1;
		}
		else
		{
			num3 = 1;
		}
		int num4;
		if (num2 < 0)
		{
			num2 = -num2;
			num4 = -1;
		}
		else
		{
			num4 = 1;
		}
		// Deltas are doubled so that the half-delta starting error stays a whole number.
		num <<= 1;
		num2 <<= 1;
		float num5 = 0f;
		tex.SetPixel(x0, y0, col);
		if (num2 > num)
		{
			num5 = (float)(num - (num2 >> 1));
			while (Mathf.Abs(x0 - x1) > 1)
			{
				if (num5 >= 0f)
				{
					y0 += num3;
					num5 -= (float)num2;
				}
				x0 += num4;
				num5 += (float)num;
				tex.SetPixel(x0, y0, col);
			}
			return;
		}
		num5 = num2 - (num >> 1);
		while (Mathf.Abs(y0 - y1) > 1)
		{
			if (num5 >= 0f)
			{
				x0 += num4;
				num5 -= (float)num;
			}
			y0 += num3;
			num5 += (float)num2;
			tex.SetPixel(x0, y0, col);
		}
	}
}
