/*
 * Lets UI sliders and pointer clicks recolor this object. A Renderer's material colour is used
 * when a Renderer is present; otherwise the Light's colour is used.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeColor : MonoBehaviour, IPointerClickHandler
{
    void OnEnable()
    {

    }
    public void SetRed(float value)
    {
        OnValueChanged(value, 0);
    }

    public void SetGreen(float value)
    {
        OnValueChanged(value, 1);
    }

    public void SetBlue(float value)
    {
        OnValueChanged(value, 2);
    }

    /// <summary>
    /// Reads the current colour, replaces one channel and writes the colour back. Channel 0 is red,
    /// 1 is green, 2 is blue and 3 is alpha; any other index makes Color's indexer throw. With
    /// neither component present, the edited white colour is simply discarded.
    /// </summary>
    public void OnValueChanged(float value, int channel)
    {
        Color col = Color.white;
        if (GetComponent<Renderer>() != null)
            col = GetComponent<Renderer>().material.color;
        else if (GetComponent<Light>() != null)
            col = GetComponent<Light>().color;

        col[channel] = value;

        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().material.color = col;
        else if (GetComponent<Light>() != null)
            GetComponent<Light>().color = col;
    }

    /// <summary>
    /// A click sets a random opaque colour whose red, green and blue values each lie between 0 and
    /// 1.
    /// </summary>
    public void OnPointerClick(PointerEventData data)
    {
        if (GetComponent<Renderer>() != null)
            GetComponent<Renderer>().material.color = new Color(Random.value, Random.value, Random.value);
        else if (GetComponent<Light>() != null)
            GetComponent<Light>().color = new Color(Random.value, Random.value, Random.value);
    }
}
