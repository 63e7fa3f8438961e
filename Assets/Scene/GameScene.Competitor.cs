using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The scene: the competitor's business, a small kiosk on its own lot on the street with a barista
/// and a coffee machine. It stays inactive until a game with the competitor shows it (Game.LoadSavegame),
/// as the scene file holds it.
/// </summary>
public static partial class GameScene
{
    static partial void BuildCompetitor();

    static partial void BuildCompetitor()
    {
        // Ids of its own, so that no lot, kiosk or machine of the player's shares one.
        const int id = 901;
        competitor.id = id;
        competitor.title = "Competitor";
        competitor.workers.shop = game.workersShop;

        // Its books wake in the week a game starts in (week 1), not in week 0 as the player's: they
        // hold that week's slot too, and Start adds the next.
        CompanyFinance f = competitor.finance;
        foreach (List<int> weeks in new[] { f.cashInWeek, f.cashOutWeek, f.cashFlowWeek, f.profitsWeek, f.expencesWeek, f.netWeek, f.assetsTotal, f.liabilitiesTotal }) weeks.Add(0);
        foreach (CompanyFinance.Asset a in f.assets) a.value.Add(0);
        foreach (CompanyFinance.Liability l in f.liabilities) l.value.Add(0);

        Lot lot = Object.Instantiate(competitor.lots.prefab, competitor.lots.holder.transform).GetComponent<Lot>();
        lot.name = "Lot" + id;
        lot.id = id;
        lot.company = competitor;
        lot.title = "Street corner";
        lot.size = Sizes.S;
        lot.rentPrice = 4000;
        lot.marketValue = lot.value = 1500000;
        lot.forRent = true;
        lot.investigated = true;
        lot.popularity = Lot.popularities.moderate;
        lot.visitsWorkday = new Lot.Visits { min = 300, max = 500 };
        lot.visitsWeekend = new Lot.Visits { min = 200, max = 400 };
        lot.visitsType = new[] { 25, 25, 25, 25 };
        lot.location = ObjectBehaviour.Locations.street;
        lot.kioskID = id;
        lot.transform.position = new Vector3(0, 100, 0);

        Kiosk kiosk = Object.Instantiate(competitor.kiosks.prefab, competitor.kiosks.holder.transform).GetComponent<Kiosk>();
        kiosk.name = "Kiosk" + id;
        kiosk.id = id;
        kiosk.company = kiosk.finance.company = competitor;
        kiosk.baseKioskID = game.baseKiosks[0].id;
        kiosk.lotID = lot.id;
        kiosk.baristaID = id;
        kiosk.coffeemachineID = id;
        kiosk.open = true;
        kiosk.used = true;
        kiosk.clearness = 100;
        kiosk.location = ObjectBehaviour.Locations.street;
        foreach (baseRecipe r in game.baseRecipes) kiosk.recipes.Add(new Kiosk.KioskRecipe(r));
        foreach (baseIngredient i in game.baseIngredients)
            kiosk.ingredients.all.Add(new KioskIngredients.KioskIngredient { name = i.name, baseIngredient = i, baseIngredientID = i.id, price = i.price1, planToday = 100, planTommorow = 100, leftToday = 100 });

        Coffeemachine machine = Object.Instantiate(competitor.coffeemachines.prefab, competitor.coffeemachines.holder.transform).GetComponent<Coffeemachine>();
        machine.name = "Coffeemachine" + id;
        machine.id = id;
        machine.company = competitor;
        machine.baseCoffeemachineID = game.baseCoffeemachines[0].id;
        machine.kioskID = id;
        machine.used = machine.investigated = true;
        machine.condition = 10000;
        machine.shopPrice = game.baseCoffeemachines[0].marketValue;
        machine.ergonomic = Coffeemachine.ergonomicTypes.normal;
        machine.location = ObjectBehaviour.Locations.kiosk;

        Worker barista = Object.Instantiate(competitor.workers.prefab, competitor.workers.holder.transform).GetComponent<Worker>();
        barista.name = "Worker" + id;
        barista.id = id;
        barista.company = competitor;
        barista.fullname = "Rival Barista";
        barista.kioskID = id;
        barista.location = ObjectBehaviour.Locations.kiosk;
        barista.interviewed = barista.bargained = true;
        typeof(Worker).GetField("salary", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(barista, 600);
        typeof(Worker).GetField("baristaLvl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(barista, 1);

        // Hidden until a game shows it: Build wakes the other roots, this one it leaves inactive.
        roots.Remove(game.competitiors);
        Link(game.competitiors);
        Widgets(game.competitiors);
    }
}
