using UnityEngine;

/// <summary>
/// The outline drawn around a lot; Lot.updateSprite sets its sprite to match the lot's size.
/// Declared globally, so in Lot it wins over UnityEngine.UI.Outline.
/// </summary>
public class Outline : MonoBehaviour
{
    public SpriteRenderer sprite;
}
