/*
 * Builds the interface root with UIManagerScript, both companies and the player's shops, then
 * links each shop and the matching company collection to each other. The static company and
 * competitor fields, and hud and ui, are set here and read by the clock, data and competitor
 * parts, so this must run before them. MakeCompany gives both companies the same set of children:
 * finance, office, three departments and four collections with empty holders.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the interface root with UIManagerScript, the two companies with their parts, and the shops.</summary>
public static partial class GameScene
{
    /// <summary>
    /// Null until BuildCompanies runs. The data part loops over both of these to give them recipes,
    /// doers and departments.
    /// </summary>
    static Company company;
    static Company competitor;

    static void BuildCompanies()
    {
        hud = Ui("mainIntefrace", canvas).transform;
        game.mainIntefrace = hud.gameObject;
        ui = AddUi<UIManagerScript>("UIManager", hud);
        ui.pnlsHolder = Ui("pnlsHolder", hud);

        // The player's company sits at the scene root. The competitor goes under the competitiors
        // root, which the competitor part later leaves inactive.
        game.company = company = MakeCompany("company", null, false);
        game.competitiors = Root("competitiors");
        game.competitor = competitor = MakeCompany("competitor", game.competitiors.transform, true);

        Transform shops = Root("Shops").transform;
        game.shopLots = Add<ShopLots>("shopLots", shops);
        game.shopLots.usable_lots = company.lots;
        // Only the player's company gets shops here. Each link goes both ways: the shop points at
        // the collection, and the collection points back at the shop.
        company.lots.shop = game.shopLots;
        game.kiosksShop = Add<shop.Kiosks>("kiosksShop", shops);
        game.kiosksShop.company = company;
        game.kiosksShop.usableHolder = company.kiosks.holder;
        company.kiosks.shop = game.kiosksShop;
        game.coffemachineShop = Add<shop.Coffemachines>("coffemachineShop", shops);
        game.coffemachineShop.company = company;
        company.coffeemachines.shop = game.coffemachineShop;
        game.workersShop = Add<shop.employees>("workersShop", shops);
        game.workersShop.company = company;
        game.workersShop.workers = company.workers;
        company.workers.shop = game.workersShop;
    }

    /// <summary>A company with its finance, office and departments, and the holders of its workers, machines, lots and kiosks.</summary>
    static Company MakeCompany(string name, Transform parent, bool isCompetitor)
    {
        Company c = Add<Company>(name, parent);
        c.isCompetitor = isCompetitor;
        c.game = game;
        c.finance = Add<CompanyFinance>("finance", c.transform);
        c.office = Add<office>("office", c.transform);
        c.office.company = c;
        c.office.production = Add<DepartmentProduction>("production", c.office.transform);
        c.office.hr = Add<DepartmentHR>("hr", c.office.transform);
        c.office.marketing = Add<DepartmentMarketing>("marketing", c.office.transform);
        // Listed as production, hr, marketing. The data part sets ids 1 to 3 on the same three
        // fields.
        c.office.departments.Add(c.office.production);
        c.office.departments.Add(c.office.hr);
        c.office.departments.Add(c.office.marketing);
        c.workers = Add<Workers>("workers", c.transform);
        // Each collection gets an empty holder child. The competitor part instantiates its lot,
        // kiosk, machine and worker into these holders.
        c.workers.holder = Obj("holder", c.workers.transform);
        c.coffeemachines = Add<Coffeemachines>("coffeemachines", c.transform);
        c.coffeemachines.holder = Obj("holder", c.coffeemachines.transform);
        c.lots = Add<Lots>("lots", c.transform);
        c.lots.holder = Obj("holder", c.lots.transform);
        c.kiosks = Add<Kiosks>("kiosks", c.transform);
        c.kiosks.holder = Obj("holder", c.kiosks.transform);
        return c;
    }
}
