/*
 * Hides every listed sub-panel at start and moves each to anchored position (0, 0).
 */
using UnityEngine;

public class sub_pnls : MonoBehaviour
{
    public GameObject[] subPanels;

    private void Start()
    {
        foreach (GameObject panel in subPanels)
        {
            panel.SetActive(false);
            panel.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
        }
    }


    // Update is called once per frame
    void Update()
    {

    }
}
