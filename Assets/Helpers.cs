/*
 * Extension methods that turn game numbers into text and style Unity UI Text and Button
 * components. Money is held as int cents. ToMoney makes currency text, MoneyColor makes negatives
 * red, and the label helpers combine the two. Several helpers read the current day from
 * Game.gameGlobal.gametime.day to grey out future entries and dim past ones. AlphaBlend composites
 * one texture over another into a new texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Helpers
{
	/// <summary>
	/// Divides cents by 100 and formats the result with the current culture's currency format and c
	/// decimals. Where that format wraps negatives in parentheses, they get a leading minus
	/// instead: -1250 with c = 2 gives "($12.50)", then "-$12.50".
	/// </summary>
	public static string ToMoney(this int o, int c = 0)
	{
		return string.Format("{0:C" + c + "}", o / 100f).Replace("($", "-$").Replace(")", string.Empty);
	}

	public static string ToRating(this float c)
	{
		// The bands are ten points wide from 15 to 85, each closed at its top: 15 is C-, 15.1 is
		// C, 50 is B. Values below 0 or above 100 keep "-".
		string result = "-";
		if (c >= 0f && c <= 15f)
		{
			result = "C-";
		}
		if (c > 15f && c <= 25f)
		{
			result = "C";
		}
		if (c > 25f && c <= 35f)
		{
			result = "C+";
		}
		if (c > 35f && c <= 45f)
		{
			result = "B-";
		}
		if (c > 45f && c <= 55f)
		{
			result = "B";
		}
		if (c > 55f && c <= 65f)
		{
			result = "B+";
		}
		if (c > 65f && c <= 75f)
		{
			result = "A-";
		}
		if (c > 75f && c <= 85f)
		{
			result = "A";
		}
		if (c > 85f && c <= 100f)
		{
			result = "A+";
		}
		return result;
	}

	public static Color RatingColor(this float c)
	{
		// Uses the same bands as ToRating: C grades red, B grades yellow, A grades green, out of
		// range white.
		Color result = Color.white;
		if (c >= 0f && c <= 15f)
		{
			result = Color.red;
		}
		if (c > 15f && c <= 25f)
		{
			result = Color.red;
		}
		if (c > 25f && c <= 35f)
		{
			result = Color.red;
		}
		if (c > 35f && c <= 45f)
		{
			result = Color.yellow;
		}
		if (c > 45f && c <= 55f)
		{
			result = Color.yellow;
		}
		if (c > 55f && c <= 65f)
		{
			result = Color.yellow;
		}
		if (c > 65f && c <= 75f)
		{
			result = Color.green;
		}
		if (c > 75f && c <= 85f)
		{
			result = Color.green;
		}
		if (c > 85f && c <= 100f)
		{
			result = Color.green;
		}
		return result;
	}

	public static Color MoneyColor(this int value)
	{
		if (value < 0)
		{
			return Color.red;
		}
		return Color.green;
	}

	public static string ToMinSec(this int secs)
	{
		// Hours are dropped: 3725 seconds gives 2m05s.
		return string.Format("{0:D1}m{1:D2}s", secs % 3600 / 60, secs % 60);
	}

	public static string ToDayName(this int day)
	{
		// 0 is Monday through 6 Sunday; any other number gives an empty string.
		string result = string.Empty;
		if (day == 0)
		{
			result = "Mon";
		}
		if (day == 1)
		{
			result = "Tue";
		}
		if (day == 2)
		{
			result = "Wed";
		}
		if (day == 3)
		{
			result = "Thu";
		}
		if (day == 4)
		{
			result = "Fri";
		}
		if (day == 5)
		{
			result = "Sat";
		}
		if (day == 6)
		{
			result = "Sun";
		}
		return result;
	}

	public static string ToHourMin(this int ticks, bool formatAsString = false)
	{
		// Each tick is three seconds. TimeSpan.Hours wraps at 24, so whole days are lost: 1250
		// ticks is 3750 seconds and reads 01:02, or 01h02m with formatAsString.
		int totalSeconds = ticks * 3;
		TimeSpan timeSpan = TimeSpan.FromSeconds(totalSeconds);
		return ((!formatAsString) ? string.Format("{0:D2}:{1:D2}", timeSpan.Hours, timeSpan.Minutes) : string.Format("{0:D2}h{1:D2}m", timeSpan.Hours, timeSpan.Minutes));
	}

	public static Text AsMoney(this Text lbl, int value, int c = 0, string extra = "")
	{
		lbl.text = value.ToMoney(c) + extra;
		lbl.color = value.MoneyColor();
		return lbl;
	}

	public static void ShowAsMoney(this Text lbl, int value, int c = 0, bool empty = false)
	{
		if (empty)
		{
			lbl.text = "-";
			lbl.color = Color.grey;
			return;
		}
		lbl.text = value.ToMoney(c);
		lbl.color = value.MoneyColor();
	}

	/// <summary>
	/// Compares entry i with the current day. Future entries show a grey dash, today's value is
	/// opaque, and past values are drawn at half alpha. values[i] is read only when i is not past
	/// the day.
	/// </summary>
	public static void ShowAsMoney(this Text lbl, System.Collections.Generic.List<int> values, int i, bool hasColor = false, int c = 0)
	{
		int day = Game.gameGlobal.gametime.day;
		if (i > day)
		{
			lbl.text = "-";
			lbl.color = Color.grey;
		}
		if (i == day)
		{
			lbl.text = values[i].ToMoney(c);
			if (hasColor)
			{
				lbl.color = values[i].MoneyColor();
			}
			else
			{
				lbl.color = new Color(1f, 1f, 1f, 1f);
			}
		}
		if (i < day)
		{
			lbl.text = values[i].ToMoney(c);
			if (hasColor)
			{
				lbl.color = new Color(values[i].MoneyColor().r, values[i].MoneyColor().g, values[i].MoneyColor().b, 0.5f);
			}
			else
			{
				lbl.color = new Color(1f, 1f, 1f, 0.5f);
			}
		}
	}

	/// <summary>
	/// Uses the same day rule as the list form of ShowAsMoney, but today is white and past days are
	/// grey.
	/// </summary>
	public static Text AsKioskMarketing(this Text lbl, int value, int i)
	{
		int day = Game.gameGlobal.gametime.day;
		if (i == day)
		{
			lbl.text = value.ToString();
			lbl.color = Color.white;
		}
		if (i > day)
		{
			lbl.text = "-";
			lbl.color = Color.gray;
		}
		if (i < day)
		{
			lbl.text = value.ToString();
			lbl.color = Color.gray;
		}
		return lbl;
	}

	public static Text AsBreakChance(this Text lbl, Coffeemachine.breakChances value)
	{
		// The text is the enum member name. A value not matched below keeps the label's previous
		// colour.
		lbl.text = value.ToString();
		if (value == Coffeemachine.breakChances.no)
		{
			lbl.color = Color.green;
		}
		if (value == Coffeemachine.breakChances.low)
		{
			lbl.color = Color.yellow;
		}
		if (value == Coffeemachine.breakChances.moderate)
		{
			lbl.color = new Color(1f, 0.3f, 0f);
		}
		if (value == Coffeemachine.breakChances.high)
		{
			lbl.color = Color.red;
		}
		return lbl;
	}

	public static Text AsWearSpeed(this Text lbl, Coffeemachine.WearSpeeds value)
	{
		lbl.text = value.ToString();
		if (value == Coffeemachine.WearSpeeds.low)
		{
			lbl.color = Color.green;
		}
		if (value == Coffeemachine.WearSpeeds.moderate)
		{
			lbl.color = Color.yellow;
		}
		if (value == Coffeemachine.WearSpeeds.high)
		{
			lbl.color = Color.red;
		}
		return lbl;
	}

	/// <summary>
	/// Sets child text alpha to 0.4 outright rather than scaling it, so repeated calls do not fade
	/// further. Enable restores alpha to 1. If a tooltip is present, its extra text receives text.
	/// </summary>
	public static void Disable(this Button btn, string text = null)
	{
		btn.interactable = false;
		if (btn.GetComponent<tooltip>())
		{
			btn.GetComponent<tooltip>().extraText = text;
		}
		Text[] componentsInChildren = btn.GetComponentsInChildren<Text>();
		foreach (Text label in componentsInChildren)
		{
			label.color = new Color(label.color.r, label.color.g, label.color.b, 0.4f);
		}
	}

	public static void Enable(this Button btn)
	{
		btn.interactable = true;
		if (btn.GetComponent<tooltip>())
		{
			btn.GetComponent<tooltip>().extraText = null;
		}
		Text[] componentsInChildren = btn.GetComponentsInChildren<Text>();
		foreach (Text text in componentsInChildren)
		{
			text.color = new Color(text.color.r, text.color.g, text.color.b, 1f);
		}
	}

	public static void SetNormalColor(this Button btn, Color color)
	{
		// ColorBlock is a struct, so the copy is edited and assigned back; setting
		// btn.colors.normalColor directly would not compile.
		ColorBlock colors = btn.colors;
		colors.normalColor = color;
		btn.colors = colors;
	}

	public static Color ToColor(this ObjectBehaviour.Locations status)
	{
		Color result = Color.gray;
		if (status == ObjectBehaviour.Locations.kiosk)
		{
			result = new Color32(0, 88, 92, byte.MaxValue);
		}
		if (status == ObjectBehaviour.Locations.usable)
		{
			result = new Color32(203, 58, 58, byte.MaxValue);
		}
		return result;
	}

	/// <summary>
	/// Composites aTop over aBottom into a new texture and only reads the inputs. Result alpha is
	/// top alpha + (1 - top alpha) * bottom alpha, and the colour is the alpha-weighted sum divided
	/// by that alpha. For example, half-transparent red over opaque blue gives alpha 1 and colour
	/// 0.5 red plus 0.5 blue.
	/// </summary>
	public static Texture2D AlphaBlend(this Texture2D aBottom, Texture2D aTop, float r = 0f, float g = 0f, float b = 0f)
	{
		if (aBottom.width != aTop.width || aBottom.height != aTop.height)
		{
			throw new InvalidOperationException("AlphaBlend only works with two equal sized images");
		}
		Color[] bottomPixels = aBottom.GetPixels();
		Color[] topPixels = aTop.GetPixels();
		int pixelCount = bottomPixels.Length;
		Color[] blendedPixels = new Color[pixelCount];
		for (int i = 0; i < pixelCount; i++)
		{
			Color bottomColor = bottomPixels[i];
			Color topColor = topPixels[i];
			Color tint = new Color(r, g, b);
			float topAlpha = topColor.a;
			float bottomWeight = 1f - topColor.a;
			float a = topAlpha + bottomWeight * bottomColor.a;
			Color blendedColor = new Color();
			// When any of r, g or b is non-zero, the tint is added in proportion to the top
			// pixel's alpha, so fully transparent top pixels get no tint.
			if (r == 0f && g == 0f && b == 0f)
			{
				blendedColor = (topColor * topAlpha + bottomColor * bottomColor.a * bottomWeight) / a;
			}
			else if (topColor.a != 0f)
			{
				blendedColor = (topColor * topAlpha + bottomColor * bottomColor.a * bottomWeight + tint * topColor.a) / a;
			}
			else
			{
				blendedColor = (topColor * topAlpha + bottomColor * bottomColor.a * bottomWeight) / a;
			}
			// Both fully transparent: nothing to divide by, so the pixel stays transparent black.
			if (a == 0f) blendedColor = new Color();
			// The division above also scaled the alpha channel, so alpha is set here explicitly.
			blendedColor.a = a;
			blendedPixels[i] = blendedColor;
		}
		Texture2D blendedTexture = new Texture2D(aTop.width, aTop.height);
		blendedTexture.SetPixels(blendedPixels);
		blendedTexture.Apply();
		return blendedTexture;
	}
}
