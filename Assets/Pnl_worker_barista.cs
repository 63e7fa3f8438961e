/*
 * Shows a worker's barista stats and, for each recipe, its level, brew count and bonuses. Start
 * creates one row per worker recipe and pairs each with its row script in baristaRecipes. Update
 * then rewrites all those rows and the three stat labels every frame, with no tick check. Without
 * a worker, Start builds no rows.
 */
#region

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

#endregion

public class Pnl_worker_barista : MonoBehaviour
{
    public Worker worker;
    /// <summary>
    /// Each entry links a worker recipe to the row showing it. updateRecipes walks only this list,
    /// so rows exist only for recipes present when Start ran.
    /// </summary>
    public List<WorkerBaristaRecipe> baristaRecipes;
    public Text lbl_brewSpeed;
    public Text lbl_brewQuality;
    public Text lbl_brewService;
    public GameObject base_row;
    public GameObject rows;
    private Game game;
    private Company company;

    // Start is called before the first frame update
    private void Start()
    {
        game = Game.gameGlobal;
        company = game.company;

        if (worker)
        {
            foreach (Worker.WorkerRecipe recipe in worker.recipes)
            {
                // Clones are not switched on explicitly; they copy base_row's active state, which
                // is why base_row is hidden only after this loop.
                var newObj = Instantiate(base_row, transform.position, transform.rotation, rows.transform);
                var script = newObj.transform.GetComponent<Pnl_baserow_workerrecipe>();
                var workerBaristaRecipe = new WorkerBaristaRecipe();
                workerBaristaRecipe.workerRecipe = recipe;
                workerBaristaRecipe.pnl = script;
                baristaRecipes.Add(workerBaristaRecipe);
                newObj.transform.name = recipe.baseRecipe.name;

                if (script.lbl_name)
                {
                    script.lbl_name.text = recipe.baseRecipe.name;
                }
            }

            updateRecipes();
            updateData();
        }

        base_row.SetActive(false);
    }

    // Update is called once per frame
    private void Update()
    {
        updateRecipes();
        updateData();
    }

    private void updateRecipes()
    {
        foreach (WorkerBaristaRecipe wbr in baristaRecipes)
        {
            // Brewable recipes show level, brew count and signed bonuses; the others hide those
            // and show the required barista level instead.
            if (wbr.workerRecipe.canBeBrewed)
            {
                wbr.pnl.lvlReq.SetActive(false);

                wbr.pnl.lbl_lvl.text = wbr.workerRecipe.level.ToString();
                wbr.pnl.lbl_brewed.text = wbr.workerRecipe.brewed.ToString();
                var koeffS = wbr.workerRecipe.speedBonus;
                // Zero shows as a white "+0%". Otherwise positive values get a "+" and turn green,
                // while negative values keep their own minus and turn red: 5 becomes "+5%" and -3
                // becomes "-3%".
                if (koeffS == 0)
                {
                    wbr.pnl.lbl_speedKoeff.text = "+0%";
                    wbr.pnl.lbl_speedKoeff.color = Color.white;
                }
                else
                {
                    wbr.pnl.lbl_speedKoeff.text = (koeffS <= 0 ? "" : "+") + koeffS + "%";
                    wbr.pnl.lbl_speedKoeff.color = (koeffS <= 0 ? Color.red : Color.green);
                }

                var koeffQ = wbr.workerRecipe.tasteBonus;
                if (koeffQ == 0)
                {
                    wbr.pnl.lbl_qualityKoeff.text = "+0%";
                    wbr.pnl.lbl_qualityKoeff.color = Color.white;
                }
                else
                {
                    // Same formatting as the speed bonus.
                    wbr.pnl.lbl_qualityKoeff.text = (koeffQ <= 0 ? "" : "+") + koeffQ + "%";
                    wbr.pnl.lbl_qualityKoeff.color = (koeffQ <= 0 ? Color.red : Color.green);
                }
            }
            else
            {
                wbr.pnl.lvlReq.SetActive(true);
                // For example, minBaristaLvl 3 gives a red "Barista lvl 3 required".
                wbr.pnl.lbl_req.text = "<color=red>Barista lvl " + wbr.workerRecipe.baseRecipe.minBaristaLvl + " required</color>";
                wbr.pnl.lbl_brewed.text = "";
                wbr.pnl.lbl_speedKoeff.text = "";
                wbr.pnl.lbl_qualityKoeff.text = "";
            }
        }
    }

    private void updateData()
    {
        if (lbl_brewSpeed)
        {
            // Each stat label is optional; a missing one is skipped.
            lbl_brewSpeed.text = worker.brewProductivity + "%";
        }

        if (lbl_brewQuality)
        {
            lbl_brewQuality.text = worker.brewQuality + "%";
        }

        if (lbl_brewService)
        {
            lbl_brewService.text = worker.serviceProductivity + "%";
        }
    }

    /// <summary>
    /// Serializable so that the baristaRecipes list can appear in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class WorkerBaristaRecipe
    {
        public Worker.WorkerRecipe workerRecipe;
        public Pnl_baserow_workerrecipe pnl;
    }
}
