using UnityEngine;

/// <summary>
/// Has no behaviour of its own.
/// </summary>
public class Location : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
