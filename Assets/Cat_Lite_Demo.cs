using UnityEngine;
using UnityEngine.UI;

public class Cat_Lite_Demo : MonoBehaviour
{
    private bool camRotate = true;
    public Text camRotateCheck;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Orbits the main camera around the world origin at 40 degrees per second, frame-rate
        // independent.
        if (camRotate) Camera.main.transform.RotateAround(Vector3.zero, Vector3.up, 40 * Time.deltaTime);
    }

    /// <summary>
    /// Toggles orbiting and shows the check mark only while it is on.
    /// </summary>
    public void CamRotate()
    {
        if (camRotate)
        {
            camRotate = false;
            camRotateCheck.gameObject.SetActive(false);
        }
        else
        {
            camRotate = true;
            camRotateCheck.gameObject.SetActive(true);
        }
    }
}
