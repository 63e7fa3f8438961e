using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The scene: the street's customers (NPC/walk, NPC/away, the spawners and their destinations), the customer prefab, the customer panel and pnl_person.</summary>
public static partial class GameScene
{
    // The street the customers walk along, from one end to the other: in front of the lots (x 400 to 3600, y 100),
    // beyond the kiosks' checkpoints (z 60).
    static readonly Vector3 streetWest = new Vector3(-400, 100, 100);
    static readonly Vector3 streetEast = new Vector3(4400, 100, 100);

    static partial void BuildCustomers()
    {
        Transform npc = Root("NPC").transform;
        Obj("walk", npc);
        Obj("away", npc);

        Transform ends = Obj("destinations", npc).transform;
        Transform west = Obj("west", ends).transform;
        west.position = streetWest;
        Transform east = Obj("east", ends).transform;
        east.position = streetEast;

        GameObject customer = CustomerPrefab();
        Handler("btn_customerInfo", hud, game.customerInfoToggle);
        // One spawner at each end: each customer walks to the other end.
        foreach (Transform end in new[] { west, east })
        {
            spawner s = Add<spawner>("spawner_" + end.name, npc);
            s.transform.position = end.position;
            s.customers = new[] { customer };
            s.destinations = new[] { west, east };
            s.meshes = new[] { new Mesh() };
            s.materials = new[] { new Material((Shader)null) };
            s.weekendKoeff = 0.8f;
            s.intervalMin = 1300;
            s.intervalMax = 1400;
            // The same type objects as game.baseCustomers, with chances that sum to 100.
            int n = game.baseCustomers.Count;
            s.spawnCustomers = game.baseCustomers.Select((t, i) => new spawner.spawnCustomer { baseCustomer = t, chance = i < n - 1 ? 100 / n : 100 - 100 / n * (n - 1) }).ToArray();
        }

        // The customer panel: type, desire, kiosks with their attraction, the order and the stage strip.
        Image pnl = AddUi<Image>("customer_pnl", prefabs);
        ui.customer_pnl = pnl;
        Handler("btn_close", pnl.transform, pnl.ClosePnl);
        Pnl_baserow_customer row = pnl.gameObject.AddComponent<Pnl_baserow_customer>();
        row.coffeeDesire = Widget<Slider>("coffeeDesire", pnl.transform);
        row.coffeeDesire.maxValue = 150;
        row.rows = Ui("rows", pnl.transform);
        pnl_baserow_customerKiosk kioskRow = Template<pnl_baserow_customerKiosk>("base_row", pnl.transform);
        row.base_row = kioskRow.gameObject;
        kioskRow.sldr_attrPos = Widget<Slider>("sldr_attrPos", kioskRow.transform);
        kioskRow.sldr_attrPos.maxValue = 100;
        kioskRow.sldr_attrNeg = Widget<Slider>("sldr_attrNeg", kioskRow.transform);
        kioskRow.sldr_attrNeg.minValue = -100;
        kioskRow.sldr_attrNeg.maxValue = 0;

        // The followed person's panel: its state, the follow camera's picture and its desire (of the customer prefab,
        // as nothing in the code picks a person).
        pnl_person person = AddUi<pnl_person>("pnl_person", hud);
        person.person = customer;
        person.coffeeDesire = Widget<Slider>("coffeeDesire", person.transform);
        person.coffeeDesire.maxValue = 100;
    }

    /// <summary>A customer: AI, mover, mouse and outline, bubble, debug label, models, follow camera and collider.</summary>
    static GameObject CustomerPrefab()
    {
        GameObject go = Prefab("customer");
        go.AddComponent<BoxCollider>();
        Customer c = go.AddComponent<Customer>();
        CustomerMove move = go.AddComponent<CustomerMove>();
        if (game.baseCustomers.Count > 0) c.type = game.baseCustomers[0];

        c.model3d = Obj("model3d", go.transform);
        c.model3d.AddComponent<SkinnedMeshRenderer>();
        cakeslice.Outline outline = c.model3d.AddComponent<cakeslice.Outline>();
        move.animator = c.model3d.AddComponent<Animator>();
        c.modelShadow = Obj("modelShadow", go.transform);
        c.modelShadow.AddComponent<SkinnedMeshRenderer>();

        c.bubble.sprite = Obj("bubble", go.transform);
        c.bubble.sprite.AddComponent<SpriteRenderer>();
        c.bubble.sprites = Enumerable.Range(0, 15).Select(i => Blank(32, 32)).ToArray();
        c.info = Add<TextMesh>("info", go.transform);

        CustomerMouse mouse = go.AddComponent<CustomerMouse>();
        mouse.outline = outline;
        mouse.customer = c;
        Customer3d c3d = go.AddComponent<Customer3d>();
        c3d.outline = outline;
        c3d.customer = c;

        cam_follow follow = go.AddComponent<cam_follow>();
        follow.cam = c.cam_follow = Add<Camera>("cam", go.transform);

        person_2d p2d = Add<person_2d>("person_2d", go.transform);
        p2d.game = game;
        p2d.info = c.info.gameObject;
        return go;
    }
}
