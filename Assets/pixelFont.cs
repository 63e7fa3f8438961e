/*
 * On start, switches the TextMesh font texture to point filtering so pixel text stays sharp.
 */
using UnityEngine;

[ExecuteInEditMode]
public class pixelFont : MonoBehaviour
{
    void Start()
    {
        GetComponent<TextMesh>().font.material.mainTexture.filterMode = FilterMode.Point;
    }

    void Update()
    {

    }
}
