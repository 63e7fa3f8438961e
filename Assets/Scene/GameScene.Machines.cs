using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene: coffee machines. The machine prefab, the machine operations, the shop offers of each
/// base model, the machine list with its shop, the mount picker and the machine detail panel.
/// </summary>
public static partial class GameScene
{
    static partial void BuildMachines()
    {
        Coffeemachine prefab = Prefab("Coffeemachine").AddComponent<Coffeemachine>();
        prefab.kioskID = -1;
        foreach (Company c in new[] { company, competitor })
        {
            c.coffeemachines.prefab = prefab.gameObject;
            c.coffeemachines.usableHolder = c.coffeemachines.holder;
        }

        // The operations, each with its price, points, department and tier: repair needs the second tier, as the scenario's
        // advice says; the others the first, which the scenario's production has.
        Coffeemachines machines = company.coffeemachines;
        Transform ops = Obj("operations", machines.transform).transform;
        Department production = company.office.production;
        // Investigating is for a used machine still in the shop: a bought one counts as investigated.
        CoffeemachineOperationInvestigate investigate = Op<CoffeemachineOperationInvestigate>("Investigate", ops, "Find out wear speed, break chance and service state", 2000, 5, production, 1);
        investigate.shopOnly = true;
        machines.Operations.Add(investigate);
        machines.Operations.Add(Op<CoffeemachineOperationService>("Service", ops, "Service the coffeemachine: wear speed back to low", 5000, 10, production, 1));
        machines.Operations.Add(Op<CoffeemachineOperationRepair>("Repair", ops, "Repair a broken coffeemachine", 10000, 20, production, 2));
        machines.overhaulOperation = Op<CoffeemachineOperationOverhaul>("Overhaul", ops, "Overhaul the coffeemachine: condition back to full", 5000, 20, production, 1);
        machines.overhaulOperation.isAsset = true;
        machines.Operations.Add(machines.overhaulOperation);
        CoffeemachineOperationRemove remove = Op<CoffeemachineOperationRemove>("Remove", ops, "Remove the coffeemachine from its kiosk", 0, 0, null, 0);
        remove.isConfirmation = true;
        machines.Operations.Add(remove);
        CoffemachineOperationBuy buy = Op<CoffemachineOperationBuy>("Buy", ops, "Buy the coffeemachine", 0, 0, null, 0);
        buy.isConfirmation = buy.shopOnly = true;
        machines.Operations.Add(buy);
        company.kiosks.removeCoffeemachineOperation = competitor.kiosks.removeCoffeemachineOperation = remove;

        // The shop: a new machine of each model, and one used machine. Their object names, which name the shop's rows, have no spaces.
        Transform shop = game.coffemachineShop.transform;
        int id = 1000;
        foreach (Base.coffeemachine model in game.baseCoffeemachines)
            Offer(model.name.Replace(' ', '_'), shop, model, ++id, false, 10000);
        if (game.baseCoffeemachines.Count > 0)
            Offer(game.baseCoffeemachines[0].name.Replace(' ', '_') + "_used", shop, game.baseCoffeemachines[0], ++id, true, 6000);

        // The list with the shop, and the picker that mounts a free machine on a kiosk.
        pnl_usable_coffeemachines list = MachineList("pnl_coffeemachines", hud, false);
        pnl_shop_coffeemachine shopPnl = AddUi<pnl_shop_coffeemachine>("pnl_shop_coffeemachine", list.transform);
        shopPnl.rows = Ui("rows", shopPnl.transform);
        shopPnl.base_row = MachineRow(Template<Image>("base_row", shopPnl.transform), false, false).gameObject;
        shopPnl.shop = game.coffemachineShop;
        game.coffemachineShop.pnl_shop = shopPnl;
        list.shopPnl = shopPnl.gameObject;
        list.btn_shop = Widget<Button>("btn_shop", list.transform);
        ui.pnl_coffeemachines = machines.pnl_usable = list;
        Image listImg = list.GetComponent<Image>();
        Handler("btn_coffeemachines", hud.Find("bottomMenu") ?? hud, () => ui.OpenPnl(listImg));

        pnl_usable_coffeemachines picker = MachineList("pnl_pick_coffeemachine", hud, true);
        picker.toShow = pnl_usable_coffeemachines.displayTypes.usable;
        machines.pnl_usable2 = picker;
        foreach (Pnl_kiosk_equipment e in Found<Pnl_kiosk_equipment>()) if (!e.pnlAvailableCoffeemachines) e.pnlAvailableCoffeemachines = picker;
        foreach (pnl_kiosk_setCoffeeMachine s in Found<pnl_kiosk_setCoffeeMachine>()) if (!s.pnlAvailableCoffeemachines) s.pnlAvailableCoffeemachines = picker.GetComponent<Image>();

        // The detail panel that UIManagerScript.OpenBasePnl copies.
        Image detail = Prefab("pnl_baserow_coffeemachine", true).AddComponent<Image>();
        MachineRow(detail, true, false);
        Handler("btn_close", detail.transform, detail.ClosePnl);
        ui.coffeemachine_pnl = detail;
    }

    /// <summary>An operation: its object name is the operation name.</summary>
    static T Op<T>(string name, Transform parent, string description, int price, int points, Department department, int tier) where T : Operation
    {
        T op = Add<T>(name, parent);
        op.description = description;
        op.basePrice = price;
        op.basePoints = points;
        op.department = department;
        op.departmentTier = tier;
        return op;
    }

    static void Offer(string name, Transform shop, Base.coffeemachine model, int id, bool used, int condition)
    {
        Coffeemachine m = Add<Coffeemachine>(name, shop);
        typeof(Coffeemachine).GetField("baseCoffemachine", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m, model);
        m.baseCoffeemachineID = model.id;
        m.id = id;
        m.kioskID = -1;
        m.location = ObjectBehaviour.Locations.shop;
        m.used = used;
        m.investigated = !used;
        m.condition = condition;
        m.shopPrice = model.marketValue;
        m.marketValue = model.marketValue * condition / 10000;
        m.ergonomic = Coffeemachine.ergonomicTypes.normal;
    }

    /// <summary>The components of a type that the scene built so far, prefabs included.</summary>
    static IEnumerable<T> Found<T>() where T : Component { return roots.SelectMany(r => r.GetComponentsInChildren<T>(true)).ToList(); }

    /// <summary>Closes a detail panel: bound to the panel's own Image, so a copy closes itself.</summary>
    static void ClosePnl(this Image panel) { UIManagerScript.UIManagerGlobal.DestroyPnl(panel); }

    /// <summary>A machine list (pnl_usable_coffeemachines) with its filters and row template; a picker's rows mount.</summary>
    static pnl_usable_coffeemachines MachineList(string name, Transform parent, bool picker)
    {
        Image img = Panel(name, parent);
        ui.openPnlGameObjects.Add(img);
        pnl_usable_coffeemachines list = img.gameObject.AddComponent<pnl_usable_coffeemachines>();
        list.coffeemachines = company.coffeemachines;
        list.rows = Ui("rows", img.transform);
        pnl_baserow_coffeemachine row = MachineRow(Template<Image>("base_row", img.transform), false, picker);
        row.gameObject.AddComponent<Button>();
        row.selected = Widget<Button>("selected", row.transform).gameObject;
        list.base_row = row.gameObject;
        list.btn_all = TintedButton("btn_all", img.transform);
        list.btn_placed = TintedButton("btn_placed", img.transform);
        list.btn_free = TintedButton("btn_free", img.transform);
        Handler("btn_close", img.transform, () => ui.ClosePanel(img));
        return list;
    }

    /// <summary>
    /// A machine row or detail panel on an object with an Image: the sell confirmation, the task bar,
    /// the mount button (shown in pickers only) and, for the detail panel, the operation buttons with their doer picker.
    /// </summary>
    static pnl_baserow_coffeemachine MachineRow(Image img, bool detail, bool mount)
    {
        Transform t = img.transform;
        pnl_baserow_coffeemachine row = img.gameObject.AddComponent<pnl_baserow_coffeemachine>();
        // The machines stamp the game tick, below zero before a game starts: the first Update fills the labels.
        row.lastUpdateTick = int.MinValue;
        row.sldr_condition = Widget<Slider>("sldr_condition", t);
        row.sldr_condition.maxValue = 10000;
        row.confirmation = SellConfirmation(t, out row.btn_confirm, out row.btn_unconfirm);
        row.lbl_confirmationText = Widget<Text>("lbl_confirmationText", row.confirmation.transform);
        row.btn_mount = Widget<Button>("btn_mount", t);
        row.btn_mount.gameObject.SetActive(mount);
        row.action = ActionBar("action", t);
        row.tierReq = TierReq(t, out row.lbl_tierReq);
        if (detail)
        {
            Transform holder = Ui("operations", t).transform;
            foreach (Operation op in company.coffeemachines.Operations) row.operationsBtns.Add(OperationButton(op.name, holder));
            row.operationsPnl = OperationPicker(t);
        }
        return row;
    }

    /// <summary>The task bar (pnl_action): progress, cancel and pause while the object's task runs.</summary>
    static pnl_action ActionBar(string name, Transform parent)
    {
        pnl_action a = AddUi<pnl_action>(name, parent);
        a.panel = Ui("panel", a.transform);
        Transform p = a.panel.transform;
        a.lbl_action_name = Widget<Text>("lbl_action_name", p);
        a.sldr_action = Widget<Slider>("sldr_action", p);
        a.btn_cancel = Widget<Button>("btn_cancel", p);
        a.btn_pause = Widget<Button>("btn_pause", p);
        a.lbl_pause = Widget<Text>("lbl_pause", p);
        a.panel.SetActive(false);
        return a;
    }

    /// <summary>An operation button, named after the operation that the panel puts on it in list order.</summary>
    static Btn_operation OperationButton(string name, Transform parent)
    {
        Btn_operation b = AddUi<Btn_operation>("btn_" + name, parent);
        b.Button = b.gameObject.AddComponent<Button>();
        b.tooltip = b.gameObject.AddComponent<tooltip>();
        b.lbl_name = Widget<Text>("lbl_name", b.transform);
        return b;
    }

    /// <summary>The doer picker (Pnl_operation): one button per doer, or the start button of a confirmation.</summary>
    static Pnl_operation OperationPicker(Transform parent)
    {
        Pnl_operation p = AddUi<Pnl_operation>("operationsPnl", parent);
        p.holder = Ui("holder", p.transform);
        p.lbl_text = Widget<Text>("lbl_text", p.holder.transform);
        p.names = Ui("names", p.holder.transform);
        for (int i = 0; i < Mathf.Max(company.Doers.Count, 4); i++)
        {
            Btn_doer_action b = AddUi<Btn_doer_action>("btn_doer" + i, p.names.transform);
            b.Button = b.gameObject.AddComponent<Button>();
            p.btns.Add(b);
        }
        p.start = Ui("start", p.holder.transform);
        p.btn_operation_start = Widget<Button>("btn_operation_start", p.start.transform);
        p.btn_operation_cancel = Widget<Button>("btn_operation_cancel", p.holder.transform);
        p.holder.SetActive(false);
        return p;
    }
}
