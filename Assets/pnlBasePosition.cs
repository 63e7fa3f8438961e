using UnityEngine;

[ExecuteInEditMode]
public class pnlBasePosition : MonoBehaviour
{
    public Vector3 basePos;
    public bool update = true;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Only outside play mode: pins the panel to basePos unless update is cleared.
        if (!Application.isPlaying && update) transform.GetComponent<RectTransform>().anchoredPosition = basePos;
    }
}
