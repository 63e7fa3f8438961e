/*
 * Shows one worker's state and lets the player steer them. Start builds a row per recipe with its
 * brewed count and wires the kiosk button. Each frame then updates the energy slider, its colour
 * and tooltip, experience against the level cap, task and level. It also writes the names of the
 * active duty toggle and the active task toggle back to the worker. The extension returns a
 * group's first active toggle, or null when none is on.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class pnl_worker : MonoBehaviour
{
    public Worker worker;
    public Slider sldrEnergy;
    public Text lblTask;
    public Text lblExp;
    public Text lblLvl;
    public Text lbl_productivity;
    public GameObject baseRow;
    public tooltip energyTooltip;
    public ToggleGroup duties;
    public ToggleGroup tasks;
    public Image pnl_kiosk;
    public GameObject btnKiosk;
    public UIManagerScript UIManager;

    void Start()
    {
        baseRow.SetActive(false);

        int i = 0;
        if (worker != null)
        {
            foreach (Worker.WorkerRecipe workerRecipe in worker.recipes)
            {
                string name_r = workerRecipe.baseRecipe.name;
                GameObject row = Instantiate(baseRow, transform.position, transform.rotation);
                row.SetActive(true);
                // worldPositionStays false keeps the template's layout values under the shared
                // parent; rows then stack 20 units apart downward from y = 0.
                row.transform.SetParent(baseRow.transform.parent.transform, false);
                row.name = name_r;
                row.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, i);
                i -= 20;
                row.transform.Find("name").GetComponent<Text>().text = name_r;
                row.transform.Find("brewed").GetComponent<Text>().text = workerRecipe.brewed.ToString();
            }
            // The lambda reads worker.Kiosk at click time, not when the listener is added.
            btnKiosk.GetComponent<Button>().onClick.AddListener(() =>  UIManager.OpenBasePnl(worker.Kiosk));
        }
    }

    void Update()
    {
        if (worker != null)
        {
            sldrEnergy.value = (int)worker.energy;
            energyTooltip.text = "Employee energy: " + worker.energy.ToString("F1") + "/100";
            if (worker.energy < 45)
            {
                // The checks run in order, so below 15 this text replaces the low-energy text set
                // just above.
                energyTooltip.text = "Employee energy: " + worker.energy.ToString("F1") + "/100" +" \r\n Low energy: \r\n -10% brew speed \r\n -5% quality";
            }
            if(worker.energy < 15)
            {
                energyTooltip.text = "Employee energy: " + worker.energy.ToString("F1") + "/100" +" \r\n Extra low energy: \r\n -25% brew speed \r\n -20% quality \r\n -20% client";
            }
            energyTooltip.set(energyTooltip.text);
            if (worker.energy < 100)
            {
                // Later checks override earlier ones: 50 gives yellow, 10 gives red, and exactly
                // 100 leaves the colour unchanged.
                sldrEnergy.fillRect.GetComponent<Image>().color = Color.green;
            }
            if (worker.energy < 60)
            {
                sldrEnergy.fillRect.GetComponent<Image>().color = Color.yellow;
            }
            if (worker.energy < 20)
            {
                sldrEnergy.fillRect.GetComponent<Image>().color = Color.red;
            }
            lblExp.text = worker.exp.ToString() + "/" + Game.gameGlobal.levelCap[worker.level].ToString();
            lblTask.text = worker.operation.ToString();
            lblLvl.text = worker.level.ToString();
            if (duties.GetActive() != null)
            {
                worker.dutie = duties.GetActive().name.ToString();
            }
            else
            {
                worker.dutie = string.Empty;
            }

            if (tasks.GetActive() != null)
            {
                // Called every frame with the active toggle's object name, or with an empty string
                // when no task toggle is on.
                worker.newTask(tasks.GetActive().name.ToString());
            }
            else
            {
                worker.newTask(string.Empty);
            }   
        }

    }

    public void OpenKioskPnl (Kiosk kiosk)
    {
        this.pnl_kiosk.rectTransform.anchoredPosition = new Vector2(15, 200);
        this.pnl_kiosk.GetComponent<pnl_kiosk>().kiosk = kiosk;
        // Moves the kiosk panel into place, hands it the kiosk and enables the Image component
        // rather than the whole GameObject.
        this.pnl_kiosk.enabled = true;
    }
}
public static class ToggleGroupExtension
        {
            public static Toggle GetActive(this ToggleGroup aGroup)
            {
                return aGroup.ActiveToggles().FirstOrDefault();
            }
   
        }
