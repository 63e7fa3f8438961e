using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the marketing panel, the customer-type, advert and recipe detail prefabs, the outdoor adverts and the kiosk's marketing tab.</summary>
public static partial class GameScene
{
    static partial void BuildMarketing()
    {
        // The marketing panel: one row per customer type (cloned from the active base_row, which Start then hides),
        // each with a row per working kiosk and the type's opinion graph.
        Image panel = Panel("pnl_marketing", hud);
        Pnl_marketing marketing = panel.gameObject.AddComponent<Pnl_marketing>();
        ui.pnl_marketing = marketing;
        ui.openPnlGameObjects.Add(panel);
        Handler("btn_marketing", hud.Find("bottomMenu") ?? hud, () => ui.OpenPnl(panel));
        Handler("btn_close", panel.transform, () => ui.ClosePanel(panel));
        marketing.rows = Ui("rows", panel.transform);
        Pnl_marketing_customer type = AddUi<Pnl_marketing_customer>("base_row", panel.transform);
        marketing.base_row = type.gameObject;
        type.rows = Ui("rows", type.transform);
        type.base_row = KioskMarketingRow(type.transform, false).gameObject;
        type.base_row.SetActive(false);
        type.pnl_details = AddUi<Pnl_marketing_customer_details>("pnl_details", type.transform);
        type.pnl_details.graph = OpinionGraph(type.pnl_details.transform);
        Handler("btn_drawRand", type.pnl_details.transform, type.pnl_details.drawRand);
        Toggle details = Widget<Toggle>("tgl_details", type.transform);
        details.onValueChanged.AddPersistentListener(type.pnl_details.gameObject.SetActive);

        // The customer type's detail panel: thresholds and its opinion graph.
        Image typePnl = AddUi<Image>("customerType_pnl", prefabs);
        ui.customerType_pnl = typePnl;
        Handler("btn_close", typePnl.transform, typePnl.ClosePnl);
        Pnl_baserow_customerType typeRow = typePnl.gameObject.AddComponent<Pnl_baserow_customerType>();
        typeRow.graph = OpinionGraph(typePnl.transform);
        Handler("btn_drawRand", typePnl.transform, typeRow.drawRand);
        foreach (string s in new[] { "sldr_clearness_refuse", "sldr_clearness_bad", "sldr_clearness_normal", "sldr_sevice_bad", "sldr_sevice_normal", "sldr_taste_bad", "sldr_taste_normal" })
            typeof(Pnl_baserow_customerType).GetField(s).SetValue(typeRow, Percent(s, typePnl.transform));

        // The outdoor adverts along the street, each with its zone, and its sign over the map (a row that opens it and takes a kiosk).
        Transform adverts = Root("Adverts").transform;
        Transform signs = Ui("adverts", hud).transform;
        for (int i = 0; i < 3; i++)
        {
            AdvOutdoor adv = Add<AdvOutdoor>("billboard" + (i + 1), adverts);
            adv.id = i;
            adv.transform.position = new Vector3(800 + 800 * i, 100, 140);
            adv.visibility = 200;
            adv.DayPrice = 5000 * (i + 1);
            adv.PlacePrice = 20000 * (i + 1);
            adv.attractionZone = Obj("attractionZone", adv.transform);
            adv.attractionZone.SetActive(false);
            AdvertRow(adv.name, signs).advOutdoor = adv;
            game.allAdverts.Add(adv);
        }
        ui.advOutdoor_pnl = AddUi<Image>("advOutdoor_pnl", prefabs);
        AdvertRow(null, ui.advOutdoor_pnl.transform);
        Handler("btn_close", ui.advOutdoor_pnl.transform, ui.advOutdoor_pnl.ClosePnl);

        Transform kioskTab = ui.kiosk_pnl ? ui.kiosk_pnl.transform.Find("tabs/Pnl_kiosk_marketing") : null;
        if (kioskTab) KioskMarketingTab(kioskTab);

        // The kiosk picker of the advert rows: every kiosk of the company (the lots' picker lists only the free ones).
        Image pickerPnl = Panel("pnl_advert_kiosks", hud);
        ui.openPnlGameObjects.Add(pickerPnl);
        pnl_usable_kiosks picker = pickerPnl.gameObject.AddComponent<pnl_usable_kiosks>();
        picker.rows = Ui("rows", picker.transform);
        picker.base_row = KioskRow(Template<Image>("base_row", picker.transform).gameObject).gameObject;
        Widget<Button>("btn_place", picker.base_row.transform);
        Handler("btn_close", picker.transform, () => ui.ClosePanel(pickerPnl));
        foreach (GameObject r in roots)
            foreach (Pnl_baserow_advOutdoor row in r.GetComponentsInChildren<Pnl_baserow_advOutdoor>(true))
                row.pnlAllKiosks = picker;

        if (!ui.recipe_pnl)
        {
            ui.recipe_pnl = AddUi<Image>("recipe_pnl", prefabs);
            ui.recipe_pnl.gameObject.AddComponent<Pnl_baserow_recipe>();
            Handler("btn_close", ui.recipe_pnl.transform, ui.recipe_pnl.ClosePnl);
        }
    }

    /// <summary>
    /// The kiosk's marketing tab, on the given object under the kiosk panel (it finds its kiosk in the pnl_baserow_kiosk above it): customer-type
    /// rows with their attraction details, the stats panel (per-day counters), the promote panel (channel buttons, budget
    /// and duration, campaign rows), the advert rows and the zone and highlight buttons.
    /// </summary>
    static Pnl_kiosk_marketing KioskMarketingTab(Transform parent)
    {
        Pnl_kiosk_marketing tab = parent.gameObject.AddComponent<Pnl_kiosk_marketing>();
        tab.rows = Ui("rows", tab.transform);
        // Start clones the active base_row, then hides it.
        Pnl_baserow_kiosk_marketing row = KioskMarketingRow(tab.transform, true);
        tab.base_row = row.gameObject;
        tab.sldr_attr = Percent("sldr_attr", tab.transform);
        tab.btn_zone_toggle = Handler("btn_zone_toggle", tab.transform, tab.zoneToggle);
        tab.btn_customersToggle = Widget<Button>("btn_customersToggle", tab.transform);
        tab.btn_customersToggle.GetComponentInChildren<Text>(true).text = "Highlight clients";

        tab.btn_stats = Widget<Button>("btn_stats", tab.transform);
        tab.statsPnl = Ui("statsPnl", tab.transform);
        Transform stats = tab.statsPnl.transform;
        tab.lbl_CustomersPass = Widgets<Text>("lbl_CustomersPass", stats, 7);
        tab.lbl_CustomersInterest = Widgets<Text>("lbl_CustomersInterest", stats, 7);
        tab.lbl_CustomersInLine = Widgets<Text>("lbl_CustomersInLine", stats, 7);
        tab.lbl_CustomersBuy = Widgets<Text>("lbl_CustomersBuy", stats, 7);
        tab.lbl_CustomersLeaveTime = Widgets<Text>("lbl_CustomersLeaveTime", stats, 7);
        tab.lbl_CustomersLeaveX = Widgets<Text>("lbl_CustomersLeaveX", stats, 7);
        tab.lbl_CustomersLeavePrice = Widgets<Text>("lbl_CustomersLeavePrice", stats, 7);
        tab.lbl_CustomersLeaveDirt = Widgets<Text>("lbl_CustomersLeaveDirt", stats, 7);
        tab.lbl_CustomersLeaveLine = Widgets<Text>("lbl_CustomersLeaveLine", stats, 7);
        foreach (string s in new[] { "Pass", "Interest", "InLine", "Buy", "LeaveTime", "LeaveX", "LeavePrice", "LeaveDirt", "LeaveLine" })
            typeof(Pnl_kiosk_marketing).GetField("lbl_Customers" + s + "Week").SetValue(tab, Widget<Text>("lbl_Customers" + s + "Week", stats));
        tab.statsTierReq = Ui("statsTierReq", stats);

        tab.btn_promote = Widget<Button>("btn_promote", tab.transform);
        tab.promotePnl = Ui("promotePnl", tab.transform);
        Transform promote = tab.promotePnl.transform;
        // A button per promotion channel; Start shows those it binds.
        for (int i = 0; i < Mathf.Max(1, game.promoteKioskChannels.Count); i++)
        {
            Btn_adv adv = AddUi<Btn_adv>("btn_adv" + i, promote);
            adv.gameObject.AddComponent<Image>();
            adv.Button = adv.gameObject.AddComponent<Button>();
            adv.lbl_name = Widget<Text>("lbl_name", adv.transform);
            adv.tooltip = adv.gameObject.AddComponent<tooltip>();
            adv.gameObject.SetActive(false);
            tab.advBtns.Add(adv);
        }
        // The campaign costs budget x 10000 a day (a zero budget would divide by zero), for 1 to 30 days.
        tab.sldr_budget = Widget<Slider>("sldr_budget", promote);
        tab.sldr_budget.minValue = 1;
        tab.sldr_budget.maxValue = 10;
        tab.sldr_budget.wholeNumbers = true;
        tab.sldr_duration = Widget<Slider>("sldr_duration", promote);
        tab.sldr_duration.minValue = 1;
        tab.sldr_duration.maxValue = 30;
        tab.sldr_duration.wholeNumbers = true;
        tab.sldr_duration.value = 7;
        tab.lbl_budget = Widget<Text>("lbl_budget", promote);
        tab.lbl_duration = Widget<Text>("lbl_duration", promote);
        tab.lbl_budget_total = Widget<Text>("lbl_budget_total", promote);
        tab.lbl_budget_total_disount = Widget<Text>("lbl_budget_total_disount", promote);
        tab.btn_startAdv = Widget<Button>("btn_startAdv", promote);
        tab.btn_startAdv.gameObject.AddComponent<tooltip>();
        tab.rows_campaigns = Ui("rows_campaigns", promote);
        tab.base_row_campaign = Template<Pnl_baserow_kiosk_marketing_campaign>("base_row_campaign", promote).gameObject;
        tab.promTierReq = Ui("promTierReq", promote);

        tab.rows_adverts = Ui("rows_adverts", tab.transform);
        tab.base_row_advert = AdvertRow("base_row_advert", tab.transform).gameObject;
        tab.base_row_advert.SetActive(false);
        return tab;
    }

    /// <summary>A customer type's row for a kiosk: recognition, rating, attraction, and (in the kiosk tab) its attraction details.</summary>
    static Pnl_baserow_kiosk_marketing KioskMarketingRow(Transform parent, bool withDetails)
    {
        Pnl_baserow_kiosk_marketing row = AddUi<Pnl_baserow_kiosk_marketing>("base_row", parent);
        row.slrd_arrtactivePos = Percent("slrd_arrtactivePos", row.transform);
        row.slrd_arrtactiveNeg = Percent("slrd_arrtactiveNeg", row.transform);
        row.slrd_arrtactiveNeg.minValue = -100;
        row.slrd_arrtactiveNeg.maxValue = 0;
        if (withDetails)
        {
            row.pnl_details = AddUi<Pnl_kiosk_marketing_customer_details>("pnl_details", row.transform);
            row.pnl_details.slrd_arrtactivePos = Percent("slrd_arrtactivePos", row.pnl_details.transform);
            row.pnl_details.slrd_arrtactiveNeg = Percent("slrd_arrtactiveNeg", row.pnl_details.transform);
            row.pnl_details.slrd_arrtactiveNeg.minValue = -100;
            row.pnl_details.slrd_arrtactiveNeg.maxValue = 0;
        }
        return row;
    }

    /// <summary>An outdoor advert's row or panel: its prices, range, kiosk, the per-day pass and learn counters and its buttons.</summary>
    static Pnl_baserow_advOutdoor AdvertRow(string name, Transform parent)
    {
        Pnl_baserow_advOutdoor row = name == null ? parent.gameObject.AddComponent<Pnl_baserow_advOutdoor>() : AddUi<Pnl_baserow_advOutdoor>(name, parent);
        row.lbl_CustomersPass = Widgets<Text>("lbl_CustomersPass", row.transform, 7);
        row.lbl_CustomersInterest = Widgets<Text>("lbl_CustomersInterest", row.transform, 7);
        row.btn_assignKiosk = Widget<Button>("btn_assignKiosk", row.transform);
        row.btn_assignKiosk.gameObject.AddComponent<tooltip>();
        return row;
    }

    /// <summary>A 200 x 100 dot graph: x is taste or satisfaction x 2, y is the price difference / 2.</summary>
    static Graph OpinionGraph(Transform parent)
    {
        Graph graph = AddUi<Image>("graph", parent).gameObject.AddComponent<Graph>();
        graph.type = Graph.types.dots;
        graph.texSizeX = 200;
        graph.texSizeY = 100;
        return graph;
    }

    static Slider Percent(string name, Transform parent)
    {
        Slider s = Widget<Slider>(name, parent);
        s.maxValue = 100;
        return s;
    }
}
