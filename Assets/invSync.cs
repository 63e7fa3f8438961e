using UnityEngine;

[ExecuteInEditMode]
public class invSync : MonoBehaviour
{
    public GameObject inv;
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // This runs every frame, in the editor too, so any edit made to inv's transform is
        // overwritten.
        inv.transform.localScale = this.transform.localScale;
        inv.transform.position = this.transform.position;
        inv.transform.rotation = this.transform.rotation;
    }
}
