/*
 * Draws a set of slanted lines as an editor gizmo with immediate-mode GL, using one shared hidden
 * coloured material created on first use.
 */
using UnityEngine;

public class DrawGizmoGrid : MonoBehaviour
{

    static Material lineMaterial;
    public Color gizmoLineColor = new Color(0.4f, 0.4f, 0.3f, 1);


    public int sizeX, sizeY;
    public int step;

    static void CreateLineMaterial()
    {
        if (!lineMaterial)
        {
            // Unity has a built-in shader that is useful for drawing
            // simple colored things.
            var shader = Shader.Find("Hidden/Internal-Colored");
            lineMaterial = new Material(shader);
            // Keeps the material out of the scene hierarchy and out of saved assets.
            lineMaterial.hideFlags = HideFlags.HideAndDontSave;
            // Turn on alpha blending
            lineMaterial.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            lineMaterial.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            // Turn backface culling off
            lineMaterial.SetInt("_Cull", (int)UnityEngine.Rendering.CullMode.Off);
            // Turn off depth writes
            lineMaterial.SetInt("_ZWrite", 0);
        }
    }

    void OnDrawGizmos()
    {

        CreateLineMaterial();
        // set the current material
        lineMaterial.SetPass(0);
        GL.Begin(GL.LINES);



        GL.Color(gizmoLineColor);
        // Draws sizeX / 2 + 1 lines, each shifted step along x and -0.5 along z, around an offset
        // of 64. With sizeX 8 and step 10, the first runs from (62,-1,64) to (66,1,64) and the
        // next from (72,-1,63.5) to (76,1,63.5); integer division drops remainders.
        for (int i=0;i<=sizeX/2;i++)
        {
            GL.Vertex3(-sizeX / 4 + i * step + 64, -sizeX / 8, 0-i*0.5f+64);
            GL.Vertex3(sizeX / 4 + i * step + 64, sizeX / 8, 0 -i * 0.5f + 64);

        }

        // Same pattern for sizeY with the y signs swapped, so these lines slope the other way.
        for (int i = 0; i <= sizeY/2; i++)
        {
            GL.Vertex3(-sizeY / 4 + i * step + 64, sizeY / 8, 0 -i * 0.5f + 64);
            GL.Vertex3(sizeY / 4+ i * step + 64, -sizeY / 8, 0-i * 0.5f + 64);
        }

        GL.End();
    }
}
