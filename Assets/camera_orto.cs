/*
 * Pans the orthographic camera with WASD inside the map's bounds and zooms it between two scales.
 * It then places the shadow and object cameras at a position transformed from its own.
 * ExecuteInEditMode makes it run in the editor too.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class camera_orto : MonoBehaviour
{
    public Camera camShadows;
    public Camera camObjects;
    public Camera camLabels;
    public int xMov;
    public int yMov;
    public int zMov;
    public int maxTop;
    public int maxBottom;
    public int minLeft;
    public int maxRight;
    public int bottomLimit;
    public int topLimit;
    public bool limitsOn;

    public Game game;

    public float koeff = 1f;
    public float speed = 8f;
    public GameObject[] shadowQuadBorders;
    public Slider volume;
    public float xKoef = 2.413333f;
    public float yKoef = 1.4785f;

    void Start()
    {
        // The start position is set again each time the component starts.
        transform.localPosition = new Vector3(2649, -783, -20);
        game = Game.gameGlobal;

        foreach (var border in shadowQuadBorders)
        {
            border.SetActive(true);
        }
    }

    void Update()
    {
        // xKoef is overwritten from the game every frame, so its Inspector value does not last.
        xKoef = game.magicKoeff;

        // This is half the screen height divided by koeff: at koeff 1 one world unit spans one
        // pixel, and at 2 the view shows half as much.
        float newSize = Screen.height / koeff / 2f;
        GetComponent<Camera>().orthographicSize = newSize;

        // Pan speed shrinks as the view zooms in; Shift doubles it, and horizontal moves use twice
        // the speed.
        speed = 8f / koeff;
        if (Input.GetKey(KeyCode.LeftShift)) speed *= 2f;
        float destX = transform.localPosition.x;
        float destY = transform.localPosition.y;
        float destXDef = destX;
        float destYDef = destY;

        if (game.started)
        {
            if (Input.GetKey(KeyCode.A)) destX -= speed * 2f;
            if (Input.GetKey(KeyCode.W)) destY += speed;

            if (Input.GetKey(KeyCode.D)) destX += speed * 2f;
            if (Input.GetKey(KeyCode.S)) destY -= speed;

            if (Input.GetKeyDown(KeyCode.Minus)) koeff /= 2f;
            if (Input.GetKeyDown(KeyCode.Equals)) koeff *= 2f;

            // The zoom keys halve or double koeff, then the clamp keeps it between 1 and 2, so
            // they switch between two levels.
            if (koeff < 1.0f) koeff = 1.0f;
            if (koeff > 2.0f) koeff = 2.0f;
        }

        int sw = Screen.width;
        int sh = Screen.height;

        // Each bound is pulled in by half the view in world units, so the screen edge, not its
        // centre, meets the map edge. For example, a width of 1920 at koeff 2 gives minLeft + 480.
        float localMinLeft = minLeft + (sw / 2) / koeff;
        float localMaxRight = maxRight - (sw / 2) / koeff;
        float localMaxTop = maxTop + ((sh / 2) + (sw / 4)) / koeff;
        float localMaxBottom = maxBottom - ((sh / 2) + (sw / 4)) / koeff;
        float localBottomLimit = bottomLimit + (sh / 2) / koeff;
        float localTopLimit = topLimit - (sh / 2) / koeff;

        if (destY < localBottomLimit) destY = localBottomLimit;
        if (destY > localTopLimit) destY = localTopLimit;

        // The side and diagonal bounds apply only to screens up to 2560x1440, or at the closest
        // zoom.
        if (Screen.width <= (2560) && Screen.height <= (1440) || koeff == 2f) limitsOn = true;
        else limitsOn = false;

        if (limitsOn)
        {

            if (destX < localMinLeft) destX = localMinLeft;
            if (destX > localMaxRight) destX = localMaxRight;

            // destX / 2 - destY measures the position across a diagonal edge. If it leaves the
            // range and Y was not moved this frame, Y is slid onto the edge; if only Y was moved,
            // X is pushed back instead; if both were moved, the frame's move is undone.
            if (destX / 2f - destY > localMaxBottom)
            {
                if (destYDef == destY) destY = destX / 2f - localMaxBottom;
                else
                {
                    if (destXDef == destX)
                    {
                        destX -= speed * 2f;
                    }
                    else
                    {
                        destX = destXDef;
                        destY = destYDef;
                    }
                }
            }

            if (destX / 2f - destY < localMaxTop)
            {
                if (destYDef == destY) destY = destX / 2f - localMaxTop;
                else
                {
                    if (destXDef == destX)
                    {
                        destX += speed * 2f;
                    }
                    else
                    {
                        destX = destXDef;
                        destY = destYDef;
                    }
                }
            }
        }

        // X is clamped once more because the diagonal correction above can push it past the side
        // bounds.
        if (destX < localMinLeft) destX = localMinLeft;
        if (destX > localMaxRight) destX = localMaxRight;

        transform.localPosition = new Vector3(destX, destY, -20);


        float x = transform.position.x;
        float y = transform.position.y;
        float z = transform.position.z;
        // The camera's world position is mapped into the shadow camera's space, scaled by xKoef,
        // then offset by xMov, yMov and zMov.
        float xTransf = (x / xKoef) - (y / xKoef) * 2.0f;
        float yTransf = z / xKoef;
        float zTransf = (x / xKoef) + (y / xKoef) * 2.0f;

        if (camShadows) camShadows.transform.position = new Vector3(xTransf + xMov, yTransf + yMov, zTransf + zMov);
        if (camObjects) camObjects.transform.position = camShadows.transform.position;
    }

    public void setAudio()
    {
        AudioListener.volume = volume.value;
    }
}
