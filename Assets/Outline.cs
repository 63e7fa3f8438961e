using UnityEngine;

/// <summary>
/// The outline drawn around a lot; Lot.updateSprite sets its sprite to match the lot's size.
/// </summary>
public class Outline : MonoBehaviour
{
    public SpriteRenderer sprite;
}
