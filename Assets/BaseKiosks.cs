using UnityEngine;

/// <summary>
/// Holds sprite sets assigned in the Inspector; the shown code only stores them.
/// </summary>
public class BaseKiosks : MonoBehaviour
{
    public Sprite[] sprites;
    public Sprite[] outlineSprites;
    public Sprite[] spritesIcon;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
