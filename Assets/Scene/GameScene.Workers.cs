using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene: workers. The worker prefab (also the applicant template) with its drag card, the
/// worker operations, the applicants shop, the worker lists and pickers, the worker detail panels
/// and the face generator that draws the portraits.
/// </summary>
public static partial class GameScene
{
    static partial void BuildWorkers()
    {
        // The face generator: blank 64x64 parts over an opaque background.
        system_face face = AddUi<system_face>("faceGen", game.transform);
        foreach (var parts in new[] { face.faces, face.glasses, face.mustaches, face.eyes, face.noses, face.mouthes, face.hairs, face.necks, face.clothes })
            parts.Add(Blank());
        face.bg = Blank();
        face.bg.texture.SetPixels(Enumerable.Repeat(new Color(0.8f, 0.8f, 0.8f, 1f), 64 * 64).ToArray());
        face.bg.texture.Apply();
        face.faceOptions.Add(new system_face.FaceOption { faceColor = new Color(0.9f, 0.75f, 0.6f), hairColors = new List<Color> { new Color(0.3f, 0.2f, 0.1f), new Color(0.9f, 0.8f, 0.4f) } });
        face.faceOptions.Add(new system_face.FaceOption { faceColor = new Color(0.55f, 0.4f, 0.3f), hairColors = new List<Color> { new Color(0.1f, 0.1f, 0.1f), new Color(0.3f, 0.2f, 0.1f) } });
        face.clothColors.Add(new Color(0.2f, 0.3f, 0.6f));
        face.clothColors.Add(new Color(0.6f, 0.2f, 0.2f));
        game.faceGen = face;

        // The worker prefab, copied by LoadAll and for each applicant: it knows every recipe. Its card can be
        // dragged onto a kiosk's drop zone (assign) or the staff list's (unassign).
        Worker prefab = Prefab("Worker").AddComponent<Worker>();
        prefab.kioskID = prefab.departmentID = -1;
        prefab.recipes = game.baseRecipes.Select(r => new Worker.WorkerRecipe { baseRecipe = r, baseRecipeID = r.id }).ToArray();
        GameObject dragLayer = Ui("drag", canvas);
        draggable card = AddUi<draggable>("card", prefab.transform);
        card.gameObject.AddComponent<CanvasGroup>();
        card.type = draggable.types.personal;
        card.worker = prefab;
        card.drag = dragLayer;
        foreach (Company c in new[] { company, competitor })
        {
            c.workers.prefab = prefab.gameObject;
            c.workers.usableHolder = c.workers.holder;
            c.workers.shop = game.workersShop;
        }
        if (company.kiosks.prefab) DropZone("dropZone", company.kiosks.prefab.transform, dropZone.recievers.kiosk).kiosk = company.kiosks.prefab.GetComponent<Kiosk>();

        // The operations: they need an HR manager.
        Transform ops = Obj("operations", company.workers.transform).transform;
        company.workers.Operations.Add(Op<WorkerOperationMotivate>("Motivate", ops, "Motivate the employee: mood up", 2000, 5, company.office.hr, 0));
        company.workers.Operations.Add(Op<WorkerOperationEducate>("Educate", ops, "Educate the employee: one skill level-up", 5000, 10, company.office.hr, 0));

        // The applicants shop.
        shop.employees applicants = game.workersShop;
        applicants.base_row = prefab.gameObject;
        applicants.names.AddRange(new[] { "Anna", "Ben", "Clara", "David", "Emma", "Felix", "Grace", "Hugo", "Ida", "Jonas", "Kate", "Leo", "Mia", "Noah", "Olga", "Paul" });
        Image shopImg = Panel("pnl_shop_employee", hud);
        ui.openPnlGameObjects.Add(shopImg);
        pnl_shop_employee shopPnl = shopImg.gameObject.AddComponent<pnl_shop_employee>();
        shopPnl.rows = Ui("rows", shopImg.transform);
        shopPnl.base_row = WorkerRow(Template<Image>("base_row", shopImg.transform), false, false).gameObject;
        shopPnl.shop = applicants;
        shopPnl.btn_moreResume = Widget<Button>("btn_moreResume", shopImg.transform);
        shopPnl.lbl_moreResumeCost = Widget<Text>("lbl_moreResumeCost", shopPnl.btn_moreResume.transform);
        shopPnl.lbl_moreResumeCost.text = Helpers.ToMoney(10000, 0);
        Handler("btn_close", shopImg.transform, () => ui.ClosePanel(shopImg));
        applicants.pnl_shop = shopPnl;

        // The staff list with the staff card drop zone, and the pickers for a kiosk's barista and a department's manager.
        pnl_usable_workers list = WorkerList("pnl_workers", hud, pnl_usable_workers.displayTypes.all);
        list.shopPnl = shopImg.gameObject;
        list.btn_shop = Handler("btn_shop", list.transform, () => ui.OpenPnl(shopImg));
        DropZone("dropZone", list.transform, dropZone.recievers.company);
        ui.pnl_workers = company.workers.pnl_usable = list;
        Image listImg = list.GetComponent<Image>();
        usable_personal free = company.workers.holder.AddComponent<usable_personal>();
        Handler("btn_workers", hud.Find("bottomMenu") ?? hud, () => { ui.OpenPnl(listImg); free.update(); });
        company.workers.pnl_usable2 = WorkerList("pnl_pick_barista", hud, pnl_usable_workers.displayTypes.baristas);
        company.workers.pnl_usable3 = WorkerList("pnl_pick_manager", hud, pnl_usable_workers.displayTypes.managers);
        foreach (pnl_kiosk_workers k in Found<pnl_kiosk_workers>()) if (!k.pnlAvailableBaristas) k.pnlAvailableBaristas = company.workers.pnl_usable2;
        foreach (pnl_kiosk_setWorker k in Found<pnl_kiosk_setWorker>()) if (!k.pnlUsableWorkers) k.pnlUsableWorkers = company.workers.pnl_usable2.GetComponent<Image>();
        foreach (Pnl_manager_production m in Found<Pnl_manager_production>()) if (!m.pnlAvailableManagers) m.pnlAvailableManagers = company.workers.pnl_usable3;
        foreach (Pnl_manager_HR m in Found<Pnl_manager_HR>()) if (!m.pnlAvailableManagers) m.pnlAvailableManagers = company.workers.pnl_usable3;
        foreach (Pnl_manager_marketing m in Found<Pnl_manager_marketing>()) if (!m.pnlAvailableManagers) m.pnlAvailableManagers = company.workers.pnl_usable3;
        // The manager and barista rows start hidden: their panels show them once they hand them a worker, so
        // the rows wire their buttons to one.
        foreach (Pnl_manager_production m in Found<Pnl_manager_production>()) m.pnl_manager.gameObject.SetActive(false);
        foreach (Pnl_manager_HR m in Found<Pnl_manager_HR>()) m.pnl_manager.gameObject.SetActive(false);
        foreach (Pnl_manager_marketing m in Found<Pnl_manager_marketing>()) m.pnl_manager.gameObject.SetActive(false);
        foreach (pnl_kiosk_workers k in Found<pnl_kiosk_workers>()) k.pnl_barista.gameObject.SetActive(false);

        // The detail panel that UIManagerScript.OpenBasePnl copies.
        Image detail = Prefab("pnl_baserow_worker", true).AddComponent<Image>();
        WorkerRow(detail, true, false);
        Handler("btn_close", detail.transform, detail.ClosePnl);
        ui.worker_pnl = detail;

        // The free staff (pnl_usable_personal): a double press on a row opens pnl_worker.
        Image workerImg = Panel("pnl_worker", hud);
        ui.openPnlGameObjects.Add(workerImg);
        pnl_worker pw = workerImg.gameObject.AddComponent<pnl_worker>();
        pw.baseRow = Ui("baseRow", Ui("recipes", workerImg.transform).transform);
        Widget<Text>("name", pw.baseRow.transform);
        Widget<Text>("brewed", pw.baseRow.transform);
        pw.sldrEnergy = Widget<Slider>("sldrEnergy", workerImg.transform);
        pw.sldrEnergy.maxValue = 100;
        pw.energyTooltip = AddUi<tooltip>("energyTooltip", workerImg.transform);
        pw.duties = Toggles("duties", workerImg.transform, "brew", "clear", "maintance", "attract", "learn");
        pw.tasks = Toggles("tasks", workerImg.transform, "brew", "clear", "maintance", "attract", "learn");
        pw.btnKiosk = Widget<Button>("btnKiosk", workerImg.transform).gameObject;
        Handler("btn_close", workerImg.transform, () => ui.ClosePanel(workerImg));
        pnl_usable_personal personal = AddUi<pnl_usable_personal>("pnl_usable_personal", list.transform);
        personal.workers = company.workers;
        free.pnl_usable = personal;
        personal.rows = Ui("rows", personal.transform);
        pnl_usable_personal_row personalRow = Template<pnl_usable_personal_row>("base_row", personal.transform);
        Widget<Text>("name", Ui("info", personalRow.transform).transform);
        personalRow.pnl_worker = workerImg;
        personal.base_row = personalRow.gameObject;
    }

    static dropZone DropZone(string name, Transform parent, dropZone.recievers reciever)
    {
        dropZone z = AddUi<dropZone>(name, parent);
        z.type = draggable.types.personal;
        z.reciever = reciever;
        z.company = company;
        return z;
    }

    /// <summary>A toggle group whose toggles are named after the values; none is on.</summary>
    static ToggleGroup Toggles(string name, Transform parent, params string[] values)
    {
        ToggleGroup g = AddUi<ToggleGroup>(name, parent);
        g.allowSwitchOff = true;
        foreach (string v in values) Widget<Toggle>(v, g.transform).group = g;
        return g;
    }

    /// <summary>A worker list (pnl_usable_workers) with its filters and row template; a picker's rows assign.</summary>
    static pnl_usable_workers WorkerList(string name, Transform parent, pnl_usable_workers.displayTypes assign)
    {
        Image img = Panel(name, parent);
        ui.openPnlGameObjects.Add(img);
        pnl_usable_workers list = img.gameObject.AddComponent<pnl_usable_workers>();
        list.workers = company.workers;
        list.assign = assign;
        list.rows = Ui("rows", img.transform);
        list.base_row = WorkerRow(Template<Image>("base_row", img.transform), false, assign != pnl_usable_workers.displayTypes.all).gameObject;
        list.btn_all = TintedButton("btn_all", img.transform);
        list.btn_placed = TintedButton("btn_placed", img.transform);
        list.btn_free = TintedButton("btn_free", img.transform);
        Handler("btn_close", img.transform, () => ui.ClosePanel(img));
        return list;
    }

    /// <summary>
    /// A worker row or detail panel on an object with an Image: the groups that applicants' rows hide,
    /// the sliders, the workstyle and task toggles named after the enum values, the level-up buttons, the
    /// fire confirmation, the task bar, the assign button (pickers only) and, for the detail panel, the
    /// operations and the barista's recipes.
    /// </summary>
    static pnl_baserow_worker WorkerRow(Image img, bool detail, bool assign, bool manager = false)
    {
        Transform t = img.transform;
        pnl_baserow_worker row = img.gameObject.AddComponent<pnl_baserow_worker>();
        row.sldr_energy = RangeSlider("sldr_energy", Ui("energy", t).transform, 0, 100);
        row.lbl_hoursWorkedToday = Widget<Text>("lbl_hoursWorkedToday", Ui("hours", t).transform);
        row.lbl_earnedToday = Widget<Text>("lbl_earnedToday", Ui("earned", t).transform);
        row.lbl_kiosk_name = Widget<Text>("lbl_kiosk_name", Ui("name", Ui("kiosk", t).transform).transform);
        row.sldr_mood = RangeSlider("sldr_mood", t, -100, 100);
        row.slrd_moodPos = RangeSlider("slrd_moodPos", t, 0, 100);
        row.slrd_moodNeg = RangeSlider("slrd_moodNeg", t, -100, 0);
        // The manager's point sliders sit on the office's manager rows only: every row writes them into its worker.
        if (manager)
        {
            row.sldr_managerOperations = RangeSlider("sldr_managerOperations", t, 0, 10);
            row.sldr_managerManage = RangeSlider("sldr_managerManage", t, 0, 10);
            row.sldr_managerResearch = RangeSlider("sldr_managerResearch", t, 0, 10);
            row.sldr_managerMaxOperations = RangeSlider("sldr_managerMaxOperations", t, 0, 10);
            row.sldr_managerMaxManage = RangeSlider("sldr_managerMaxManage", t, 0, 10);
            row.sldr_managerMaxResearch = RangeSlider("sldr_managerMaxResearch", t, 0, 10);
        }
        else Leave(row, "sldr_managerOperations", "sldr_managerManage", "sldr_managerResearch", "sldr_managerMaxOperations", "sldr_managerMaxManage", "sldr_managerMaxResearch");
        row.tgl_workstyle = Toggles("tgl_workstyle", t, Enum.GetNames(typeof(Worker.Workstyles)));
        row.tgl_tasks = Toggles("tgl_tasks", t, Enum.GetNames(typeof(Worker.BaristaOperations)));
        // On as the row starts: normal and relax, the values the row takes as last shown.
        row.tgl_workstyle.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
        row.tgl_tasks.transform.GetChild(0).GetComponent<Toggle>().isOn = true;
        row.lvlUpBtns = Ui("lvlUpBtns", t);
        row.btn_baristaLvlUp = Widget<Button>("btn_baristaLvlUp", row.lvlUpBtns.transform);
        row.btn_managerLvlUp = Widget<Button>("btn_managerLvlUp", row.lvlUpBtns.transform);
        row.btn_empathyLvlUp = Widget<Button>("btn_empathyLvlUp", row.lvlUpBtns.transform);
        row.btn_engeneerLvlUp = Widget<Button>("btn_engeneerLvlUp", row.lvlUpBtns.transform);
        row.confirmation = SellConfirmation(t, out row.btn_confirm, out row.btn_unconfirm);
        row.lbl_confirmationText = Widget<Text>("lbl_confirmationText", row.confirmation.transform);
        // Bargaining opens with the interview.
        row.btn_bargain = Widget<Button>("btn_bargain", t);
        row.btn_bargain.interactable = false;
        row.action = Ui("action", t);
        row.lbl_action_name = Widget<Text>("lbl_action_name", row.action.transform);
        row.sldr_progress = Widget<Slider>("sldr_progress", row.action.transform);
        row.btn_cancel = Widget<Button>("btn_cancel", row.action.transform);
        row.btn_pause = Widget<Button>("btn_pause", row.action.transform);
        row.btn_assign = Widget<Button>("btn_assign", t);
        row.btn_assign.gameObject.SetActive(assign);
        if (detail)
        {
            Transform holder = Ui("operations", t).transform;
            foreach (Operation op in company.workers.Operations) row.operationsBtns.Add(OperationButton(op.name, holder));
            row.operationsPnl = OperationPicker(t);
            row.pnl_worker_barista = BaristaPanel(t);
        }
        return row;
    }

    static Slider RangeSlider(string name, Transform parent, float min, float max)
    {
        Slider s = Widget<Slider>(name, parent);
        s.minValue = min;
        s.maxValue = max;
        return s;
    }

    /// <summary>The barista's recipes (Pnl_worker_barista): its row template stays active until Start has copied it.</summary>
    static Pnl_worker_barista BaristaPanel(Transform parent)
    {
        Pnl_worker_barista b = AddUi<Pnl_worker_barista>("pnl_worker_barista", parent);
        b.rows = Ui("rows", b.transform);
        Pnl_baserow_workerrecipe r = AddUi<Pnl_baserow_workerrecipe>("base_row", b.transform);
        r.lvlReq = Ui("lvlReq", r.transform);
        r.lbl_req = Widget<Text>("lbl_req", r.lvlReq.transform);
        b.base_row = r.gameObject;
        return b;
    }
}
