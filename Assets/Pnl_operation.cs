/*
 * Lets the player choose who performs an operation on a game object, then starts it through the
 * company. Activate stores the object and operation and fills one button per eligible doer with
 * name, cost, points and time, or shows a single start button for confirmation-only operations. It
 * also binds the click handlers. While an operation needing a doer is set, Update recolours those
 * buttons every frame against current business points and cash and enables only the affordable
 * ones. Both methods walk the doers with the same filter, so button index i matches the same doer
 * while the doer list is unchanged.
 */
#region

using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

#endregion

public class Pnl_operation : MonoBehaviour
{
    public GameObject holder;
    public GameObject start;
    public Text lbl_text;
    public ObjectBehaviour obj;
    public List<Btn_doer_action> btns;
    public GameObject names;
    public Button btn_operation_start;
    public Button btn_operation_cancel;
    private Company company;
    /// <summary>
    /// Set only in Activate; while it is null, Update does nothing.
    /// </summary>
    private Operation operation;

    // Start is called before the first frame update
    private void Start()
    { }

    // Update is called once per frame
    private void Update()
    {
        if (operation)
        {
            if (!operation.isConfirmation)
            {
                var index = 0;
                foreach (Doer doer in company.Doers)
                {
                    var haveThisMachine = false;
                    // An exact type match: only a Coffeemachine itself, not a subclass, lets kiosk
                    // doers through, and only when the machine has a kiosk.
                    if (obj.GetType() == typeof(Coffeemachine))
                    {
                        var cM = (Coffeemachine)obj;
                        if (doer.atKiosk && cM.kiosk)
                        {
                            haveThisMachine = true;
                        }
                    }

                    // Doers away from a kiosk are always listed; a doer at a kiosk is listed only
                    // for such a machine. This filter must stay identical to the one in Activate,
                    // or buttons and doers fall out of step.
                    if (!doer.atKiosk || haveThisMachine)
                    {
                        var btn = btns[index];
                        if (btn.Button)
                        {
                            // The button is disabled first and re-enabled only when both points
                            // and price fit, so any shortfall leaves it off.
                            btn.Button.interactable = false;
                        }

                        // Example: needing 5 points with 3 available turns the points label red
                        // and keeps the button disabled even if cash suffices. The cost label is
                        // still coloured by cash alone.
                        if (obj.getOperationPoints(doer, operation) <= company.office.businessPoints)
                        {
                            if (btn.lbl_points)
                            {
                                btn.lbl_points.color = Color.green;
                            }

                            if (obj.getOperationPrice(doer, operation) <= company.finance.Cash)
                            {
                                if (btn.lbl_costs)
                                {
                                    btn.lbl_costs.color = Color.green;
                                }

                                if (btn.Button)
                                {
                                    btn.Button.interactable = true;
                                }
                            }
                            else
                            {
                                if (btn.lbl_costs)
                                {
                                    btn.lbl_costs.color = Color.red;
                                }
                            }
                        }
                        else
                        {
                            if (obj.getOperationPrice(doer, operation) <= company.finance.Cash)
                            {
                                if (btn.lbl_costs)
                                {
                                    btn.lbl_costs.color = Color.green;
                                }
                            }
                            else
                            {
                                if (btn.lbl_costs)
                                {
                                    btn.lbl_costs.color = Color.red;
                                }
                            }

                            if (btn.lbl_points)
                            {
                                btn.lbl_points.color = Color.red;
                            }
                        }

                        // Only listed doers advance the index, matching the buttons that Activate
                        // switched on.
                        index++;
                    }
                }
            }
        }
    }

    public void Activate(ObjectBehaviour targetObject, Operation operation)

    {
        company = Game.gameGlobal.company;
        obj = targetObject;
        this.operation = operation;
        lbl_text.text = Lang.GetString(operation.description);

        foreach (var btn in btns)
        {
            // All buttons are hidden first, so buttons left over from an earlier call with more
            // doers don't stay visible.
            btn.gameObject.SetActive(false);
        }

        start.SetActive(false);

        holder.SetActive(true);

        if (operation.isConfirmation)
        {
            start.SetActive(true);
            names.SetActive(false);

            // Listeners are cleared before adding, because Activate can run many times on the same
            // buttons and each click would otherwise start the operation once per stacked handler.
            btn_operation_start.onClick.RemoveAllListeners();
            btn_operation_start.onClick.AddListener(() =>
                                                    {
                                                        holder.SetActive(false);
                                                        start.SetActive(false);
                                                        // A confirmation runs without a chosen doer, so the
                                                        // placeholder Doer.nullDuer is passed.
                                                        Doer doer = Doer.nullDuer;
                                                        company.StartOperation(obj, doer, operation);
                                                    });
        }
        else
        {
            holder.SetActive(true);
            names.SetActive(true);
            var index = 0;

            foreach (Doer doer in company.Doers)
            {
                var haveThisMachine = false;
                if (obj.GetType() == typeof(Coffeemachine))
                {
                    var cM = (Coffeemachine)obj;
                    if (doer.atKiosk && cM.kiosk)
                    {
                        haveThisMachine = true;
                    }
                }

                if (!doer.atKiosk || haveThisMachine)
                {
                    var btn = btns[index];

                    btn.gameObject.SetActive(true);

                    btn.lbl_name.text = doer.name;
                    btn.lbl_costs.text = Helpers.ToMoney(obj.getOperationPrice(doer, operation), 0);
                    if (operation.isAsset)
                    {
                        // Asset operations show the doer's price and the asset cost, each
                        // formatted by Helpers.ToMoney, joined with "+".
                        btn.lbl_costs.text = Helpers.ToMoney(obj.getOperationPrice(doer, operation), 0) + "+" + Helpers.ToMoney(obj.getOperationAssets(operation), 0);
                    }

                    btn.lbl_points.text = obj.getOperationPoints(doer, operation) + "pts";
                    btn.lbl_time.text = Helpers.ToHourMin(obj.getOperationTime(doer, operation), true);

                    btn.Button.onClick.RemoveAllListeners();
                    // In C#, the foreach variable is fresh on each iteration, so each button's
                    // handler starts the operation with its own doer.
                    btn.Button.onClick.AddListener(() =>
                                                   {
                                                       holder.SetActive(false);
                                                       company.StartOperation(obj, doer, operation);
                                                   });

                    index++;
                }
            }
        }

        btn_operation_cancel.onClick.RemoveAllListeners();
        // Cancel only hides the holder; obj and operation stay set until the next Activate.
        btn_operation_cancel.onClick.AddListener(() =>
                                                 {
                                                     holder.SetActive(false);
                                                 });
    }
}
