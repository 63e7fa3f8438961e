/*
 * Drives one shopper through a coffee-buying visit. Each frame it gathers the kiosks it can see,
 * through outdoor adverts or a kiosk's range, and the kiosks it already knows; it may then start
 * wanting coffee, pick the most attractive kiosk, and step through the state machine held in
 * state. Movement is handed to the CustomerMove component. The customer inserts waypoints whose
 * callbacks switch state when they are reached (checkpoint, line slots, service point), and Update
 * reacts to the new state. Kiosk marketing counters, indexed by game day, are incremented for
 * passes, interest, joining the line, each reason for leaving, and buying. Leaving customers are
 * reparented under NPC/away and walk on until their last waypoint, where CustomerMove destroys
 * them.
 */
using System;
using System.Collections.Generic;
using Pathfinding;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Customer : MonoBehaviour
{
    public Vector3 realPosistion;
    public float realX, realY;

    public TextMesh info;

    //CustomerDef - types, describe base states
    public baseCustomer type;


    //States
    public states state;
    public coffeeClass coffee;

    //Inner logic
    public int willBuy;
    public int tooExp;
    /// <summary>
    /// thinking holds the Time.time after which decision() acts; the checkpoint callback in
    /// becomeInterested sets it to one second after arrival.
    /// </summary>
    public float wait_for_service = 1f, thinking;

    /// <summary>
    /// Update has branches for walk, interested, decision, wait_in_line, moving_to_line,
    /// order_coffee and satisfied; the other states get no per-frame handling in this class.
    /// </summary>
    public enum states
    {
        walk
        , exit
        , interested
        , decision
        , go_away
        , moving_to_line
        , order_coffee
        , wait_in_line
        , moving_in_line
        , satisfied
        , go_away2
        , waiting_for_brew
    }

    //Service logic
    public float wait_start, service_start, service_time;

    //Panel logic
    public Image panel_to_show;
    public UIManagerScript target;


    [Serializable]
    public class coffeeClass
    {
        public int coffeeDesireBonus;
        public baseRecipe[] favoriteRecipes;
        public baseRecipe wantedRecipe;
        public int price;
        public int coffeTaste;
        public int priceDiff;
        public int satisfaction;


        public int satisfactionKoeff;

        /// <summary>
        /// Backing value for coffeeDesire; writing it directly skips the 0 to 100 clamp.
        /// </summary>
        public float CoffeeDesire = 10;

        /// <summary>
        /// Clamped to 0..100: setting 130 stores 100 and setting -5 stores 0.
        /// </summary>
        public float coffeeDesire
        {
            get
            {
                return CoffeeDesire;
            }
            set
            {
                if (value > 100) value = 100;
                if (value < 0) value = 0;
                CoffeeDesire = value;
            }
        }

        /// <summary>
        /// decision() sends the customer away when the recipe price is equal to or above this, so a
        /// 10.00 recipe is refused at the default.
        /// </summary>
        public decimal maxPrice = 10.00M;
    }



    /// <summary>
    /// Speech bubble: sprites is indexed by showBubble's argument, and time is the Time.time at
    /// which Update hides it.
    /// </summary>
    [Serializable]
    public class bubbleClass
    {
        public GameObject sprite;
        public Sprite[] sprites;
        public float time;
    }
    public bubbleClass bubble;
    public baseRecipe[] allRecipes;

    //Target kiosk
    public GameObject kioskObj;
    public Kiosk kiosk;
    public Company company;
    public int direction = 0;
    public int waitTime;
    public int maxWaitTime;
    /// <summary>
    /// -1 means no line slot yet; interestedState fills it once, and decision() replaces it with
    /// the slot returned by kiosk.AcceptInLine.
    /// </summary>
    public int linePos = -1;
    public Vector2 whereToGo;
    public Vector3 lineWaypoint;
    public float lineDist;
    public bool specChech;
    public timer[] timers;
    public Camera cam_follow;
    /// <summary>
    /// Game tick at which the combined visible and known kiosk list last changed content or order;
    /// stays -1 until the first change.
    /// </summary>
    public int lastKiosksUpdateTick = -1;
    public int speed;
    public int nextWaypoint;

    public BrewLogEntry brewLog;

    //Pathfinder
    CustomerMove customerMove;

    //Model
    public GameObject modelShadow;
    public GameObject model3d;

    //Advert logic
    public List<AdvOutdoor> advVisitedToday = new List<AdvOutdoor>();
    /// <summary>
    /// Each kiosk is counted in customersPass only while it is absent from this list; adverts are
    /// counted the same way through advVisitedToday.
    /// </summary>
    public List<Kiosk> kiosksVisitedToday = new List<Kiosk>();

    //Computed list
    public List<Kiosk> kiosksKnown = new List<Kiosk>();
    public List<Kiosk> kiosksVisible = new List<Kiosk>();

    public List<Kiosk> kiosksToCompare = new List<Kiosk>();
    public List<Kiosk> kiosksToCompareOld = new List<Kiosk>();


    public Kiosk kioskChosen;
    public float kioskDistance, kioskDistance2;
    public string debugText = "";



    public bool wantCoffee;
    /// <summary>
    /// Countdown in FixedUpdate steps, started at 200 when the wish for coffee begins; at zero the
    /// search is abandoned.
    /// </summary>
    int searchingKiosk;

    private int price;

    int debugTimer;

    public Vector3 globalPosition;

    public Vector3 desieredPositionInLine;

    /// <summary>
    /// Position in kiosk.line, -1 when absent. indexCurrent is the slot number of the last LinePos
    /// waypoint reached, and Update resumes walking when the two differ.
    /// </summary>
    public int indexInKiosk;

    public int indexCurrent;
    [Serializable]
    public class KioskAtLocation
    {
        public Kiosk kiosk;

        public KioskAtLocation(Kiosk kiosk)
        {
            this.kiosk = kiosk;
        }
    }
    public List<KioskAtLocation> kiosksAtLocation;

    public void SetType(baseCustomer customerType)
    {
        type = customerType;
    }
    /// <summary>
    /// Hides object.GetType only for calls typed as Customer; through an object reference the
    /// runtime Type is still returned.
    /// </summary>
    public baseCustomer GetType()
    {
        return type;
    }

    // Use this for initialization
    void Start()
    {

        company = GameObject.Find("company").GetComponent<Company>();
        // The bubble stays hidden until the first showBubble call.
        bubble.sprite.GetComponent<Renderer>().enabled = false;

        customerMove = GetComponent<CustomerMove>();

        // A kiosk starts out known when a random roll from 1 up to the customer type's amount
        // falls below recognitionAmount minus one, so kiosks better recognised by this type are
        // known more often. The competitor's kiosks get the same test when a competitor exists.
        foreach (Kiosk iterKiosk in company.kiosks.all)
            foreach (KioskMarketing.KioskMarketingCustomerType iterType in iterKiosk.marketing.customerTypes)
            {
                if (type == iterType.baseCustomer && UnityEngine.Random.Range(1, iterType.baseCustomer.amount) < iterType.recognitionAmount - 1)
                {
                    kiosksKnown.Add(iterKiosk);
                }

            }


        if (Game.gameGlobal.competitor)
            foreach (Kiosk iterKiosk in Game.gameGlobal.competitor.kiosks.all)
                foreach (KioskMarketing.KioskMarketingCustomerType iterType in iterKiosk.marketing.customerTypes)
                {
                    if (type == iterType.baseCustomer && UnityEngine.Random.Range(1, iterType.baseCustomer.amount) < iterType.recognitionAmount - 1)
                    {
                        kiosksKnown.Add(iterKiosk);
                    }

                }
    }

    public void LearnAboutKiosk(AdvOutdoor adv)
    {
        Kiosk kioskToLearn = adv.Kiosk;

        if (!kiosksKnown.Exists(x => x == kioskToLearn))
        {
            KioskMarketing.KioskMarketingCustomerType iterType = kioskToLearn.marketing.customerTypes.Find(x => x.baseCustomer == type);
            iterType.recognitionAmount++;
            kiosksKnown.Add(kioskToLearn);
            float learnedTimes = iterType.recognitionAmount;
            if (learnedTimes == 0)
                iterType.recognitionAmount = 1;
            // Running average that adds a score of 50 as the newest sample: opinion 70 with
            // recognitionAmount going from 1 to 2 gives (50 + 70 * 1) / 2 = 60.
            iterType.opinion = (50 + (iterType.opinion * (iterType.recognitionAmount - 1))) / learnedTimes;

            // Counts this learner on the advert for the current game day.
            adv.customersLearn[Game.gameGlobal.gametime.day]++;

        }

    }

    /// <summary>
    /// Same as the advert overload, but only raises recognition; the opinion average and advert
    /// counters are left unchanged.
    /// </summary>
    public void LearnAboutKiosk(Kiosk kioskToLearn)
    {
        if (!kiosksKnown.Exists(x => x == kioskToLearn))
        {
            KioskMarketing.KioskMarketingCustomerType iterType = kioskToLearn.marketing.customerTypes.Find(x => x.baseCustomer == type);
            iterType.recognitionAmount++;
            kiosksKnown.Add(kioskToLearn);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The debug text shown is the one built during the previous frame, since it is cleared
        // right after and rebuilt below.
        showDebugInfo();
        debugText = string.Empty;

        // Both lists are rebuilt from scratch every frame.
        kiosksToCompare = new List<Kiosk>();
        kiosksVisible = new List<Kiosk>();

        foreach (AdvOutdoor iterAdv in Game.gameGlobal.allAdverts)
        {
            float distance = Vector3.Distance(gameObject.transform.position, iterAdv.attractionZone.transform.position);
            debugText += iterAdv.name + ":" + distance.ToString("F0") + "\r\n";
            if (iterAdv.Kiosk && (distance < iterAdv.Visibility))
            {
                if (!kiosksVisible.Contains(iterAdv.Kiosk))
                    kiosksVisible.Add(iterAdv.Kiosk);

                // Per-frame chance of learning from an advert in view, scaled by time scale: 1 in
                // 100 at time scale 1 and 1 in 50 at time scale 2.
                if (iterAdv.Kiosk && UnityEngine.Random.Range(0, (int)(100 / Time.timeScale)) == 0)
                {
                    LearnAboutKiosk(iterAdv);
                }

                // Counts the pass by day and by customer type id.
                if (!kiosksVisitedToday.Contains(iterAdv.Kiosk))
                {
                    kiosksVisitedToday.Add(iterAdv.Kiosk);

                    iterAdv.Kiosk.marketing.customersPass[Game.gameGlobal.gametime.day]++;

                    iterAdv.Kiosk.marketing.customersTypePass[type.id]++;
                }

                if (!advVisitedToday.Contains(iterAdv))
                {
                    advVisitedToday.Add(iterAdv);

                    iterAdv.customersPass[Game.gameGlobal.gametime.day]++;
                }
            }

        }

        foreach (Kiosk iterKiosk in Game.gameGlobal.allKiosks)
        {
            kioskDistance = Vector3.Distance(gameObject.transform.position, iterKiosk.zone.transform.position);

            if (kioskDistance < iterKiosk.BaseKiosk.range)
            {
                if (!kiosksVisitedToday.Contains(iterKiosk))
                {
                    kiosksVisitedToday.Add(iterKiosk);

                    iterKiosk.marketing.customersPass[Game.gameGlobal.gametime.day]++;

                    iterKiosk.marketing.customersTypePass[type.id]++;
                }
            }

            // Unlike the advert loop, this adds without a Contains check; the Union below removes
            // any repeat.
            if (kioskDistance < iterKiosk.BaseKiosk.range)
            {
                kiosksVisible.Add(iterKiosk);

            }

        }

        // Union keeps the visible kiosks first, then the known ones not already listed, each once.
        kiosksToCompare = kiosksVisible.Union(kiosksKnown).ToList();

        // The lists are compared by content, as a new list is built every frame.
        if (!kiosksToCompare.SequenceEqual(kiosksToCompareOld))
        {
            // SequenceEqual is order-sensitive, so a reordering also counts as a change.
            lastKiosksUpdateTick = Game.gameGlobal.tick;
        }
        kiosksToCompareOld = kiosksToCompare;


        // Seeing any kiosk adds 30 for the test below: desire 55 passes the over-80 check near a
        // kiosk (85) but not away from one.
        coffee.coffeeDesireBonus = kiosksVisible.Count > 0 ? 30 : 0;
        // Only a walking customer with no kiosk yet starts wanting coffee, with a 1 in 200 chance
        // per frame at time scale 1.
        if (state == states.walk && coffee.coffeeDesire + coffee.coffeeDesireBonus > 80 && !wantCoffee && UnityEngine.Random.Range(0, (int)(200 / Time.timeScale)) == 1 && !kiosk)
        {
            wantCoffee = true;
            showBubble(14);
            searchingKiosk = 200;
        }

        if (wantCoffee)
        {
            showBubble(14);
            // Takes the kiosk with the highest attraction for this customer type among those at
            // zero or above. When none qualifies it is null, and the search repeats next frame
            // until searchingKiosk runs out.
            kioskChosen = kiosksToCompare.FindAll(z => z.marketing.customerTypes.Find(y => y.baseCustomer == type).Attraction >= 0).OrderByDescending(x => x.marketing.customerTypes.Find(y => y.baseCustomer == type).Attraction).FirstOrDefault();
            if (kioskChosen)
            {
                showBubble(1);
                kiosk = kioskChosen;
                kioskObj = kioskChosen.gameObject;
                becomeInterested();
                kioskChosen.marketing.customersInterest[Game.gameGlobal.gametime.day]++;
                LearnAboutKiosk(kioskChosen);
                wantCoffee = false;
            }
        }

        // After the countdown the customer gives up, reparents under NPC/away and records the
        // reason.
        if (wantCoffee && searchingKiosk <= 0)
        {
            showBubble(8);
            transform.parent = GameObject.Find("NPC/away").transform;
            state = states.go_away;
            wantCoffee = false;
            decisionResult = "Can't find any suitable kiosk";
        }


        // Hides the bubble two seconds after the last showBubble call.
        if (Time.time > bubble.time)
        {
            bubble.sprite.GetComponent<Renderer>().enabled = false;
        }

        if (kiosk)
        {

            // The desired spot is the service point moved along +z by 10 + (index - 1) * 15, plus
            // 20 for anyone behind the front: index 0 gives -5, index 1 gives 30, index 2 gives
            // 45.
            indexInKiosk = kiosk.line.IndexOf(this);
            int extraOffset = 0;
            if (indexInKiosk > 0) extraOffset = 20;

            desieredPositionInLine = shifted(kiosk.servicePoint.transform.position, 3, 10 + (indexInKiosk - 1) * 15 + extraOffset);

            globalPosition = transform.position;

            if (state == states.interested)
            {
                interestedState();
            }

            if (state == states.decision)
            {
                decision();
            }

            // A LinePos callback paused the customer at slot indexCurrent; once the line moves and
            // the index no longer matches, walking resumes toward the next slot.
            if (state == states.wait_in_line && indexInKiosk != indexCurrent)
            {
                state = states.moving_in_line;
                customerMove.Resume();
            }

            if (state == states.moving_to_line)
            {
                showBubble(0);
            }

            if (state == states.wait_in_line)
            {
                // waitTime starts at 1 on the first waiting frame.
                if (waitTime == 0)
                    waitTime = 1;
            }

            // From then on it grows by 10 each frame, so it counts frames, not seconds: with
            // maxWaitTime 1000 a customer gives up after about 100 frames. buyCoffee resets it to
            // 0.
            if (waitTime > 0)
                waitTime += 10;

            if (waitTime > maxWaitTime && state == states.wait_in_line)
            {
                goAwayWait();
            }

            // Set by the ServicePoint waypoint callback.
            if (state == states.order_coffee)
            {
                buyCoffee();
            }

            if (state == states.satisfied)
            {
                satisfied();
            }


        }

    }

    void endMove()
    {
        state = states.exit;
        direction = 1;
    }

    /// <summary>
    /// Runs every frame while interested but records only once, with -1 as the not-yet-set mark.
    /// lineWaypoint takes the kiosk's local x and kioskObj's local y minus 30, with z 0.
    /// </summary>
    void interestedState()
    {
        if (linePos == -1)
        {
            linePos = kiosk.lineLenght;
            lineWaypoint = new Vector3(kiosk.gameObject.transform.localPosition.x, kioskObj.transform.localPosition.y - 30);
        }
    }

    /// <summary>
    /// Visibility follows the global debug flag. The text refresh starts after 11 frames and then
    /// happens every frame, since debugTimer is never reset.
    /// </summary>
    void showDebugInfo()
    {

        info.gameObject.SetActive(Game.gameGlobal.debug.customerInfo);
        if (debugTimer > 10)
        {
            info.text = "";
            info.text += "CofDesire: " + coffee.coffeeDesire.ToString("F0") + "\n";
            string customerName = "N/A";
            if (type != null)
            {
                customerName = type.name.ToString();
            }
            info.text += debugText;
        }
        else
        { debugTimer++; }
    }

    void FixedUpdate()
    {
        // Counts the search down once per physics step, independently of frame rate.
        if (searchingKiosk > 0)
            searchingKiosk--;

    }

    /// <summary>
    /// Moves the vector along z only. Directions 3 and 2 add lenght, 1 and 4 subtract it, and any
    /// other direction returns it unchanged; direction 3 with length 30 adds 30 to z.
    /// </summary>
    Vector3 shifted(Vector3 vector, int direction, int lenght)
    {
        int strategy = 0;
        int delta = 0;

        if (direction == 3) { strategy = 1; delta = 1; }
        if (direction == 2) { strategy = -1; delta = 1; }

        if (direction == 1) { strategy = -1; delta = -1; }
        if (direction == 4) { strategy = 1; delta = -1; }

        return vector + new Vector3(0, 0, lenght * delta);

    }

    /// <summary>
    /// Inserts at index nextWaypoint in the move list; when that index is the current one,
    /// CustomerMove retargets to it at once.
    /// </summary>
    void addWaypoint(int nextWaypoint, Vector3 waypoint, string name=null, CustomerMove.Waypoint.Action baseEvent=null)
    {
        CustomerMove.Waypoint wp = new CustomerMove.Waypoint();
        wp.position = waypoint;
        wp.name = name;
        wp.action = baseEvent;
        customerMove.AddWaypoint(wp, nextWaypoint);
    }

    /// <summary>
    /// Keeps the game's customer list free of destroyed customers, including those CustomerMove
    /// destroys after their last waypoint.
    /// </summary>
    void OnDestroy()
    {
        company.game.customers.Remove(this);
    }

    /// <summary>
    /// Shows sprites[spriteIndex] for two seconds; a later call replaces the sprite and restarts
    /// the timer.
    /// </summary>
    void showBubble(int spriteIndex)
    {
        bubble.time = Time.time + 2;
        bubble.sprite.GetComponent<Renderer>().enabled = true;
        bubble.sprite.GetComponent<SpriteRenderer>().sprite = bubble.sprites[spriteIndex];

    }

    public void UnenableCamera()
    {
        gameObject.transform.GetComponentInChildren<Camera>().enabled = false;
    }

    /// <summary>
    /// Either branch below changes state, so this runs once per visit. On that call service_time is
    /// 0, so the customer faces the barista and stops walking.
    /// </summary>
    void buyCoffee()
    {
        waitTime = 0;
        if (service_time == 0)
        {
            bubble.sprite.GetComponent<Renderer>().enabled = true;
            transform.LookAt(kiosk.baristaPoint.transform);
            customerMove.Pause();
        }
        service_time++;
        baseRecipe desiericRecipe = coffee.wantedRecipe;
        // startBrew decides whether the kiosk takes the order. On refusal the customer leaves the
        // line, counts under customersLeaveX, and the kiosk operation is reset to none.
        if (kiosk.startBrew(desiericRecipe, this))
        {
            coffee.price = kiosk.GetRecipePrice(desiericRecipe);
            state = states.waiting_for_brew;
        }
        else
        {
            kiosk.line.Remove(this);
            showBubble(6);
            kiosk.marketing.customersLeaveX[Game.gameGlobal.gametime.day]++;
            kiosk.operation = Kiosk.Operations.none;
            state = states.go_away2;
            transform.parent = GameObject.Find("NPC/away").transform;
            customerMove.ChangeSpeed(speed);
            customerMove.Resume();
            customerMove.ChangeSpeed(speed);
        }
    }

    /// <summary>
    /// Reads a reaction from the type's pix image as rows of 100 pixels. x (satisfaction) is capped
    /// at 99 and y (price difference) at 199, and the red channel at y * 100 + x is tested; x 150
    /// with y 20 reads index 2099. The result is -1 below badRes, then 0, 1 or 2 as badRes, goodRes
    /// and excellentRes are reached, the last threshold met winning.
    /// </summary>
    public static int Opinion(baseCustomer baseCustomer, int x, int y)
    {
        int result = -1;
        if (x > 99) x = 99;
        if (y > 199) y = 199;
        int opinionRez = baseCustomer.pix[(y * 100) + x].r;
        if (opinionRez >= baseCustomer.badRes) result = 0;
        if (opinionRez >= baseCustomer.goodRes) result = 1;
        if (opinionRez >= baseCustomer.excellentRes) result = 2;

        return result;
    }

    public int Opinion()
    {
        return Opinion(type, coffee.satisfaction, coffee.priceDiff);
    }

    public static int BrandEffect(int quality, int price)
    {
        int priceChange = 1;

        return priceChange;
    }

    /// <summary>
    /// Counts the purchase for the day, leaves the line, heads away, then shows a bubble chosen by
    /// Opinion().
    /// </summary>
    void satisfied()
    {
        kiosk.marketing.customersBuy[Game.gameGlobal.gametime.day]++;
        direction = 3;

        kiosk.line.Remove(this);
        transform.parent = GameObject.Find("NPC/away").transform;
        state = states.go_away2;
        customerMove.ChangeSpeed(speed);
        customerMove.Resume();

        int opinion = Opinion();
        int brandEffect = 0;

        if (opinion == -2)
        {
            showBubble(13);
        }
        if (opinion == -1)
        {
            showBubble(12);
        }
        if (opinion == 0)
        {
            showBubble(11);
        }
        if (opinion == 1)
        {
            showBubble(2);
        }
        if (opinion == 2)
        {
            showBubble(3);
        }
        company.brand += brandEffect;

    }

    void becomeMakingDecision()
    {
        state = states.decision;
    }

    public string decisionResult;
    /// <summary>
    /// Holds the customer paused with the thinking bubble until thinking passes. The checks are not
    /// exclusive: each failing one sets go_away, overwrites decisionResult and the bubble, and
    /// raises its own leave counter, so one customer can count under several reasons. Every outcome
    /// changes state, so the checks run once.
    /// </summary>
    void decision()
    {
        customerMove.Pause();
        showBubble(7);

        if (Time.time > thinking)
        {
            willBuy = 1;

            bool canMakeFavorite = false;

            // Finds the first kiosk recipe that is one of the first three favourites and can be
            // brewed; favoriteRecipes needs at least three entries. wantedRecipe is also set on
            // matches that can't be brewed, so it can hold such a recipe when none is brewable.
            foreach (Kiosk.KioskRecipe i in kiosk.recipes)
            {
                bool found = false;
                for (int j = 0; j <= 2; j++)
                {
                    if (i.baseRecipe == coffee.favoriteRecipes[j])
                    {
                        coffee.wantedRecipe = i.baseRecipe;

                        if (i.canBeBrewed)
                        {
                            canMakeFavorite = true;
                            found = true;
                        }
                    }
                }
                if (found)
                    break;
            }

            if (!canMakeFavorite)
            {
                decisionResult = "Kiosk not brewing recipe";
                state = states.go_away;
                showBubble(6);
                customerMove.Resume();
                willBuy = 0;
                kiosk.marketing.customersLeaveX[Game.gameGlobal.gametime.day]++;
            }

            // Eleven or more in line turns the customer away.
            if (kiosk.lineLenght > 10)
            {
                decisionResult = "Line too long";
                state = states.go_away;
                showBubble(9);
                customerMove.Resume();
                willBuy = 0;
                kiosk.marketing.customersLeaveLine[Game.gameGlobal.gametime.day]++;
            }

            if (kiosk.clearness < type.clearness.refuse)
            {
                decisionResult = "Kiosk are very dirty";
                state = states.go_away;
                showBubble(10);
                customerMove.Resume();
                willBuy = 0;
                kiosk.marketing.customersLeaveDirt[Game.gameGlobal.gametime.day]++;
            }


            if (coffee.maxPrice <= kiosk.GetRecipePrice(coffee.wantedRecipe))
            {
                decisionResult = "Recipe are too expensive";
                state = states.go_away;
                showBubble(1);
                customerMove.Resume();
                willBuy = 0;
                kiosk.marketing.customersLeavePrice[Game.gameGlobal.gametime.day]++;
            }

            if (!kiosk.open)
            {
                decisionResult = "Kiosk closed";
                state = states.go_away;
                customerMove.Resume();
                willBuy = 0;
            }


            if (willBuy == 1)
            {
                kiosk.marketing.customersInLine[Game.gameGlobal.gametime.day]++;
                state = states.moving_to_line;
                kiosk.moving_to_line++;
                // The slot number places the last line spot at 20 + linePos * 15 along +z from the
                // service point.
                linePos = kiosk.AcceptInLine(this);
                lineWaypoint = kiosk.servicePoint.transform.position + new Vector3(0, 0, 20 + linePos * 15);

                Vector3 preLine = transform.position + new Vector3(10, 0, linePos * 15);
                int currentWaypointToUse = customerMove.currentWaypoint;
                // All waypoints below go in at the same index, so each one pushes the earlier ones
                // later and they are walked in reverse order of insertion: PreLine,
                // LineLastPosition, LinePos from linePos-1 down to 0, then ServicePoint. With
                // linePos 2 that is PreLine, z+50, LinePos1 at z+50, LinePos0 at z+35, then the
                // service point.
                addWaypoint(currentWaypointToUse, kiosk.servicePoint.transform.position, "ServicePoint", () =>
                {
                    if (!kiosk.open)
                    {
                        kiosk.line.Remove(this);
                        state = states.go_away;
                        customerMove.Resume();
                        willBuy = 0;
                    }
                    else
                    {
                        state = states.order_coffee;
                    }
                });
                for (int iToSave = 0; iToSave < linePos; iToSave++)
                {
                    // Copied into a per-iteration local so each callback keeps its own slot
                    // number; a lambda capturing iToSave would see its final value.
                    int i = iToSave + 1;
                    Vector3 position = kiosk.servicePoint.transform.position + new Vector3(0, 0, 20 + i * 15);
                    addWaypoint(currentWaypointToUse,position, "LinePos" + iToSave, () =>
                    {
                        indexCurrent = i;
                        customerMove.Pause();
                        state = states.wait_in_line;
                    });
                }
                // On arrival the customer slows to speed 30 and is no longer counted as moving to
                // the line; a closed kiosk sends them away instead.
                addWaypoint(currentWaypointToUse, lineWaypoint, "LineLastPosition", () =>
                {
                    customerMove.ChangeSpeed(30);
                    if (!kiosk.open)
                    {
                        kiosk.moving_to_line--;
                        kiosk.line.Remove(this);
                        state = states.go_away;
                        customerMove.ChangeSpeed(speed);
                        customerMove.Resume();
                        willBuy = 0;
                    }
                    else
                    {
                        state = states.moving_in_line;
                        kiosk.moving_to_line--;
                    }
                });
                // Inserted last, so it is walked first: a point 10 along x and linePos * 15 along
                // z from where the customer stands.
                addWaypoint(currentWaypointToUse, preLine,"PreLine",null);
                customerMove.Resume();

            }
        }
    }

    /// <summary>
    /// Leaves after waiting too long, counted under customersLeaveTime. The reworked last waypoint
    /// has no callback and no successor, so CustomerMove destroys the customer on reaching it.
    /// </summary>
    public void goAwayWait()
    {
        kiosk.line.Remove(this);
        showBubble(5);
        transform.parent = GameObject.Find("NPC/away").transform;
        // Skips past the line waypoints still ahead to the last one, then turns it into a point 40
        // units away with no action.
        customerMove.currentWaypoint = customerMove.waypoints.Count - 1;
        customerMove.MoveWaypoint(customerMove.currentWaypoint, transform.position + new Vector3(40, 0, 0));
        customerMove.ClearAction(customerMove.currentWaypoint);
        customerMove.ChangeSpeed(speed);
        customerMove.Resume();
        transform.parent = GameObject.Find("NPC/away").transform;
        kiosk.marketing.customersLeaveTime[Game.gameGlobal.gametime.day]++;
        state = states.go_away2;

    }

    /// <summary>
    /// Inserts the kiosk checkpoint at index 0; on arrival the customer switches to decision,
    /// stops, and thinks for one second.
    /// </summary>
    void becomeInterested()
    {
        state = states.interested;
        Vector3 positionBeforeWp = transform.position;
        addWaypoint(0, kiosk.checkPoint.transform.position, "CheckPoint", () =>
        {
            becomeMakingDecision();
            customerMove.Pause();
            thinking = Time.time + 1f;
        });

        showBubble(0);

    }

}
