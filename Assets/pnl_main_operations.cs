/*
 * Lists the global company's office tasks as rows cloned from a template and stacked below one
 * another. Update rebuilds them through updateData whenever office.lastUpdateTick passes the last
 * tick seen, which starts at -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_main_operations : MonoBehaviour
{
    public Company company;
    public Slider sld_research;
    public GameObject base_row;
    public GameObject rows;
    public int lastUpdateTick = -1;

// Use this for initialization
    void Start()
    {
        company = Company.companyGlobal;
    }


// Update is called once per frame
    void Update()
    {
        // The company comes from Company.companyGlobal in Start; this check skips the work while
        // it is null or destroyed.
        if (company) {
            if (company.office.lastUpdateTick > lastUpdateTick) {
                updateData ();
                lastUpdateTick = company.office.lastUpdateTick;
            }
        }
    }

    public void updateData()
    {
        int children = rows.transform.childCount;
        for (int i = 0; i < children; ++i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }

        // The step is the row height plus a 5-unit gap, made negative so rows go down. A row 80
        // tall gives -85 and a first y of -85/2+10 = -32 (integer division truncates toward zero),
        // then -117 and -202.
        int height = ((-1)*(int)base_row.GetComponent<RectTransform>().sizeDelta.y - 5);
        int counter = height / 2 + 10;

        foreach (Task task in company.office.tasks) {
            string taskName = task.name;
            Task taskRef = task;
            GameObject base_row_clone = Instantiate(base_row, transform.position, transform.rotation);
            base_row_clone.SetActive(true);
            base_row_clone.transform.SetParent(rows.transform);
            base_row_clone.transform.localScale = new Vector3(1, 1, 1);
            base_row_clone.transform.name = taskName;
            base_row_clone.GetComponent<RectTransform>().anchoredPosition = new Vector2 (0, counter);
            counter=counter+height;
            base_row_clone.GetComponent<Pnl_baserow_task>().task = task;
            // Runs the row's Update once right away, with its task just set, in addition to
            // Unity's own per-frame calls.
            base_row_clone.GetComponent<Pnl_baserow_task>().Update();
        }
    }
}
