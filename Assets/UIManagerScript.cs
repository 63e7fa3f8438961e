/*
 * Singleton controller for the game's UI. It opens one detail panel per game object, keeps panels
 * in front, moves the cameras, and handles tooltips, hovers and an overlay. OpenBasePnl clones a
 * prefab, binds the object to it and records both the object (openPnlHolder) and the panel
 * (openBasePnlGameObjects) so a second request for the same object is ignored. DestroyPnl and
 * CloseAllPnls remove those records so the object can be opened again. Fixed panels in
 * openPnlGameObjects are not cloned: OpenPnl slides them into view and ClosePanel returns them to
 * the base position stored on each panel.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class UIManagerScript : MonoBehaviour
{
    public GameObject pnlsHolder;
    public Animator mapButton;
    public Text logHolder;
    public static string logText;
    private bool map_open;
    public Image worker_pnl;
    public Image kiosk_pnl;
    public Image coffeemachine_pnl;
    public Image lot_pnl;
    public Image recipe_pnl;
    public Image customerType_pnl;
    public Image messageType_pnl;
    public Image advOutdoor_pnl;
    public Image customer_pnl;
    public pnl_lots pnl_lots;
    public pnl_kiosks pnl_kiosks;
    public pnl_usable_coffeemachines pnl_coffeemachines;
    public pnl_usable_workers pnl_workers;
    public Pnl_marketing pnl_marketing;
    public pnl_kiosks pnl_kiosks_marketing;
    public GameObject tooltip;
    public Image base_pnl_kiosk;
    public static UIManagerScript UIManagerGlobal;
    public Camera UIcam;
    public Camera mainCam;
    public List<GameObject> openBasePnlGameObjects;
    public List<Image> openPnlGameObjects;
    /// <summary>
    /// Objects that currently have a cloned panel, compared by reference. It is updated in step
    /// with openBasePnlGameObjects in OpenBasePnl, DestroyPnl and CloseAllPnls.
    /// </summary>
    public object[] openPnlHolder = new object[0];
    public Image overlay;
    public GameObject arrow;
    public pnl_office pnl_office;
    public pnl_time pnl_time;

    private void Awake()
    {
        // The first instance to wake becomes UIManagerGlobal. Any later one destroys only this
        // component, not its GameObject, and returns before overwriting the static.
        if (UIManagerGlobal != null)
        {
            Destroy(this);
            return;
        }
        UIManagerGlobal = this;
    }

    public void toFront(GameObject obj)
    {
        // The index is past the last child, which moves the object to the end of its parent's
        // child list so it draws above its siblings.
        obj.transform.SetSiblingIndex(obj.transform.parent.childCount + 1);
    }

    public void OpenBasePnl(object obj)
    {
        // Reference lookup in openPnlHolder: if the object already has an open panel, nothing is
        // cloned or recorded.
        if (openPnlHolder.Where(val => val == obj).Count() == 0)
        {
            Image panel = null;
            // Each check compares the exact runtime type, so a derived type matches none of these
            // branches. Each branch clones its prefab and sets the matching baserow component's
            // field so the panel shows that object.
            if (obj.GetType() == typeof(Kiosk))
            {
                panel = Instantiate(kiosk_pnl);
                panel.GetComponent<pnl_baserow_kiosk>().kiosk = (Kiosk)obj;
            }
            if (obj.GetType() == typeof(Coffeemachine))
            {
                panel = Instantiate(coffeemachine_pnl);
                panel.GetComponent<pnl_baserow_coffeemachine>().coffeemachine = (Coffeemachine)obj;
            }
            if (obj.GetType() == typeof(Worker))
            {
                panel = Instantiate(worker_pnl);
                panel.GetComponent<pnl_baserow_worker>().worker = (Worker)obj;
            }
            if (obj.GetType() == typeof(Lot))
            {
                panel = Instantiate(lot_pnl);
                panel.GetComponent<pnl_baserow_lot>().lot = (Lot)obj;
            }
            if (obj.GetType() == typeof(baseRecipe))
            {
                panel = Instantiate(recipe_pnl);
                panel.GetComponent<Pnl_baserow_recipe>().recipe = (baseRecipe)obj;
            }
            if (obj.GetType() == typeof(baseCustomer))
            {
                panel = Instantiate(customerType_pnl);
                panel.GetComponent<Pnl_baserow_customerType>().baseCustomer = (baseCustomer)obj;
            }
            if (obj.GetType() == typeof(Game.Message))
            {
                panel = Instantiate(messageType_pnl);
                panel.GetComponent<pnl_baserow_message>().message = (Game.Message)obj;
            }
            if (obj.GetType() == typeof(AdvOutdoor))
            {
                panel = Instantiate(advOutdoor_pnl);
                panel.GetComponent<Pnl_baserow_advOutdoor>().advOutdoor = (AdvOutdoor)obj;
            }
            if (obj.GetType() == typeof(Customer))
            {
                panel = Instantiate(customer_pnl);
                panel.GetComponent<Pnl_baserow_customer>().customer = (Customer)obj;
            }
            // SetParent keeps the world transform by default, which can change the clone's local
            // scale. Scale is therefore reset to 1 after parenting.
            panel.transform.SetParent(pnlsHolder.transform);
            panel.transform.localScale = new Vector3(1f, 1f, 1f);
            // Every new panel opens at the same anchored spot, (15, 200), and is then raised above
            // the panels already open.
            panel.rectTransform.anchoredPosition = new Vector2(15f, 200f);
            panel.enabled = true;
            toFront(panel.gameObject);
            // Concat builds a new array rather than growing the old one. The object is recorded so
            // the duplicate check above rejects it next time.
            openPnlHolder = openPnlHolder.Concat(new[] { obj }).ToArray();
            openBasePnlGameObjects.Add(panel.gameObject);
        }
    }

    public void DestroyPnl(Image panel)
    {
        // The panel's baserow component shows which kind of object it displays. That object is
        // read back from the component and filtered out of openPnlHolder by reference, so
        // OpenBasePnl accepts it again.
        if (panel.GetComponent<pnl_baserow_kiosk>() != null)
        {
            Kiosk kiosk = panel.GetComponent<pnl_baserow_kiosk>().kiosk;
            openPnlHolder = openPnlHolder.Where(val => val != (object)kiosk).ToArray();
        }
        if (panel.GetComponent<pnl_baserow_coffeemachine>() != null)
        {
            Coffeemachine coffeemachine = panel.GetComponent<pnl_baserow_coffeemachine>().coffeemachine;
            openPnlHolder = openPnlHolder.Where(val => val != (object)coffeemachine).ToArray();
        }
        if (panel.GetComponent<pnl_baserow_worker>() != null)
        {
            Worker worker = panel.GetComponent<pnl_baserow_worker>().worker;
            openPnlHolder = openPnlHolder.Where(val => val != (object)worker).ToArray();
        }
        if (panel.GetComponent<pnl_baserow_lot>() != null)
        {
            Lot lot = panel.GetComponent<pnl_baserow_lot>().lot;
            openPnlHolder = openPnlHolder.Where(val => val != (object)lot).ToArray();
        }
        if (panel.GetComponent<Pnl_baserow_recipe>() != null)
        {
            baseRecipe recipe = panel.GetComponent<Pnl_baserow_recipe>().recipe;
            openPnlHolder = openPnlHolder.Where(val => val != (object)recipe).ToArray();
        }
        if (panel.GetComponent<Pnl_baserow_customerType>() != null)
        {
            baseCustomer customer = panel.GetComponent<Pnl_baserow_customerType>().baseCustomer;
            openPnlHolder = openPnlHolder.Where(val => val != (object)customer).ToArray();
        }
        if (panel.GetComponent<pnl_baserow_message>() != null)
        {
            Game.Message message = panel.GetComponent<pnl_baserow_message>().message;
            openPnlHolder = openPnlHolder.Where(val => val != (object)message).ToArray();
        }
        if (panel.GetComponent<Pnl_baserow_advOutdoor>() != null)
        {
            AdvOutdoor advOutdoor = panel.GetComponent<Pnl_baserow_advOutdoor>().advOutdoor;
            openPnlHolder = openPnlHolder.Where(val => val != (object)advOutdoor).ToArray();
        }
        if (panel.GetComponent<Pnl_baserow_customer>() != null)
        {
            Customer customer = panel.GetComponent<Pnl_baserow_customer>().customer;
            openPnlHolder = openPnlHolder.Where(val => val != (object)customer).ToArray();
        }
        // Remove and Destroy come after the lookups because those lookups read components on this
        // same GameObject.
        openBasePnlGameObjects.Remove(panel.gameObject);
        Destroy(panel.gameObject);
    }

    public void Locate(Transform transform)
    {
        // Only x and y follow the target; the main camera keeps its own z.
        mainCam.transform.position = new Vector3(transform.position.x, transform.position.y, mainCam.transform.position.z);
        // Sets koeff on the camera's camera_orto component to 2 each time a target is located.
        mainCam.GetComponent<camera_orto>().koeff = 2f;
    }

    public void setOverlayAlpha(float a)
    {
        // Keeps the overlay's RGB and replaces only alpha, on Unity's 0–1 scale.
        overlay.color = new Color(overlay.color.r, overlay.color.g, overlay.color.b, a);
    }

    public void setArrowAngle(float angle)
    {
        // Rotate adds to the current rotation instead of setting it: two calls with 30 leave the
        // arrow turned 60 degrees from where it began.
        arrow.transform.Rotate(0f, 0f, angle);
    }

    public void CloseAllPnls()
    {
        // openBasePnlGameObjects and openPnlHolder are emptied too, so their objects can be
        // opened again.
        foreach (GameObject obj in openBasePnlGameObjects)
            Destroy(obj);
        openBasePnlGameObjects.Clear();
        openPnlHolder = new object[0];
        // Fixed panels are only moved back to their base positions, not destroyed, and
        // openPnlGameObjects keeps its entries.
        foreach (Image panel in openPnlGameObjects)
            ClosePanel(panel);
    }

    public void OpenPnl(Image pnl)
    {
        toFront(pnl.gameObject);
        // Moves a fixed panel into view at (15, 0) and raises it; ClosePanel later restores the
        // position saved on its pnlBasePosition.
        pnl.rectTransform.anchoredPosition = new Vector2(15f, 0f);
        pnl.enabled = true;
    }

    public void updateAllPnls()
    {
        pnl_office.reInit();
        // reInit rebuilds the office panel; the time panel's lastUpdateTick is set to -1.
        pnl_time.lastUpdateTick = -1;
    }

    public void ClosePanel(Image panel)
    {
        // Needs a pnlBasePosition component on the panel, whose basePos is its hidden resting
        // position.
        panel.rectTransform.anchoredPosition = panel.GetComponent<pnlBasePosition>().basePos;
    }

    public void OpenHover(GameObject hover)
    {
        hover.SetActive(true);
    }

    public void CloseHover(GameObject hover)
    {
        hover.SetActive(false);
    }

    public void OpenToolTip(string text)
    {
        tooltip.SetActive(true);
        tooltip.GetComponentInChildren<Text>().text = text;
        // Input.mousePosition is in screen pixels from the bottom-left. Subtracting half the
        // parent's sizeDelta makes it relative to the parent's centre: with a 1920×1080 parent, a
        // mouse at (960, 540) places the tooltip at (0, 0).
        tooltip.GetComponent<RectTransform>().anchoredPosition = new Vector2(Input.mousePosition.x - transform.parent.GetComponent<RectTransform>().sizeDelta.x * 0.5f, Input.mousePosition.y - transform.parent.GetComponent<RectTransform>().sizeDelta.y * 0.5f);
    }

    public void CloseToolTip(string text)
    {
        tooltip.SetActive(false);
    }

    private void Update()
    {
    }

    public void ZoomOn(GameObject obj)
    {
        // The UI camera is placed at the object's isometric x, with y taken as the placer's y plus
        // z, and camera z set to 0. For example, x=3, y=2, z=1 gives (3, 3, 0).
        UIcam.transform.position = new Vector3((float)obj.GetComponent<IsoObjectPlacer>().x, (float)(obj.GetComponent<IsoObjectPlacer>().y + obj.GetComponent<IsoObjectPlacer>().z), 0f);
    }
}
