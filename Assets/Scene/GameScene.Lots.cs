using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene: the lot sprites, the lot prefab, the lot list with the lot shop, the lot panel and the
/// kiosk picker that places a kiosk on a lot.
/// </summary>
public static partial class GameScene
{
    static pnl_usable_kiosks kioskPicker;

    static partial void BuildLots()
    {
        // Sprites by size: lotSprites and lotOutlineSprites at 1 (S) and 2 (M), icons at (int)Sizes.
        game.lotSprites = new[] { Blank(128, 64), Blank(128, 64), Blank(128, 64) };
        game.lotOutlineSprites = new[] { Blank(128, 64), Blank(128, 64), Blank(128, 64) };
        game.lotSpritesIcon = new[] { Blank(32, 32), Blank(32, 32), Blank(32, 32), Blank(32, 32), Blank(32, 32) };

        // The lot prefab: the lots of both companies and of the shop are loaded as its copies. The
        // collider sits on the lot itself, where the click reaches Lot.OnMouseDown.
        GameObject prefab = Prefab("Lot");
        prefab.AddComponent<SpriteRenderer>();
        Lot lot = prefab.AddComponent<Lot>();
        lot.kioskID = -1;
        lot.visitsType = new int[4];
        lot.outline = prefab.AddComponent<Outline>();
        lot.outline.sprite = Add<SpriteRenderer>("outline", prefab.transform);
        prefab.AddComponent<BoxCollider2D>();
        company.lots.prefab = competitor.lots.prefab = game.shopLots.prefab = prefab;
        competitor.lots.shop = game.shopLots;

        // The kiosk picker a lot's place button opens: the company's free kiosks.
        Image picker = Panel("pnl_usable_kiosks", hud);
        ui.openPnlGameObjects.Add(picker);
        kioskPicker = picker.gameObject.AddComponent<pnl_usable_kiosks>();
        kioskPicker.display = pnl_usable_kiosks.displayTypes.usable;
        kioskPicker.rows = Ui("rows", kioskPicker.transform);
        kioskPicker.base_row = KioskRow(Template<Image>("base_row", kioskPicker.transform).gameObject).gameObject;
        Widget<Button>("btn_place", kioskPicker.base_row.transform);
        GameObject sizeDiff = kioskPicker.base_row.GetComponent<pnl_baserow_kiosk>().sizeDiff = Ui("sizeDiff", kioskPicker.base_row.transform);
        AddUi<Text>("Text", sizeDiff.transform).text = "Bigger than the lot";
        sizeDiff.SetActive(false);
        Handler("btn_close", kioskPicker.transform, () => ui.ClosePanel(picker));

        // The lot list, with the lot shop inside it, beside the kiosk list.
        Image list = Panel("pnl_lots", canvas);
        ui.openPnlGameObjects.Add(list);
        pnl_lots lots = ui.pnl_lots = list.gameObject.AddComponent<pnl_lots>();
        lots.lots = company.lots;
        lots.rows = Ui("rows", list.transform);
        lots.base_row = LotRow(Template<Image>("base_row", list.transform).gameObject).gameObject;
        lots.btn_all = TintedButton("btn_all", list.transform);
        lots.btn_occupied = TintedButton("btn_occupied", list.transform);
        lots.btn_free = TintedButton("btn_free", list.transform);
        lots.helpPnl = Ui("helpPnl", list.transform);
        AddUi<Text>("Text", lots.helpPnl.transform).text = "Lots: owned or rented street plots. Buy or rent more in the shop, place a kiosk on a free one.";
        Handler("btn_close", list.transform, () => ui.ClosePanel(list));
        Handler("btn_lots", hud, () => ui.OpenPnl(list));

        pnl_shop_lots shop = game.shopLots.pnl_shop = AddUi<pnl_shop_lots>("pnl_shop_lots", list.transform);
        shop.rows = Ui("rows", shop.transform);
        shop.base_row = LotRow(Template<Image>("base_row", shop.transform).gameObject).gameObject;
        lots.shopPnl = shop.gameObject;
        lots.btn_shop = Handler("btn_shop", list.transform, () => shop.gameObject.SetActive(!shop.gameObject.activeSelf));
        shop.gameObject.SetActive(false);

        // The lot panel that clicking a lot or a lot's info button opens.
        GameObject panel = Prefab("lot_pnl", true);
        ui.lot_pnl = panel.AddComponent<Image>();
        LotRow(panel).action = ActionBar("action", panel.transform);
        Handler("btn_close", panel.transform, ui.lot_pnl.ClosePnl);
    }

    /// <summary>A lot row or panel: pnl_baserow_lot with its confirmation and the kiosk picker; the labels and buttons come from the Widgets pass.</summary>
    static pnl_baserow_lot LotRow(GameObject go)
    {
        pnl_baserow_lot row = go.AddComponent<pnl_baserow_lot>();
        row.pnlAvailableKiosks = kioskPicker;
        row.confirmation = SellConfirmation(go.transform, out row.btn_confirm, out row.btn_unconfirm);
        return row;
    }

    /// <summary>A confirmation dialog, hidden until a sell or cancel button shows it.</summary>
    static GameObject SellConfirmation(Transform parent, out Button confirm, out Button unconfirm)
    {
        GameObject go = Ui("confirmation", parent);
        confirm = Widget<Button>("btn_confirm", go.transform);
        unconfirm = Widget<Button>("btn_unconfirm", go.transform);
        go.SetActive(false);
        return go;
    }

    /// <summary>A list filter button: the lists colour the Image in its children.</summary>
    static Button TintedButton(string name, Transform parent)
    {
        Button b = Widget<Button>(name, parent);
        b.gameObject.AddComponent<Image>();
        return b;
    }
}
