using UnityEngine;

/// <summary>
/// Keeps a camera over this object, rendering into a 256x256 texture.
/// </summary>
public class cam_follow : MonoBehaviour
{
    public Camera cam;
    public RenderTexture render;
    // Use this for initialization
    void Start()
    {
        render = new RenderTexture(256, 256, 16, RenderTextureFormat.ARGB32);
        cam.GetComponent<Camera>().targetTexture = render;
    }

    // Update is called once per frame
    void Update()
    {
        // Z stays at -10 so the camera stays in front of the 2D scene.
        cam.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -10f);
    }
}
