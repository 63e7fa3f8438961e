/*
 * Builds the kiosk side of the scene: one kiosk prefab shared by both companies and copied into
 * the shop, the kiosk operations, and the panels that list, sell, equip and show kiosks.
 * BuildKiosks drives it. It calls KioskPrefab first because each shop offer is an Instantiate copy
 * of that prefab. It calls KioskPanel last because that panel's operation buttons come from
 * company.kiosks.Operations, and its equipment tab takes the picker built just before. KioskRow,
 * EquipmentRow and TierReq give rows and panels their shared parts, and KioskGraph gives each tab
 * graph seven zero columns for the week.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The scene: the kiosk prefab, the kiosk operations, the kiosk shop with one offer per kiosk type,
/// the kiosk lists, the equipment picker and the kiosk panel with its tabs.
/// </summary>
public static partial class GameScene
{
    static partial void BuildKiosks()
    {
        // A single prefab object serves the kiosks of both companies; the competitor's kiosks are
        // also linked to the game's kiosk shop.
        GameObject prefab = KioskPrefab();
        company.kiosks.prefab = competitor.kiosks.prefab = prefab;
        competitor.kiosks.shop = game.kiosksShop;

        // The operations: the first three are the kiosk panel's operation buttons, in this order.
        Transform ops = Obj("operations", company.kiosks.transform).transform;
        // Each operation takes a name, a description, a base price and base points: Clean costs
        // 2000 and 5 points, Remove 10000 and 10, Buy nothing and 5. They must be added to
        // Operations at 142 in this order, because KioskPanel creates the buttons in list order.
        KioskOperation clean = KioskOp<KioskOperationClear>("Clean", ops, "Clean the kiosk: clearness back to 100%. The kiosk must be closed.", 2000, 5);
        KioskOperationRemove remove = KioskOp<KioskOperationRemove>("Remove", ops, "Take the kiosk off its lot and back to storage. The kiosk must be closed.", 10000, 10);
        KioskOperation buy = KioskOp<KioskOperationBuy>("Buy", ops, "Buy this kiosk from the shop.", 0, 5);
        buy.shopOnly = true;
        company.kiosks.Operations.AddRange(new[] { clean, remove, buy });
        // Remove is one shared instance: both companies, the lot panel and the lot list's row
        // template all point to it, so a change to its price or points shows everywhere.
        // ui.lot_pnl and ui.pnl_lots are the objects BuildLots creates, so BuildLots must have run
        // before this point.
        company.kiosks.operationRemove = competitor.kiosks.operationRemove = remove;
        // The urgent buy is kept out of Operations, so it gets no panel button. Both companies
        // share it and its doer, the player's first doer, so company.Doers must already hold at
        // least one entry here.
        company.kiosks.BuyUrgentOperation = competitor.kiosks.BuyUrgentOperation = KioskOp<KioskOperationBuyUrgent>("Buy urgent", ops, "Buy the urgent ingredients now.", 0, 5);
        company.kiosks.BuyUrgentDoer = competitor.kiosks.BuyUrgentDoer = company.Doers[0];
        ui.lot_pnl.GetComponent<pnl_baserow_lot>().operationRemove = remove;
        ui.pnl_lots.base_row.GetComponent<pnl_baserow_lot>().operationRemove = remove;

        // The kiosk shop: one new kiosk of each type, copied into storage when bought (the Buy operation
        // takes the offer itself), with every recipe at its standard price and an empty stock.
        foreach (BaseKiosk bk in game.baseKiosks)
        {
            // Each offer is a copy placed under the shop's transform. Its price is 250000 times
            // the size enum's integer value; a size with value 2 gives 500000. Shop price and
            // market value start equal, and spaces in the title become underscores in the object's
            // name.
            Kiosk offer = Object.Instantiate(prefab, game.kiosksShop.transform).GetComponent<Kiosk>();
            offer.name = bk.title.Replace(" ", "_");
            offer.baseKioskID = bk.id;
            offer.shopPrice = offer.marketValue = 250000 * (int)bk.size;
            // Every base recipe gets a KioskRecipe on the offer, and every base ingredient gets a
            // stock entry at qualityToday 50.
            offer.recipes.AddRange(game.baseRecipes.Select(r => new Kiosk.KioskRecipe(r)));
            offer.ingredients.all.AddRange(game.baseIngredients.Select(i => new KioskIngredients.KioskIngredient { baseIngredient = i, baseIngredientID = i.id, qualityToday = 50 }));
        }

        // The equipment picker of the equipment tab.
        Image equipmentPicker = Panel("pnl_usable_equipment", hud);
        // The picker is built before KioskPanel, which hands it to the equipment tab. Its row
        // template passes true to EquipmentRow, so the place button shows and the remove button is
        // hidden.
        Pnl_usable_equipment equipment = equipmentPicker.gameObject.AddComponent<Pnl_usable_equipment>();
        equipment.company = company;
        equipment.rows = Ui("rows", equipment.transform);
        equipment.base_row = EquipmentRow(equipment.transform, true).gameObject;
        Handler("btn_close", equipment.transform, () => ui.ClosePanel(equipmentPicker));
        ui.openPnlGameObjects.Add(equipmentPicker);

        // The kiosk list with the kiosk shop inside it, and the same list for the marketing screen.
        // Both sit beside the interface, not in it: loading a game refreshes them before the interface
        // has been shown, and their Start must have run by then.
        pnl_kiosks kiosks = ui.pnl_kiosks = KioskList("pnl_kiosks");
        // Both kiosk lists are parented to the canvas rather than the hud, for the reason given
        // above.
        Transform list = kiosks.transform;
        kiosks.helpPnl = Ui("helpPnl", list);
        AddUi<Text>("Text", kiosks.helpPnl.transform).text = "Kiosks: placed on a lot or free in storage. Buy new ones in the shop.";
        // The hud button opens the list through its Image, the component Panel created.
        Handler("btn_kiosks", hud, () => ui.OpenPnl(kiosks.GetComponent<Image>()));
        // The shop panel is a child of the kiosk list, and the game's kiosk shop and this panel
        // hold references to each other. Its rows are kiosk rows, the same as the list's rows.
        Pnl_shop_kiosk shop = game.kiosksShop.pnl_shop = AddUi<Pnl_shop_kiosk>("pnl_shop_kiosk", list);
        shop.shop = game.kiosksShop;
        shop.rows = Ui("rows", shop.transform);
        shop.base_row = KioskRow(Template<Image>("base_row", shop.transform).gameObject).gameObject;
        kiosks.shopPnl = shop.gameObject;
        // The marketing list is built by the same KioskList call but gets no help text or shop.
        ui.pnl_kiosks_marketing = KioskList("pnl_kiosks_marketing");

        // This must stay last: KioskPanel reads the Operations filled at 142 and the equipment
        // picker built at 163.
        ui.kiosk_pnl = KioskPanel(equipment);
    }

    /// <summary>The kiosk: its parts, camera, range zone, a mesh per kiosk type, 2D sprites, labels and the customers' waypoints.</summary>
    static GameObject KioskPrefab()
    {
        GameObject go = Prefab("Kiosk");
        go.AddComponent<BoxCollider2D>();
        Kiosk k = go.AddComponent<Kiosk>();
        // Lot, barista and coffee machine IDs start at -1 rather than the default 0; a new lot's
        // kioskID uses the same -1.
        k.lotID = k.baristaID = k.coffeemachineID = -1;
        // brewLog already has its length, so this loop only puts a fresh KioskBrewLog in each
        // slot, leaving none null.
        for (int i = 0; i < k.brewLog.Length; i++) k.brewLog[i] = new Kiosk.KioskBrewLog();
        k.equipment = Add<KioskEquipment>("equipment", go.transform);
        k.ingredients = Add<KioskIngredients>("ingredients", go.transform);
        k.marketing = Add<KioskMarketing>("marketing", go.transform);
        // One marketing entry per base customer, at opinion 50. Recognition is 5% of the customer
        // amount, truncated: an amount of 1000 gives 50, and 19 gives 0.
        foreach (baseCustomer bc in game.baseCustomers)
            k.marketing.customerTypes.Add(new KioskMarketing.KioskMarketingCustomerType { baseCustomer = bc, baseCustomerID = bc.id, opinion = 50, recognitionAmount = (int)(bc.amount * 0.05f) });

        // The ledger lists its incomes and expenses in the order of their enums, as the finance tab indexes them.
        KioskFinance f = k.finance = Add<KioskFinance>("finance", go.transform);
        f.kiosk = k;
        f.incomes = ((ProfitTypes[])Enum.GetValues(typeof(ProfitTypes))).Select(t => new KioskFinance.KioskIncome { name = t.ToString(), type = t }).ToArray();
        f.expenses = ((ExpenceTypes[])Enum.GetValues(typeof(ExpenceTypes))).Select(t => new KioskFinance.KioskExpense { name = t.ToString(), type = t }).ToArray();
        // The kiosk totals get seven zero slots, one per day, to match the seven day labels of the
        // finance tab.
        f.totalNet = new List<int>(new int[7]);
        f.totalIncome = new List<int>(new int[7]);
        f.totalExpence = new List<int>(new int[7]);

        // The camera only draws the panel's live icon; disabled, it is never taken for Camera.main.
        k.cam = Add<Camera>("cam", go.transform);
        k.cam.enabled = false;
        // The range zone starts inactive.
        k.zone = Obj("zone", go.transform);
        k.zone.SetActive(false);
        Transform meshes = Obj("meshes", go.transform).transform;
        // One mesh object per base kiosk, made in game.baseKiosks order, so an index into meshes
        // matches the same index into baseKiosks.
        k.meshes = game.baseKiosks.Select(bk => Obj(bk.name, meshes)).ToArray();
        k.sprite2d = Add<SpriteRenderer>("sprite2d", go.transform);
        k.spriteOutline = Add<SpriteRenderer>("spriteOutline", go.transform);
        k.baristaObj = Obj("baristaObj", go.transform);
        k.income3d = Add<TextMesh>("income3d", go.transform).gameObject;
        k.xp3d = Add<TextMesh>("xp3d", go.transform).gameObject;
        // The floating income and XP labels start inactive, and each gets a hide3dLbl set to 100
        // ticks.
        k.income3d.SetActive(false);
        k.xp3d.SetActive(false);
        k.income3d.AddComponent<hide3dLbl>().ticksToHide = 100;
        k.xp3d.AddComponent<hide3dLbl>().ticksToHide = 100;
        // The customer and barista waypoints lie on the local z axis. checkPoint is at 60,
        // servicePoint at 10 and baristaPoint at -5, on the far side of the origin. drinkPoint is
        // 5 units to the side of the service point.
        k.checkPoint = Obj("checkPoint", go.transform);
        k.checkPoint.transform.localPosition = new Vector3(0, 0, 60);
        k.servicePoint = Obj("servicePoint", go.transform);
        k.servicePoint.transform.localPosition = new Vector3(0, 0, 10);
        k.baristaPoint = Obj("baristaPoint", go.transform);
        k.baristaPoint.transform.localPosition = new Vector3(0, 0, -5);
        k.drinkPoint = Obj("drinkPoint", go.transform);
        k.drinkPoint.transform.localPosition = new Vector3(5, 0, 10);

        // The indicators above the kiosk: brew progress, cleaning, closed sign, broken machine.
        barBrew bar = Add<barBrew>("barBrew", go.transform);
        // The brew parts (bar, coffee name, operation name, time left) sit under one brew object,
        // and the cleaning bar under clear, so each group has its own parent object.
        bar.kiosk = k;
        bar.brew = Obj("brew", bar.transform);
        bar.bar = Add<SpriteRenderer>("bar", bar.brew.transform).gameObject;
        bar.coffeeName = Add<TextMesh>("coffeeName", bar.brew.transform);
        bar.operationName = Add<TextMesh>("operationName", bar.brew.transform);
        bar.timeLeft = Add<TextMesh>("timeLeft", bar.brew.transform);
        bar.clear = Obj("clear", bar.transform);
        bar.clearBar = Add<SpriteRenderer>("clearBar", bar.clear.transform).gameObject;
        bar.openBar = Obj("openBar", bar.transform);
        bar.brokenCoffeemachine = Obj("brokenCoffeemachine", bar.transform);
        return go;
    }

    /// <summary>
    /// Creates the operation as a child of parent and sets its text, price and points. Every
    /// operation goes into the player's production department, including the ones shared with the
    /// competitor.
    /// </summary>
    static T KioskOp<T>(string name, Transform parent, string description, int price, int points) where T : KioskOperation
    {
        T op = Add<T>(name, parent);
        op.description = description;
        op.basePrice = price;
        op.basePoints = points;
        op.department = company.office.production;
        return op;
    }

    /// <summary>A kiosk row or panel: pnl_baserow_kiosk with its sell confirmation; the labels and buttons come from the Widgets pass.</summary>
    static pnl_baserow_kiosk KioskRow(GameObject go)
    {
        // KioskRow serves list rows, shop rows, the kiosk picker's rows and the kiosk panel
        // itself. The out arguments write the two confirmation buttons straight into the row's
        // fields.
        pnl_baserow_kiosk row = go.AddComponent<pnl_baserow_kiosk>();
        row.confirmation = SellConfirmation(go.transform, out row.btn_confirm, out row.btn_unconfirm);
        row.sldr_attractivness = Percent("sldr_attractivness", go.transform);
        row.sldr_clearness = Percent("sldr_clearness", go.transform);
        row.sldr_energy = Percent("sldr_energy", go.transform);
        row.sldr_progress = Percent("sldr_progress", go.transform);
        return row;
    }

    /// <summary>A kiosk list panel with its row template and filters.</summary>
    static pnl_kiosks KioskList(string name)
    {
        // Each list is registered in openPnlGameObjects, like the other panels built here.
        Image panel = Panel(name, canvas);
        ui.openPnlGameObjects.Add(panel);
        pnl_kiosks list = panel.gameObject.AddComponent<pnl_kiosks>();
        list.rows = Ui("rows", panel.transform);
        list.base_row = KioskRow(Template<Image>("base_row", panel.transform).gameObject).gameObject;
        list.btn_all = TintedButton("btn_all", panel.transform);
        list.btn_placed = TintedButton("btn_placed", panel.transform);
        list.btn_free = TintedButton("btn_free", panel.transform);
        Handler("btn_close", panel.transform, () => ui.ClosePanel(panel));
        return list;
    }

    /// <summary>An equipment row: the picker's rows place it, the equipment tab's rows remove it.</summary>
    static Pnl_baserow_equipment EquipmentRow(Transform parent, bool picker)
    {
        // With picker true, the remove button is hidden and the row can place equipment; with
        // false, the place button is hidden and the row can remove it. Each row gets six effect
        // labels.
        Pnl_baserow_equipment row = Template<Pnl_baserow_equipment>("base_row", parent);
        row.btn_place = Widget<Button>("btn_place", row.transform);
        row.btn_place.gameObject.AddComponent<tooltip>();
        row.btn_remove = Widget<Button>("btn_remove", row.transform);
        (picker ? row.btn_remove : row.btn_place).gameObject.SetActive(false);
        row.lbls_effects.AddRange(Widgets<Text>("lbl_effect", row.transform, 6));
        row.tierReq = TierReq(row.transform, out row.lbl_tierReq);
        return row;
    }

    /// <summary>A row's tier note: the label inside the object that the row hides while the tier is reached.</summary>
    static GameObject TierReq(Transform row, out Text label)
    {
        // The holder is returned and the label goes out through the parameter, so the caller can
        // store both in its row.
        GameObject tierReq = Ui("tierReq", row);
        label = Widget<Text>("lbl_tierReq", tierReq.transform);
        return tierReq;
    }

    /// <summary>The kiosk panel: header, task bar, operation buttons with the doer picker, and the tabs.</summary>
    static Image KioskPanel(Pnl_usable_equipment equipmentPicker)
    {
        // The panel's own Image is what btn_close closes: the method group binds ClosePnl to this
        // panel.
        GameObject go = Prefab("kiosk_pnl", true);
        Image panel = go.AddComponent<Image>();
        pnl_baserow_kiosk kp = KioskRow(go);
        Handler("btn_close", go.transform, panel.ClosePnl);
        kp.action = ActionBar("action", go.transform);
        kp.operationsBtnsObj = Ui("operations", go.transform);
        // One button per operation, in list order. An operation added to the list after this call
        // gets no button.
        foreach (KioskOperation op in company.kiosks.Operations) kp.operationsBtns.Add(OperationButton(op.name, kp.operationsBtnsObj.transform));
        kp.operationsPnl = OperationPicker(go.transform);

        // The tabs, one button each; the recipes tab shows first.
        pnl_show_hide tabs = AddUi<pnl_show_hide>("tabs", go.transform);
        var elements = new List<pnl_show_hide.obj>();
        // Each call creates a button and its panel side by side under tabs and records the pair,
        // so the order of the Tab calls is the order of the tabs.
        GameObject Tab(string button, string name)
        {
            var e = new pnl_show_hide.obj { button = Widget<Button>(button, tabs.transform), panel = Ui(name, tabs.transform) };
            elements.Add(e);
            return e.panel;
        }

        pnl_kiosk_recipes recipes = Tab("btn_recipes", "pnl_kiosk_recipes").AddComponent<pnl_kiosk_recipes>();
        recipes.rows = Ui("rows", recipes.transform);
        Pnl_baserow_kioskrecipe recipeRow = AddUi<Pnl_baserow_kioskrecipe>("base_row", recipes.transform);
        recipeRow.tgl_brew = Widget<Toggle>("tgl_brew", recipeRow.transform);
        // The recipe row template starts with brewing switched on, so rows made from it start that
        // way too.
        recipeRow.tgl_brew.isOn = true;
        recipeRow.pnl_details = AddUi<Pnl_kiosk_recipes_details>("pnl_details", recipeRow.transform);
        recipes.base_row = recipeRow.gameObject;
        recipes.logs = Ui("logs", recipes.transform);
        recipes.log = AddUi<BrewLog>("log", recipes.logs.transform);
        recipes.log.rows = Ui("rows", recipes.log.transform);
        recipes.log.base_row = Template<BrewLogRow>("base_row", recipes.log.transform).gameObject;
        recipes.graph_total_sales = KioskGraph("graph_total_sales", recipes.transform);
        recipes.graph_total_income = KioskGraph("graph_total_income", recipes.transform);
        recipes.graph_average_spend = KioskGraph("graph_average_spend", recipes.transform);
        recipes.graph_satisfaction = KioskGraph("graph_satisfaction", recipes.transform);
        recipes.graph_satisfaction.type = Graph.types.cols2;
        // The satisfaction graph uses cols2 with seven lines, each with its own empty value list.
        recipes.graph_satisfaction.lines = Enumerable.Range(0, 7).Select(i => new Graph.Line { values = new List<int>() }).ToArray();

        pnl_kiosk_stock stock = Tab("btn_stock", "pnl_kiosk_stock").AddComponent<pnl_kiosk_stock>();
        stock.rows = Ui("rows", stock.transform);
        Pnl_baserow_kioskstock stockRow = AddUi<Pnl_baserow_kioskstock>("base_row", stock.transform);
        stockRow.tierReq = TierReq(stockRow.transform, out stockRow.lbl_tierReq);
        stock.base_row = stockRow.gameObject;
        stock.filler = Ui("filler", stock.transform);
        AddUi<Text>("Text", stock.filler.transform);
        stock.action = ActionBar("action", stock.transform);
        stock.holderUrgentBuy = Ui("holderUrgentBuy", stock.transform);
        stock.rows_urgent = Ui("rows_urgent", stock.holderUrgentBuy.transform);
        // The urgent-buy rows have their own template under holderUrgentBuy, separate from the
        // normal stock row, and each template has its own tier note.
        Pnl_baserow_kioskstock urgentRow = AddUi<Pnl_baserow_kioskstock>("base_row_urgent", stock.holderUrgentBuy.transform);
        urgentRow.tierReq = TierReq(urgentRow.transform, out urgentRow.lbl_tierReq);
        stock.base_row_urgent = urgentRow.gameObject;
        stock.btn_buy_urgent = Widget<Button>("btn_buy_urgent", stock.holderUrgentBuy.transform);
        stock.lbl_today_urgent_costs = Widget<Text>("lbl_today_urgent_costs", stock.holderUrgentBuy.transform);
        stock.lbl_today_urgent_pts = Widget<Text>("lbl_today_urgent_pts", stock.holderUrgentBuy.transform);
        stock.lbl_today_urgent_time = Widget<Text>("lbl_today_urgent_time", stock.holderUrgentBuy.transform);
        // The urgent-buy box starts hidden, after the stock tab has filled it; btn_urgent opens it.
        stock.gameObject.AddComponent<sub_pnls>().subPanels = new[] { stock.holderUrgentBuy };

        pnl_kiosk_finance finance = Tab("btn_finance", "pnl_kiosk_finance").AddComponent<pnl_kiosk_finance>();
        Pnl_baserow_kiosk_finance financeRow = AddUi<Pnl_baserow_kiosk_finance>("base_row", finance.transform);
        financeRow.lbl_days = Widgets<Text>("lbl_day", financeRow.transform, 7);
        AddUi<Text>("week", financeRow.transform);
        finance.base_row = financeRow.gameObject;
        // Income, expense and net each get seven labels, one per day slot of the kiosk totals set
        // up at 207.
        finance.lbl_TotalIncome = Widgets<Text>("lbl_TotalIncome", finance.transform, 7);
        finance.lbl_TotalExpence = Widgets<Text>("lbl_TotalExpence", finance.transform, 7);
        finance.lbl_TotalNet = Widgets<Text>("lbl_TotalNet", finance.transform, 7);
        finance.graph_revenue = KioskGraph("graph_revenue", finance.transform);
        finance.graph_profit = KioskGraph("graph_profit", finance.transform);

        // The equipment tab's rows pass false to EquipmentRow, so they show the remove button; the
        // picker passed in supplies equipment to place.
        Pnl_kiosk_equipment equipment = Tab("btn_equipment", "Pnl_kiosk_equipment").AddComponent<Pnl_kiosk_equipment>();
        equipment.rows = Ui("rows", equipment.transform);
        equipment.base_row = EquipmentRow(equipment.transform, false).gameObject;
        equipment.pnlAvailableEquipment = equipmentPicker;
        equipment.equipmentAction = ActionBar("equipmentAction", equipment.transform);
        equipment.coffeemachineAction = ActionBar("coffeemachineAction", equipment.transform);
        equipment.coffeemachineRow = MachineRow(AddUi<Image>("coffeemachineRow", equipment.transform), false, false).gameObject;

        pnl_kiosk_workers workers = Tab("btn_workers", "pnl_kiosk_workers").AddComponent<pnl_kiosk_workers>();
        workers.rows = Ui("rows", workers.transform);
        // The workers tab has both a row template with a name label and a single barista panel
        // built from the shared worker row.
        workers.base_row = Template<Pnl_kiosk_barista>("base_row", workers.transform).gameObject;
        AddUi<Text>("name", workers.base_row.transform);
        workers.pnl_kiosk_barista = AddUi<Pnl_kiosk_barista>("pnl_kiosk_barista", workers.transform);
        workers.pnl_barista = WorkerRow(AddUi<Image>("pnl_barista", workers.transform), false, false);

        pnl_kiosk_coffeemachine machine = Tab("btn_coffeemachine", "pnl_kiosk_coffeemachine").AddComponent<pnl_kiosk_coffeemachine>();
        // The coffee machine tab has one fixed row, not a template, holding the machine's labels
        // and its two buttons.
        machine.row = Ui("row", machine.transform);
        Transform row = machine.row.transform;
        machine.lbl_name = Widget<Text>("lbl_name", row);
        machine.lbl_productivity = Widget<Text>("lbl_productivity", row);
        machine.lbl_wear = Widget<Text>("lbl_wear", row);
        machine.lbl_value = Widget<Text>("lbl_value", row);
        machine.lbl_ergonomic = Widget<Text>("lbl_ergonomic", row);
        machine.lbl_status = Widget<Text>("lbl_status", row);
        machine.btn_info = Widget<Button>("btn_info", row);
        machine.btn_remove = Widget<Button>("btn_remove", row);

        // The marketing tab: the marketing part of the scene fills it.
        Tab("btn_marketing", "Pnl_kiosk_marketing");

        // elements[0] is the recipes tab because it was the first Tab call.
        tabs.elements = elements.ToArray();
        tabs.openOnStart = elements[0];
        return panel;
    }

    /// <summary>A graph of the week: seven columns.</summary>
    static Graph KioskGraph(string name, Transform parent)
    {
        // Graph is added first and the Image is added to the same object afterwards. The seven
        // zero columns are appended to the list the Graph already holds, whereas FinanceGraph
        // replaces its list.
        Graph g = AddUi<Graph>(name, parent);
        g.gameObject.AddComponent<Image>();
        g.shader = Shader.Find("UI/Default");
        g.type = Graph.types.cols;
        g.values.AddRange(new int[7]);
        return g;
    }
}
