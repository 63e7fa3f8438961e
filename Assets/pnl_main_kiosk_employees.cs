/*
 * Rebuilds a list of a kiosk's assistants, one clone of base_row under rows per worker, showing
 * the worker's name. Start and Update are empty, so the rows change only when updateData is
 * called.
 */
using UnityEngine;
using UnityEngine.UI;

// Panel with employees information and controls.
public class pnl_main_kiosk_employees : MonoBehaviour
{
    public Kiosk kiosk;
    public usable_personal usable_personal;
    public GameObject base_row;
    public GameObject rows;

// Use this for initialization
    void Start()
    {

    }


// Update is called once per frame
    void Update()
    {

    }

    public void updateData()
    {
        int children = rows.transform.childCount;
        for (int i = 0; i < children; ++i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }
        int counter = 0;


            foreach (Worker worker in kiosk.assistants)
            {
                string workerName = worker.name;
                Worker workerRef = worker;
                GameObject base_row_clone = Instantiate(base_row, transform.position, transform.rotation);
                base_row_clone.SetActive(true);
                base_row_clone.transform.SetParent(rows.transform);
                base_row_clone.transform.localScale = new Vector3(1, 1, 1);
                base_row_clone.transform.name = workerName;
                // Rows are stacked downward 85 units apart: 0, -85, -170 and so on.
                base_row_clone.GetComponent<RectTransform>().anchoredPosition = new Vector2 (0, counter);
                counter=counter-85;
                // The template must have a child named "info" with a Text component, which
                // receives the worker's name.
                Transform info = base_row_clone.transform.Find("info");
                
                info.GetComponent<Text>().text = workerName;
            }
        }



}
