/*
 * Fills the game's base lists by id, using small factory helpers. Each helper adds a named
 * component under a child of the Data root, sets its fields and returns it. Order matters:
 * ingredients come before the recipes that hold them, recipes before the customer types whose
 * favorites read game.baseRecipes[0..2], and types before the equipment and channels that
 * reference them. The closing loop reads the static company and competitor fields set by
 * BuildCompanies. It gives each company its own list of doers and its own recipe entries, while
 * the Doer and baseRecipe objects behind them are shared.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scene: the base data the game reads by id (ingredients, recipes, customer types with their
/// attraction effects, kiosk types, coffee machine models, equipment, promotion channels), the doers,
/// and each company's recipes, departments and office values. Money is in cents.
/// </summary>
public static partial class GameScene
{
    static partial void BuildData()
    {
        Transform data = Root("Data").transform;

        // Ingredients, price per portion. Kiosks keep them in this order: slot 5 is sold as a bonus drink
        // (for 1500), slot 7 as a snack (for 1800).
        Transform ingredients = Obj("ingredients", data).transform;
        // Arguments are name, id, price per portion in cents (all three price tiers get it),
        // forBrew, and minTier. Soft drinks and snacks are not brewed, and chocolate needs tier 2.
        baseIngredient beans = DataIngredient(ingredients, "Coffee beans", 1, 200, true, 0);
        baseIngredient water = DataIngredient(ingredients, "Water", 2, 10, true, 0);
        baseIngredient milk = DataIngredient(ingredients, "Milk", 3, 150, true, 0);
        baseIngredient sugar = DataIngredient(ingredients, "Sugar", 4, 20, true, 0);
        baseIngredient cups = DataIngredient(ingredients, "Cups", 5, 50, true, 0);
        baseIngredient drinks = DataIngredient(ingredients, "Soft drinks", 6, 500, false, 0);
        baseIngredient chocolate = DataIngredient(ingredients, "Chocolate", 7, 250, true, 2);
        baseIngredient snacks = DataIngredient(ingredients, "Snacks", 8, 600, false, 0);
        // The list is zero-based, so the slots the comment above names are index 5 (Soft drinks)
        // and index 7 (Snacks). Reordering this array changes what is sold as the bonus drink and
        // the snack.
        game.baseIngredients.AddRange(new[] { beans, water, milk, sugar, cups, drinks, chocolate, snacks });

        // Recipes: brew time at least 10 (the worker shop spends experience in brewTime/10 steps);
        // some need no barista level, as a new applicant may have none.
        Transform recipes = Obj("recipes", data).transform;
        // After name, id, brew time, price and minimum barista level come ingredient and amount
        // pairs. For example, Mocha has brew time 30, which gives 3 steps, and four pairs: beans
        // 1, milk 1, chocolate 1, cups 1. Espresso and Americano need level 0.
        game.baseRecipes = new[] {
            DataRecipe(recipes, "Espresso", 1, 10, 1200, 0, beans, 1, water, 1, cups, 1),
            DataRecipe(recipes, "Americano", 2, 15, 1400, 0, beans, 1, water, 2, cups, 1),
            DataRecipe(recipes, "Cappuccino", 3, 20, 1800, 1, beans, 1, milk, 1, water, 1, cups, 1),
            DataRecipe(recipes, "Latte", 4, 20, 2000, 1, beans, 1, milk, 2, sugar, 1, cups, 1),
            DataRecipe(recipes, "Mocha", 5, 30, 2400, 2, beans, 1, milk, 1, chocolate, 1, cups, 1),
        };

        // Customer types, ids 1..4 (lot rows list ids 1 to 4; kiosks count passes in 5 slots by id).
        AttractionEffect[] effects = DataEffects(Obj("attractionEffects", data).transform);
        // Added under the game object rather than the Data root. The arguments after the id are
        // amount, amountK, weekendBonus and coffeeConsumption.
        BaseCustomers baseCustomers = Add<BaseCustomers>("baseCustomers", game.transform);
        baseCustomers.customers = new[] {
            DataCustomer(baseCustomers.transform, "Student", 1, 1000, 400, 30, 150, effects),
            DataCustomer(baseCustomers.transform, "Office worker", 2, 1500, 600, 50, 250, effects),
            DataCustomer(baseCustomers.transform, "Tourist", 3, 800, 300, 20, 100, effects),
            DataCustomer(baseCustomers.transform, "Pensioner", 4, 600, 200, 15, 80, effects),
        };
        // A separate list holding the same objects. The customer part splits its spawn chances
        // over this list: with these 4 types, each type gets 100 / 4 = 25, and the last gets 100 -
        // 75 = 25.
        game.baseCustomers = new List<baseCustomer>(baseCustomers.customers);

        Transform kiosks = Obj("kiosks", data).transform;
        // Arguments after the id are size, ergonomy, base beauty, range and minTier. The
        // competitor's kiosk uses baseKiosks[0], so the small kiosk must stay first.
        game.baseKiosks.Add(DataKiosk(kiosks, "Small kiosk", 1, Sizes.S, Ergonomy.low, 5, 300, 0));
        game.baseKiosks.Add(DataKiosk(kiosks, "Medium kiosk", 2, Sizes.M, Ergonomy.normal, 10, 400, 1));

        Transform machines = Obj("coffeemachines", data).transform;
        // Arguments after the id are productivity, taste, cups between overhauls, market value in
        // cents and ergonomy. The competitor's machine takes entry 0 and its market value of
        // 50000.
        game.baseCoffeemachines.Add(DataMachine(machines, "Home espresso", 1, 100, 0, 2000, 50000, Ergonomy.normal, 0));
        game.baseCoffeemachines.Add(DataMachine(machines, "Barista pro", 2, 150, 10, 5000, 150000, Ergonomy.good, 1));

        // Equipment: attraction effects per customer type, upkeep per day, order time in ticks.
        Transform equipment = Obj("equipment", data).transform;
        // Arguments after the id are day cost, mount cost, mount points, mount time in ticks and
        // minTier. The menu board adds 5 attraction for every customer type.
        BaseEquipment board = DataEquipment(equipment, "Menu board", 1, 500, 50000, 5, 600, 0);
        board.visibility = 5;
        foreach (baseCustomer bc in baseCustomers.customers) board.attractivnessEffects.Add(new BaseEquipment.AttractivnessEffect { baseCustomer = bc, effect = 5 });
        BaseEquipment register = DataEquipment(equipment, "Cash register", 2, 1000, 200000, 10, 1200, 1);
        register.orderTime = -5;
        BaseEquipment tables = DataEquipment(equipment, "Umbrella tables", 3, 800, 150000, 10, 1200, 2);
        tables.ergonomy = 1;
        // Indexes 2 and 3 are Tourist and Pensioner, so only those two types are drawn by the
        // tables.
        tables.attractivnessEffects.Add(new BaseEquipment.AttractivnessEffect { baseCustomer = baseCustomers.customers[2], effect = 10 });
        tables.attractivnessEffects.Add(new BaseEquipment.AttractivnessEffect { baseCustomer = baseCustomers.customers[3], effect = 10 });
        game.equipment.AddRange(new[] { board, register, tables });

        // Promotion channels: dayEffect is the percent chance that a contact with that type succeeds.
        Transform channels = Obj("promoteKioskChannels", data).transform;
        // The day effects follow the type order, so Flyers gives a 20% chance for Student, Office
        // worker and Tourist, and 10% for Pensioner.
        game.promoteKioskChannels.Add(DataChannel(channels, "Flyers", 1, "Flyers handed out near the kiosk.", baseCustomers.customers, 20, 20, 20, 10));
        game.promoteKioskChannels.Add(DataChannel(channels, "Radio", 2, "Ads on the local radio.", baseCustomers.customers, 10, 30, 10, 30));
        game.promoteKioskChannels.Add(DataChannel(channels, "Newspaper", 3, "Ads in the city newspaper.", baseCustomers.customers, 5, 20, 30, 30));

        // Doers: koeffs are percents, 100 = normal. The first one to wake also makes Doer.nullDuer.
        Transform doers = Obj("doers", data).transform;
        // The four koeffs are time, price, points and chance. For example, a Barista takes 150% of
        // the normal time at 50% of the price and 50% of the points.
        var doerList = new List<Doer> {
            DataDoer(doers, "Office", 100, 100, 100, 100, false),
            DataDoer(doers, "Barista", 150, 50, 50, 80, true),
            DataDoer(doers, "Contractor", 50, 200, 0, 100, false),
        };

        foreach (Company c in new[] { company, competitor })
        {
            // Each company gets a new list, but the list holds the same three Doer objects.
            c.Doers = new List<Doer>(doerList);
            // One entry per base recipe, in the same order, so recipes[i] belongs to
            // game.baseRecipes[i].
            c.recipes = new Company.recipe[game.baseRecipes.Length];
            for (int i = 0; i < c.recipes.Length; i++) c.recipes[i] = new Company.recipe { baseRecipe = game.baseRecipes[i] };
            DataDepartment(c.office.production, 1);
            DataDepartment(c.office.hr, 2);
            DataDepartment(c.office.marketing, 3);
            c.office.counterMax = 100;
            c.office.maxBusinessPoints = 100;
            c.office.businessPoints = 20;
            // One row per ExpenceTypes value from 0 to 7. Each row is named after its enum value
            // and starts as seven zeros.
            c.office.expences = new office.OfficeExpence[8];
            for (int i = 0; i < 8; i++)
                c.office.expences[i] = new office.OfficeExpence { type = (ExpenceTypes)i, name = ((ExpenceTypes)i).ToString(), value = new List<int>(new int[7]) };
        }
    }

    static baseIngredient DataIngredient(Transform parent, string name, int id, int price, bool forBrew, int minTier)
    {
        baseIngredient i = Add<baseIngredient>(name, parent);
        i.id = id;
        i.price1 = i.price2 = i.price3 = price;
        i.forBrew = forBrew;
        i.minTier = minTier;
        i.icon = Blank();
        return i;
    }

    /// <summary>A recipe; parts are pairs of ingredient and amount.</summary>
    static baseRecipe DataRecipe(Transform parent, string name, int id, int brewTime, int price, int minBaristaLvl, params object[] parts)
    {
        baseRecipe r = Add<baseRecipe>(name, parent);
        r.id = id;
        r.brewTime = brewTime;
        r.standartPrice = price;
        r.minBaristaLvl = minBaristaLvl;
        // Half the number of parts, so six parts give three ingredients. Each amount must be a
        // boxed int for the cast to succeed.
        r.recipeIngredients = new baseRecipe.recipeIngredient[parts.Length / 2];
        for (int i = 0; i < r.recipeIngredients.Length; i++)
            r.recipeIngredients[i] = new baseRecipe.recipeIngredient { baseIngredient = (baseIngredient)parts[2 * i], amount = (int)parts[2 * i + 1] };
        return r;
    }

    /// <summary>The attraction effects every customer type weighs, one object each.</summary>
    static AttractionEffect[] DataEffects(Transform parent)
    {
        // Every customer type gets this same array, so all types share these effect objects and
        // their thresholds.
        AttractionEffectBaseAttractivness kiosk = Add<AttractionEffectBaseAttractivness>("Kiosk attractivness", parent);
        AttractionEffectBeauty beauty = Add<AttractionEffectBeauty>("Beauty", parent);
        beauty.koeff = 25;
        AttractionEffectClearness clearness = Add<AttractionEffectClearness>("Clearness", parent);
        clearness.posCheck = 80; clearness.posValue = 10; clearness.negCheck = 30; clearness.negValue = -10;
        AttractionEffectLineLenght line = Add<AttractionEffectLineLenght>("Line lenght", parent);
        line.posCheck = 3; line.posValue = 5; line.negCheck = 8; line.negValue = -15;
        AttractionEffectNewKiosk newKiosk = Add<AttractionEffectNewKiosk>("New kiosk", parent);
        newKiosk.daysKioskIsNew = 3; newKiosk.posValue = 10;
        AttractionEffectOpinion opinion = Add<AttractionEffectOpinion>("Opinion", parent);
        opinion.posCheck = 60; opinion.posValue = 5; opinion.posCheck2 = 80; opinion.posValue2 = 10;
        opinion.negCheck = 40; opinion.negValue = -5; opinion.negCheck2 = 20; opinion.negValue2 = -15;
        AttractionEffectRecognition recognition = Add<AttractionEffectRecognition>("Recognition", parent);
        recognition.posCheck = 20; recognition.posValue = 5; recognition.posCheck2 = 50; recognition.posValue2 = 10;
        var all = new AttractionEffect[] { kiosk, beauty, clearness, line, newKiosk, opinion, recognition };
        foreach (AttractionEffect e in all) e.name = e.gameObject.name;
        return all;
    }

    /// <summary>A customer type. Its opinion map is a blank 100x200 texture, so every coffee rates neutral.</summary>
    static baseCustomer DataCustomer(Transform parent, string name, int id, int amount, int amountK, int weekendBonus, int coffeeConsumption, AttractionEffect[] effects)
    {
        baseCustomer c = Add<baseCustomer>(name, parent);
        c.name = name;
        c.id = id;
        c.amount = amount;
        c.amountK = amountK;
        c.kioskForgetTicks = 600;
        // Integer division: 12000 / 600 = 20.
        c.forgetInDay = 12000 / c.kioskForgetTicks;
        c.weekendBonus = weekendBonus;
        c.coffeeConsumption = coffeeConsumption;
        c.koeff = 1f; c.koeffP = 100; c.koeffQ = 100;
        c.estimation = new[] { 50, 50, 50, 50, 50, 50, 50 };
        c.recognition = new int[7];
        c.sold = new int[7];
        c.favoriteRecipes = new[] { game.baseRecipes[0], game.baseRecipes[1], game.baseRecipes[2] };
        c.tex = new Texture2D(100, 200);
        // Thresholds on the 0 to 255 scale the opinion map is read in.
        c.badRes = 0; c.goodRes = 128; c.excellentRes = 224;
        c.clearness = new baseCustomer.Factor { refuse = 10, bad = 30, normal = 60, good = 85, badEffect = -10, normalEffect = 0, goodEffect = 10 };
        c.service = new baseCustomer.Factor { refuse = 0, bad = 30, normal = 60, good = 100, badEffect = -10, normalEffect = 0, goodEffect = 10 };
        c.taste = new baseCustomer.Factor { refuse = 0, bad = 30, normal = 50, good = 70, badEffect = -10, normalEffect = 0, goodEffect = 10 };
        // The maximum line of 8 matches the line-length effect's negative check of 8.
        c.lineLeght = new baseCustomer.MinMax { min = 0, max = 8, imoprtance = Imoprtance.mid };
        c.serviceTime = new baseCustomer.MinMax { min = 100, max = 600, imoprtance = Imoprtance.mid };
        c.price = new baseCustomer.MinMax { min = 800, max = 3000, imoprtance = Imoprtance.mid };
        c.effects.AddRange(effects);
        return c;
    }

    static BaseKiosk DataKiosk(Transform parent, string name, int id, Sizes size, Ergonomy ergonomy, int beauty, int range, int minTier)
    {
        BaseKiosk k = Add<BaseKiosk>(name, parent);
        k.id = id;
        k.title = name;
        k.size = size;
        k.ergonomy = ergonomy;
        k.baseBeauty = beauty;
        k.range = range;
        k.minTier = minTier;
        k.description = name + " for one barista.";
        k.icon = Blank(); k.sprite = Blank(); k.outline = Blank();
        return k;
    }

    static Base.coffeemachine DataMachine(Transform parent, string name, int id, int productivity, int taste, int cups, int value, Ergonomy ergonomy, int minTier)
    {
        Base.coffeemachine m = Add<Base.coffeemachine>(name, parent);
        m.id = id;
        m.productivity = productivity;
        m.taste = taste;
        m.baseCupsAmount = cups;
        m.marketValue = value;
        m.ergonomy = ergonomy;
        m.size = 1;
        m.minTier = minTier;
        // For example: "Home espresso: 2000 cups between overhauls."
        m.description = name + ": " + cups + " cups between overhauls.";
        m.icon = Blank();
        return m;
    }

    static BaseEquipment DataEquipment(Transform parent, string name, int id, int dayCosts, int mountCost, int mountPoints, int mountTime, int minTier)
    {
        BaseEquipment e = Add<BaseEquipment>(name, parent);
        e.name = name;
        e.id = id;
        e.dayCosts = dayCosts;
        e.mountCost = mountCost;
        e.mountPoints = mountPoints;
        e.mountTime = mountTime;
        e.minTier = minTier;
        e.icon = Blank();
        return e;
    }

    /// <summary>A promotion channel with one day effect per customer type, in the types' order.</summary>
    static PromoteKioskChannel DataChannel(Transform parent, string name, int id, string description, baseCustomer[] customers, params int[] dayEffects)
    {
        PromoteKioskChannel p = Add<PromoteKioskChannel>(name, parent);
        p.id = id;
        p.description = description;
        // Needs at least one day effect per customer type. With fewer, dayEffects[i] throws an
        // IndexOutOfRangeException.
        for (int i = 0; i < customers.Length; i++)
            p.customerEffects.Add(new PromoteKioskChannel.CustomerEffect { baseCustomer = customers[i], dayEffect = dayEffects[i] });
        return p;
    }

    static Doer DataDoer(Transform parent, string name, int time, int price, int points, int chance, bool atKiosk)
    {
        Doer d = Add<Doer>(name, parent);
        d.name = name;
        d.timeKoeff = time;
        d.priceKoeff = price;
        d.pointsKoeff = points;
        d.chanceKoeff = chance;
        d.atKiosk = atKiosk;
        return d;
    }

    /// <summary>A department with no manager at tier 0: tiers 1..3 are reached at these research points.</summary>
    static void DataDepartment(Department d, int id)
    {
        d.id = id;
        // -1 means no manager, so any operation tied to this department stays disabled until a
        // manager is set.
        d.managerId = -1;
        // Cumulative thresholds: 50 points reach tier 1, 150 reach tier 2 and 400 reach tier 3.
        // For example, 200 points stop at tier 2.
        d.tierPoints = new[] { 50, 150, 400 };
    }
}
