#region

using UnityEngine;

#endregion

/// <summary>
/// Has no behaviour of its own. It only marks a message panel object.
/// </summary>
public class Pnl_message : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
