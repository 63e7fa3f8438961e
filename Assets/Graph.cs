/*
 * Draws a small chart into a texture shown through this object's Image material, in one of four
 * styles picked by type. Start fills two textures of texSizeX by texSizeY with dark grey and hands
 * tex to a new material built from shader. Each Update copies the grey oldTex back over tex,
 * redraws the current data, and calls Apply. Because of this, data changes show on the next frame
 * and nothing drawn carries over.
 */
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

		/// <summary>
		/// drawDots colours a dot by weight: -1 red, 0 yellow, 1 green, 2 blue. Any other weight
		/// draws the default transparent black.
		/// </summary>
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

	/// <summary>
	/// Bar width in pixels for cols and cols2, and stroke thickness for line. Update raises
	/// anything below 1 to 1.
	/// </summary>
	public int width = 5;

	private void Start()
	{
		tex = new Texture2D(texSizeX, texSizeY);
		oldTex = new Texture2D(texSizeX, texSizeY);
		Color[] pixels = new Color[texSizeX * texSizeY];
		for (int i = 0; i < texSizeX; i++)
		{
			for (int j = 0; j < texSizeY; j++)
			{
				Color color = new Color(0.2f, 0.2f, 0.2f, 1f);
				pixels[i + j * texSizeX] = color;
			}
		}
		tex.SetPixels(pixels);
		tex.Apply();
		// oldTex keeps this blank background so Update can restore it every frame.
		Graphics.CopyTexture(tex, oldTex);
		GetComponent<Image>().material = new Material(shader);
		GetComponent<Image>().material.mainTexture = tex;
	}

	private void Update()
	{
		if (width < 1)
		{
			width = 1;
		}
		// Wipes last frame's drawing; without this step, old bars and lines would pile up.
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
		// Point i sits at x = i * 10, and each value is used directly as a pixel row. Each segment
		// is drawn width times, one row higher each time, to thicken it.
		int previousValue = values[0];
		for (int i = 0; i < values.Count - 1; i++)
		{
			int nextValue = values[i + 1];
			for (int j = 0; j < width; j++)
			{
				DrawLine(tex, i * 10, previousValue + j, (i + 1) * 10, nextValue + j, col);
			}
			previousValue = nextValue;
		}
	}

	private void drawDots(List<Dot> data)
	{
		foreach (Dot datum in data)
		{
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
			// Each dot is a 2 by 2 block whose lower-left corner is at x, y.
			tex.SetPixel(datum.x, datum.y, color);
			tex.SetPixel(datum.x + 1, datum.y, color);
			tex.SetPixel(datum.x, datum.y + 1, color);
			tex.SetPixel(datum.x + 1, datum.y + 1, color);
		}
	}

	private void drawCols(List<int> data, Color col)
	{
		int gap = 2;
		int maxValue = 0;
		int minValue = 0;
		int index;
		// Both bounds start at 0, so maxValue is never below 0 and minValue is never above 0.
		for (index = 0; index <= values.Count - 1; index++)
		{
			if (values[index] > maxValue)
			{
				maxValue = values[index];
			}
			if (values[index] < minValue)
			{
				minValue = values[index];
			}
		}
		// axisStep is the largest power of ten not above the larger magnitude, capped at 100000.
		int magnitude = Mathf.Max(maxValue, -minValue);
		int axisStep = 1;
		if (magnitude >= 10)
		{
			axisStep = 10;
		}
		if (magnitude >= 100)
		{
			axisStep = 100;
		}
		if (magnitude >= 1000)
		{
			axisStep = 1000;
		}
		if (magnitude >= 10000)
		{
			axisStep = 10000;
		}
		if (magnitude >= 100000)
		{
			axisStep = 100000;
		}
		// Rounds the axis top up past the larger magnitude to the next multiple of axisStep. For max
		// 347 and min -20, axisStep is 100 and the top becomes 400.
		maxValue = axisStep * ((-minValue <= maxValue) ? (maxValue / axisStep + 1) : (-minValue / axisStep + 1));
		// With negative values, the zero line moves to row 32 and bars are halved so both
		// directions fit. With the default height of 64, row 32 is the middle.
		int baseline = (minValue >= 0) ? 0 : 32;
		float valuePerPixel = (float)maxValue / texSizeY;
		if (lbl_max_y)
		{
			// texSizeY * valuePerPixel is the axis top again. It is shown divided by 100, or by 100000 with
			// a "K" suffix once axisStep reaches 100000, so a top of 400 reads "4".
			lbl_max_y.text = yAxisMaxPrefix + ((texSizeY * valuePerPixel / ((axisStep != 100000) ? 100 : 100000)).ToString("F0") + ((axisStep != 100000) ? string.Empty : "K"));
		}
		for (int i = 0; i <= values.Count - 1; i++)
		{
			// For an axis top of 400 over 64 rows, each pixel is 6.25, so a value of 347 becomes a
			// 55-pixel bar.
			int barHeight = (int)(values[i] / valuePerPixel / ((minValue < 0) ? 2 : 1));
			for (int j = 0; j < width; j++)
			{
				// A negative height makes DrawLine run downward from the baseline, drawn in red.
				col = ((barHeight <= 0) ? Color.red : Color.green);
				// With width 5 and gap 2, bar 0 covers columns 2 to 6 and bar 1 covers columns 9
				// to 13.
				DrawLine(tex, gap + i * (width + gap) + j, baseline, gap + i * (width + gap) + j, baseline + barHeight, col);
			}
		}
	}

	private void drawLines(Line[] data, Color col)
	{
		int gap = 2;
		int scaleMax = 100;
		// The scale is fixed at 0 to 100 whatever the data, so the label reads the prefix plus
		// 100.
		float valuePerPixel = (float)scaleMax / texSizeY;
		if (lbl_max_y)
		{
			lbl_max_y.text = yAxisMaxPrefix + (texSizeY * valuePerPixel).ToString("F0");
		}
		for (int i = 0; i <= data.Length - 1; i++)
		{
			foreach (int value in data[i].values)
			{
				// Each value marks one row in its column: 50 / 1.5625 gives row 32. DrawLine with
				// equal endpoints sets a single pixel, so each mark is width pixels wide and one
				// pixel tall.
				int row = (int)(value / valuePerPixel);
				for (int j = 0; j < width; j++)
				{
					DrawLine(tex, gap + i * (width + gap) + j, row, gap + i * (width + gap) + j, row, col);
				}
			}
		}
	}

	private void drawcircle(int x0, int y0, int radius, Color col)
	{
		int x = radius;
		int y = 0;
		int error = 0;
		while (x >= y)
		{
			DrawLine(tex, x0 + x, y0 + y, x0 + y, y0 + x, col);
			tex.SetPixel(x0 - y, y0 + x, col);
			tex.SetPixel(x0 - x, y0 + y, col);
			tex.SetPixel(x0 - x, y0 - y, col);
			tex.SetPixel(x0 - y, y0 - x, col);
			tex.SetPixel(x0 + y, y0 - x, col);
			tex.SetPixel(x0 + x, y0 - y, col);
			y++;
			if (error <= 0)
			{
				error += 2 * y + 1;
			}
			if (error > 0)
			{
				x--;
				error -= 2 * x + 1;
			}
		}
	}

	/// <summary>
	/// Steps along the longer axis with an integer error term. The deltas are made positive, with
	/// their signs kept in stepX and stepY, then doubled so the half-step threshold stays whole.
	/// The minor axis advances whenever the error turns non-negative, and the loop stops once it is
	/// within one pixel of the end coordinate.
	/// </summary>
	private void DrawLine(Texture2D tex, int x0, int y0, int x1, int y1, Color col)
	{
		int dy = y1 - y0;
		int dx = x1 - x0;
		int stepY;
		if (dy < 0)
		{
			dy = -dy;
			stepY = -1;
		}
		else
		{
			stepY = 1;
		}
		int stepX;
		if (dx < 0)
		{
			dx = -dx;
			stepX = -1;
		}
		else
		{
			stepX = 1;
		}
		dy <<= 1;
		dx <<= 1;
		float error = 0f;
		tex.SetPixel(x0, y0, col);
		if (dx > dy)
		{
			error = dy - (dx >> 1);
			while (Mathf.Abs(x0 - x1) > 1)
			{
				if (error >= 0f)
				{
					y0 += stepY;
					error -= dx;
				}
				x0 += stepX;
				error += dy;
				tex.SetPixel(x0, y0, col);
			}
			return;
		}
		error = dx - (dy >> 1);
		while (Mathf.Abs(y0 - y1) > 1)
		{
			if (error >= 0f)
			{
				x0 += stepX;
				error -= dy;
			}
			y0 += stepY;
			error += dx;
			tex.SetPixel(x0, y0, col);
		}
	}
}
