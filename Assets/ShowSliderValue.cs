/*
 * Shows a 0–1 slider value as a rounded percentage, so 0.456 becomes "46%".
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class ShowSliderValue : MonoBehaviour
{
	public void UpdateLabel (float value)
	{
		Text lbl = GetComponent<Text>();
		if (lbl != null) lbl.text = Mathf.RoundToInt(value * 100f) + "%";
	}
}
