using UnityEngine;

/// <summary>
/// Empty component with no fields or behaviour.
/// </summary>
public class employees : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
