using UnityEngine;

public class infoOverlay : MonoBehaviour
{
    public GameObject[] objects;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void toggle()
    {
        foreach(var o in objects)
        {
            // Each object flips on its own, so objects that start out of step stay out of step.
            o.SetActive(!o.activeSelf);
        }
    }
}
