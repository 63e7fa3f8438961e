/*
 * Defines operations a player can run on a coffee machine: each operation pairs an action factory
 * with a list of requirements, both filled in when the component starts. The action factory takes
 * the target machine and returns a parameterless Action that applies the change later, so the
 * caller can check requirements first and run the result afterwards. The four subclasses
 * investigate, overhaul, remove from a kiosk, and repair, and each writes the game tick into
 * lastUpdateTick on the objects it changes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CoffeemachineOperation : Operation
{
    /// <summary>
    /// Calling an Act binds the machine into a closure; nothing changes until the returned Action
    /// is invoked.
    /// </summary>
    public delegate Action Act(Coffeemachine coffeemachine);

    public Act action;
    /// <summary>
    /// A single gate for an operation: check returns true when the operation may proceed, and
    /// description holds the message for the case where it returns false.
    /// </summary>
    [System.Serializable]
    public class Requirement
    {
        public delegate bool Check(Coffeemachine coffeemachine);
        public string description;
        public Check check;

        public Requirement(Check check, string description)
        {
            this.description = description;
            this.check = check;
        }
    }

    /// <summary>
    /// Subclasses append to this list in Start or Awake, so the list must already exist by then.
    /// </summary>
    public List<Requirement> enabledRequirements;



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class CoffeemachineOperationInvestigate : CoffeemachineOperation
{

    // Use this for initialization
    void Start()
    {
        this.action = delegate (Coffeemachine coffeemachine)
        {
            return delegate ()
            {
                coffeemachine.investigated = true;
                coffeemachine.lastUpdateTick = Game.gameGlobal.tick;
            };
        };

        // Investigation is allowed only once: after the action sets investigated, this check
        // fails.
        this.enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
        {
            if (coffeemachine.investigated)
                return false;
            return true;
        }, "Coffeemachine already investigated"));

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class CoffeemachineOperationOverhaul : CoffeemachineOperation
{

    // Use this for initialization
    void Start()
    {
        this.action = delegate (Coffeemachine coffeemachine)
        {
            return delegate ()
            {
                // The overhaul price is charged to the company as an Operations cash-out before
                // the machine's condition is reset.
                int cost = coffeemachine.getOverhaulPrice();
                int val = coffeemachine.marketValue;
                Game.gameGlobal.company.finance.AddCashOut(cost, CashOutTypes.Operations);
                // 10000 is the value condition is restored to by an overhaul.
                coffeemachine.condition = 10000;
                coffeemachine.shopPrice = val + coffeemachine.getOverhaulPrice();
                coffeemachine.lastUpdateTick = Game.gameGlobal.company.game.tick;
            };
        };

        // Overhaul is blocked only while the machine sits in an open kiosk; an unmounted machine
        // or one in a closed kiosk passes.
        this.enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
        {
            if (coffeemachine.kiosk && coffeemachine.kiosk.open)
                return false;
            return true;
        }, "Can't overhaul coffeemachine while kiosk working. Close kiosk or remove coffeemachine."));

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class CoffeemachineOperationRemove : CoffeemachineOperation
{

    // Use this for initialization
    void Awake()
    {
        this.action = delegate (Coffeemachine coffeemachine)
        {
            return delegate ()
            {
                // The kiosk-side fields are cleared through coffeemachine.kiosk, so they must come
                // before that reference is set to null. A value of -1 marks the ID as having no
                // link.
                coffeemachine.location = ObjectBehaviour.Locations.usable;
                coffeemachine.kiosk.coffeemachine = null;
                coffeemachine.kiosk.coffeemachineID = -1;
                coffeemachine.kiosk.lastUpdateTick = Game.gameGlobal.tick;
                coffeemachine.kiosk.equipment.lastUpdateTick = Game.gameGlobal.tick;
                coffeemachine.kiosk = null;
                coffeemachine.kioskID = -1;
                coffeemachine.lastUpdateTick = Game.gameGlobal.tick;
                coffeemachine.task = null;
                coffeemachine.updateData();
                Game.gameGlobal.company.coffeemachines.update();
            };
        };

        this.enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
        {
            if (coffeemachine.kiosk && coffeemachine.kiosk.open)
                return false;
            return true;
        }, "Can't remove coffeemachine while kiosk working. Close kiosk first."));

        // The action dereferences coffeemachine.kiosk, so this requirement keeps it from running
        // on an unmounted machine.
        this.enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
        {
            if (coffeemachine.kiosk)
            {
                return true;
            }
            return false;
        }, "Can't remove not mounted coffeemachine."));
    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class CoffeemachineOperationRepair : CoffeemachineOperation
{

    // Use this for initialization
    void Start()
    {
        this.action = delegate (Coffeemachine coffeemachine)
        {
            return delegate ()
            {
                coffeemachine.state = Coffeemachine.States.operational;
                coffeemachine.lastUpdateTick = Game.gameGlobal.tick;
            };
        };

        // Repair only moves a broken machine back to operational; any other state fails this
        // check.
        this.enabledRequirements.Add(new Requirement(delegate (Coffeemachine coffeemachine)
        {
            if (coffeemachine.state == Coffeemachine.States.broken)
            {
                return true;
            }
            return false;
        }, "Can't repair operational coffeemachine"));

    }

    // Update is called once per frame
    void Update()
    {

    }
}
