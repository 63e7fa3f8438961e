/*
 * Builds a name row for each worker in the list once at start. Each row is a copy of the template
 * under this object, and rows stack 20 units apart downward. Rows keep the template's active
 * state.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_workers_fast : MonoBehaviour
{
    public GameObject baseRow;
    public Workers workers;

    void Start()
    {
        int i = 0;
        foreach (Worker worker in workers.all)
        {
            string name_r = worker.name;
            GameObject row = Instantiate(baseRow, transform.position, transform.rotation);
            row.transform.SetParent(gameObject.transform);
            row.name = name_r;
            row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, i);
            i -= 20;
            row.transform.Find("name").GetComponent<Text>().text = name_r;
        }
    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
