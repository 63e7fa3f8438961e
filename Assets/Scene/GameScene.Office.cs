/*
 * Builds the office panel, opened from the hud's bottom menu, with a pnl_office bound to the
 * company and its office. Production, HR and marketing each get a manager panel. Each manager
 * panel holds a worker row for the department's manager and a tier panel for the same department.
 * Last, the running-task list goes straight on the hud rather than inside the office panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the office with its managers and research tiers (the manager picker is the workers part's), and the task list.</summary>
public static partial class GameScene
{
    static partial void BuildOffice()
    {
        Image panel = Panel("pnl_office", hud);
        ui.openPnlGameObjects.Add(panel);
        Handler("btn_office", hud.Find("bottomMenu"), () => ui.OpenPnl(panel));
        Handler("btn_close", panel.transform, () => ui.ClosePanel(panel));
        pnl_office o = panel.gameObject.AddComponent<pnl_office>();
        ui.pnl_office = o;
        o.company = company;
        o.office = company.office;

        o.pnl_manager_production = AddUi<Pnl_manager_production>("Pnl_manager_production", panel.transform);
        o.pnl_manager_production.department = company.office.production;
        o.pnl_manager_production.pnl_manager = WorkerRow(AddUi<Image>("pnl_manager", o.pnl_manager_production.transform), false, false, true);
        Tiers(o.pnl_manager_production.transform, company.office.production);

        o.pnl_manager_hr = AddUi<Pnl_manager_HR>("Pnl_manager_HR", panel.transform);
        o.pnl_manager_hr.department = company.office.hr;
        o.pnl_manager_hr.pnl_manager = WorkerRow(AddUi<Image>("pnl_manager", o.pnl_manager_hr.transform), false, false, true);
        Tiers(o.pnl_manager_hr.transform, company.office.hr);

        o.pnl_manager_marketing = AddUi<Pnl_manager_marketing>("Pnl_manager_marketing", panel.transform);
        o.pnl_manager_marketing.department = company.office.marketing;
        o.pnl_manager_marketing.pnl_manager = WorkerRow(AddUi<Image>("pnl_manager", o.pnl_manager_marketing.transform), false, false, true);
        Tiers(o.pnl_manager_marketing.transform, company.office.marketing);

        // The running tasks, one row each, always in view.
        pnl_main_operations tasks = AddUi<pnl_main_operations>("pnl_main_operations", hud);
        // Every task row is cloned from this template, which is fixed at 200 x 40.
        tasks.base_row = Template<Pnl_baserow_task>("base_row", tasks.transform).gameObject;
        tasks.base_row.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 40);
        tasks.rows = Ui("rows", tasks.transform);
    }

    /// <summary>A department's research tiers, 0 to 3.</summary>
    static void Tiers(Transform parent, Department department)
    {
        Pnl_manager_tiers tiers = AddUi<Pnl_manager_tiers>("Pnl_manager_tiers", parent);
        tiers.department = department;
        // Four labels, named Tier 0 to Tier 3 in order.
        tiers.lbl_tier = Widgets<Text>("lbl_tier", tiers.transform, 4);
        for (int i = 0; i < 4; i++) tiers.lbl_tier[i].text = "Tier " + i;
        tiers.sldr_points = Widget<Slider>("sldr_points", tiers.transform);
        // The slider's maximum is the last entry of tierPoints, so it fills when the points reach
        // that entry; with an empty array it keeps its default maximum.
        if (department.tierPoints.Length > 0) tiers.sldr_points.maxValue = department.tierPoints[department.tierPoints.Length - 1];
    }

}
