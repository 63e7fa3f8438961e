/*
 * Reapplies the game's cursor texture every frame, and reveals q when this object is clicked.
 */
using UnityEngine;

public class Tmp : MonoBehaviour
{
    public CursorMode cursorMode;

    public GameObject q;

    void Start()
    {
        q.SetActive(false);
    }
    
    void Update()
    {
        // The hotspot sits 6 pixels right of the texture's top-left corner.
        Cursor.SetCursor(Game.gameGlobal.cursorDrawTexture, new Vector2(6, 0), cursorMode);
    }

    /// <summary>
    /// Unity calls this only if the object has a Collider.
    /// </summary>
    private void OnMouseDown()
    {
        q.SetActive(true);
    }
}
