/*
 * Shows the kiosk's assistants as cards laid out left to right, and its barista in two dedicated
 * panels. The assign button opens the available-baristas panel for this kiosk. Whenever the
 * kiosk's lastWorkersUpdateTick passes the last one drawn, Update re-reads the assistants and
 * rebuilds the cards through updateData.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI; // need to include this

public class pnl_kiosk_workers : MonoBehaviour {

    public Kiosk kiosk;

    public GameObject base_row;
    public GameObject rows; //parent obj

    public Pnl_kiosk_barista pnl_kiosk_barista;
    public pnl_baserow_worker pnl_barista;


    Worker[] workers;

    public Button assignBarista;
    public pnl_usable_workers pnlAvailableBaristas;

    // Use this for initialization
    void Start()
    {
        kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;

        assignBarista.onClick.AddListener(() =>
        {
            openPnl();
        });

        base_row.SetActive(false);
        if (kiosk)
        {
            workers = kiosk.assistants;

        }
        // Called directly so the cards appear before the first frame. It does nothing without a
        // kiosk.
        Update();
    }

    void openPnl()
    {
        pnlAvailableBaristas.ShowPanel(transform, kiosk);
    }

    /// <summary>
    /// Starting at -1 lets the first Update draw once the kiosk tick is 0 or more.
    /// </summary>
    public float lastUpdateTick = -1;
    // Update is called once per frame
    void Update()
    {
        if (kiosk)
        {
            if (kiosk.lastWorkersUpdateTick > lastUpdateTick)
            {
                workers = kiosk.assistants;
                updateData();
                lastUpdateTick = kiosk.lastWorkersUpdateTick;
            }

        }

    }
    public void updateData()
    {
        if (kiosk)
        {

            //destroy old rows
            int rowCount = rows.transform.childCount;
            // Every existing card is destroyed, and all cards are rebuilt from workers.
            for (int i = 0; i < rowCount; i++)
            {
                Destroy(rows.transform.GetChild(i).gameObject);
            }

            //place workers
            int c = 0;
            foreach (Worker employeeRow in workers)
            {
                string workerName = employeeRow.gameObject.name;

                Worker availableWorkerTmp = employeeRow;


                GameObject rowInstance = Instantiate(base_row, transform.position, transform.rotation);
                rowInstance.SetActive(true);

                rowInstance.transform.SetParent(rows.transform);
                rowInstance.transform.localScale = new Vector3(1, 1, 1);

                rowInstance.transform.name = workerName;

                rowInstance.GetComponent<RectTransform>().anchoredPosition = new Vector2(c, 0);
                // Cards sit 210 units apart horizontally, at x = 0, 210, 420 and so on.
                c += 210;

                rowInstance.transform.Find("name").GetComponent<Text>().text = workerName;
                rowInstance.GetComponent<Pnl_kiosk_barista>().barista = employeeRow;


            }
            

            // Without a barista, both panels are hidden and their references cleared so they hold
            // no old worker or kiosk.
            if (kiosk.barista)
            {
                pnl_kiosk_barista.transform.gameObject.SetActive(true);
                pnl_barista.transform.gameObject.SetActive(true);


                pnl_barista.worker = kiosk.barista;
                pnl_kiosk_barista.barista = kiosk.barista;
                pnl_kiosk_barista.kiosk = kiosk;
            }
            else
            {
                pnl_barista.transform.gameObject.SetActive(false);
                pnl_kiosk_barista.transform.gameObject.SetActive(false);

                pnl_barista.worker = null;
                pnl_kiosk_barista.barista = null;
                pnl_kiosk_barista.kiosk = null;
            }


        }

    }
}
