using UnityEngine;

public class HelpPage : MonoBehaviour
{
    /// <summary>
    /// Holds the page heading as set in the inspector.
    /// </summary>
    public string title;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
