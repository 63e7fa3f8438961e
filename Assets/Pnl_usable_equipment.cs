/*
 * A pop-up listing the equipment a kiosk can still place. ShowPanel moves the panel near the
 * cursor, takes the kiosk from the clicked parent's Pnl_kiosk_equipment, and rebuilds the list.
 * updateData offers each game equipment type the kiosk doesn't already hold; a row's place button
 * starts placement and closes the panel. While on is set, Update watches for a left click outside
 * the panel and moves the panel away.
 */
#region

using UnityEngine;
using UnityEngine.UI;

#endregion

public class Pnl_usable_equipment : MonoBehaviour
{
    public GameObject base_row;
    public GameObject rows;
    public Kiosk kiosk;
    public bool on;
    public Company company;
    public UIManagerScript UIManagerScript;
    public int lastUpdateTick = -1;

    // Start is called before the first frame update
    private void Start()
    {
        // The list is built before the template is hidden; clones are switched on explicitly, so
        // this order doesn't affect them.
        updateData();
        base_row.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        if (on)
        {
            HideIfClickedOutside(gameObject);
        }
    }

    public void updateData()
    {
        for (var i = rows.transform.childCount - 1; i >= 0; --i)
        {
            Destroy(rows.transform.GetChild(i).gameObject);
        }

        foreach (BaseEquipment equipment in company.game.equipment)
        {
            // With no kiosk assigned, no rows are added and the list stays empty.
            if (kiosk != null)
            {
                var exist = false;
                // Linear scan of the kiosk's equipment: any entry with the same base equipment
                // marks this type as already present and excludes it.
                foreach (KioskEquipment.Equipment KE in kiosk.equipment.all)
                {
                    if (KE.baseEquipment == equipment)
                    {
                        exist = true;
                    }
                }

                if (!exist)
                {
                    var itemName = equipment.name;
                    BaseEquipment item = equipment;

                    var newObj = Instantiate(base_row, transform.position, transform.rotation, rows.transform);
                    newObj.SetActive(true);
                    newObj.transform.name = itemName;
                    var script = newObj.GetComponent<Pnl_baserow_equipment>();
                    script.equipment = equipment;
                    script.kiosk = kiosk;
                    if (script.btn_place)
                    {
                        // The lambda captures this iteration's equipment and reads the kiosk field
                        // at click time.
                        script.btn_place.onClick.AddListener(() =>
                                                             {
                                                                 company.kiosks.startPlaceEquipmentInKiosk(kiosk, equipment);

                                                                 UIManagerScript.ClosePanel(GetComponent<Image>());
                                                             });
                    }
                }
            }
        }
    }

    private void HideIfClickedOutside(GameObject panel)
    {
        if (Input.GetMouseButtonDown(0) && panel.activeSelf && !RectTransformUtility.RectangleContainsScreenPoint(panel.GetComponent<RectTransform>(), Input.mousePosition, Camera.main))
        {
            // The panel is moved rather than deactivated, so this component stays active and
            // ShowPanel can bring it back.
            panel.GetComponent<Image>().rectTransform.anchoredPosition = new Vector3(-4820, 0, 0);
            on = false;
        }
    }

    public void ShowPanel(Transform parent)
    {
        var showpanel = GetComponentInParent<Image>();

        // Uses screen-centred coordinates. Example: on a 1920×1080 screen, with a 400×300 panel
        // and the mouse at (100, 1000), posX is 100−960+200 = −660 and posY is 1000−540 = 460,
        // which is clamped to maxY 540−150 = 390.
        var posX = (int)(Input.mousePosition.x - Screen.width / 2 + showpanel.rectTransform.sizeDelta.x / 2);
        var maxY = (int)((Screen.height / 2) - showpanel.rectTransform.sizeDelta.y / 2);
        var posY = (int)(Input.mousePosition.y - Screen.height / 2);
        if (posY > maxY)
        {
            posY = maxY;
        }

        // minY mirrors maxY, so the vertical position stays within ±(half the screen height minus
        // half the panel height).
        var minY = -1 * (int)((Screen.height / 2) - showpanel.rectTransform.sizeDelta.y / 2);
        if (posY < minY)
        {
            posY = minY;
        }

        showpanel.rectTransform.anchoredPosition = new Vector3(posX, posY, 0);
        showpanel.enabled = true;
        // The kiosk comes from the clicked parent, and updateData then rebuilds the rows for it.
        showpanel.GetComponent<Pnl_usable_equipment>().kiosk = parent.GetComponent<Pnl_kiosk_equipment>().kiosk;
        showpanel.GetComponent<Pnl_usable_equipment>().updateData();

        on = true;
    }
}
