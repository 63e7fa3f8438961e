using UnityEngine;

public class Help : MonoBehaviour
{
    public GameObject currentPage;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// currentPage must be set in the inspector before the first call, or the hide step throws.
    /// </summary>
    public void Open(GameObject page)
    {
        // Hide the old page first so that opening the same page again still leaves it visible.
        currentPage.SetActive(false);
        // Each opened page is reset to a fixed spot, 30 units below its parent's origin.
        page.transform.localPosition = new Vector3(0,-30,0);
        page.SetActive(true);
        currentPage = page;
    }
}
