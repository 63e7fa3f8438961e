/*
 * Makes a set of buttons act as tabs. Each click hides every listed panel and background, then
 * shows the clicked entry's panel and its background if it has one. At start all panels are hidden
 * and moved to the anchored origin, and openOnStart is shown when it has a button.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_show_hide : MonoBehaviour
{
    public obj[] elements;
    public obj openOnStart;

    [System.Serializable]
    public class obj
    {
        public Button button;
        public GameObject panel;
        public GameObject bg_ext;
    }

    private void Start()
    {
        foreach(obj element in elements)
        {
            element.button.onClick.AddListener(() => buttonClick(element));
            element.panel.SetActive(false);
            element.panel.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, 0, 0);
        }
        if(openOnStart.button !=null)
            buttonClick(openOnStart);
    }

    void buttonClick(obj elementToOpen)
    {
        foreach (obj element in elements)
        {
            if(element.bg_ext) element.bg_ext.SetActive(false);
            element.panel.SetActive(false);
        }
        if(elementToOpen.bg_ext) elementToOpen.bg_ext.SetActive(true);
        elementToOpen.panel.SetActive(true);
    }

    void Update()
    {

    }
}
