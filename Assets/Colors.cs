/*
 * Shared pastel palette colors, given as 0..255 channel values scaled to Unity's 0..1 range.
 */
using UnityEngine;

class Colors
{
	public static Color PastelYellow = new Color(255f/255f,250f/255f,129f/255f);
	public static Color PastelGreen = new Color(191f/255f,228f/255f,118f/255f);
	public static Color PastelBlue = new Color(154f/255f,206f/255f,223f/255f);
	public static Color PastelPurple = new Color(193f/255f,179f/255f,215f/255f);
	public static Color PastelOrange = new Color(252f/255f,169f/255f,133f/255f);

}
