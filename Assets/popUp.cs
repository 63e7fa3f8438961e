/*
 * Spawns a floating coloured text at the on-screen spot of a world position, plays its animation
 * and destroys it after timer seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class popUp : MonoBehaviour
{
    public GameObject basePopUp;
    public float timer;


    public void showPopUp(string text, Vector3 position, Color color)
    {
        GameObject prefab = Instantiate(basePopUp, transform.position, transform.rotation);
        prefab.transform.SetParent(transform);

        prefab.GetComponent<Text>().text = text;
        prefab.GetComponent<Text>().color = color;

        prefab.GetComponent<Animator>().enabled = true;


        RectTransform objectRectTransform = transform.parent.GetComponent<RectTransform>();
        Vector2 viewportPos = Camera.main.WorldToViewportPoint(position);
        // Viewport 0–1 maps to -size/2..+size/2 of the parent rect, plus 20 units up. For example,
        // viewport (0.5, 0.5) on an 800×600 parent lands at (0, 20).
        Vector2 objectScreenPos = new Vector2(
            ((viewportPos.x * objectRectTransform.sizeDelta.x) - objectRectTransform.sizeDelta.x * 0.5f),   //horizontal
            ((viewportPos.y * objectRectTransform.sizeDelta.y) - objectRectTransform.sizeDelta.y * 0.5f) + 20); //vertical
        prefab.GetComponent<RectTransform>().anchoredPosition = objectScreenPos;

        // The delayed Destroy removes the popup timer seconds after it appears.
        Destroy(prefab, timer);
    }

    private void Start()
    {
        GetComponent<RectTransform>().localScale =new Vector3 (1,1,1);
    }

    void Update()
    {
    }

}
