/*
 * Shows one Worker as a UI row: Start wires its buttons once, then every frame the row copies
 * worker state into labels, sliders and toggles and writes slider and toggle choices back into the
 * worker. Start caches the global Company and UI manager, hooks level-up, info, assign, fire and
 * hiring buttons to company.workers calls, and then calls Update itself so the row is filled
 * before the first frame. Update clamps the manager allocation sliders to ManagerLvl and stores
 * them in worker.manager, then updateData refreshes everything else. Most widgets are optional and
 * null-checked, so a row that lacks a widget skips that step.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class pnl_baserow_worker : MonoBehaviour {
    /// <summary>
    /// Must be set before Start runs for the listeners to be wired; while it is null, Update does
    /// nothing.
    /// </summary>
    public Worker worker = null;
    public Image icon;
    public Text lbl_name, lbl_location, lbl_task, lbl_salary;
    public Text lbl_Level, lbl_Exp, lbl_baristaLvl, lbl_empathyLvl, lbl_engineerLvl, lbl_managerLvl;
    public Text lbl_performance, lbl_minWorkSpeed;
    public Text lbl_status;
    public Text lbl_confirmationText;
    public Text lbl_hoursWorkedToday, lbl_earnedToday, lbl_hoursWorkedWeek, lbl_earnedWeek;
    public Text lbl_logChance;
    public Text lbl_expKoeff;
    public Text lbl_kiosk_name;
    public Text lbl_managerOperationsSpeed, lbl_managerManageSpeed, lbl_managerResearchSpeed, lbl_managerTotalSpeed;
    public Image bg_status;
    public Slider sldr_energy;
    public Slider sldr_mood;
    public Slider sldr_managerOperations, sldr_managerManage, sldr_managerResearch;
    public Slider sldr_managerMaxOperations, sldr_managerMaxManage, sldr_managerMaxResearch;
    public Slider slrd_moodPos;
    public Slider slrd_moodNeg;
    public Button btn_info;
    public Button btn_assign;
    public Button btn_unAssign;
    public Button btn_kiosk;
    public ToggleGroup tgl_workstyle;
    public ToggleGroup tgl_tasks;
    /// <summary>
    /// Its assign mode decides which company.workers assignment call btn_assign makes, and its
    /// kiosk or department is the target.
    /// </summary>
    public pnl_usable_workers pnl_usable_workers;
    public Button btn_fire;
    public GameObject line;
    public pnl_shop_employee pnl_shop_employee;
    public GameObject selected;
    public GameObject action;
    public Slider sldr_progress;
    public Text lbl_action_name;
    public Button btn_interview;
    public Button btn_hire;
    public Button btn_cancel;
    public Button btn_pause;

    public Button btn_bargain;
    //Managers
    Company company;
    UIManagerScript UIManager;
    public Task task;

    public GameObject confirmation;

    public Button btn_confirm, btn_unconfirm;
    public GameObject lvlUpBtns;
    public Button btn_baristaLvlUp, btn_managerLvlUp, btn_empathyLvlUp, btn_engeneerLvlUp;

    public Pnl_worker_barista pnl_worker_barista;

    /// <summary>
    /// A pool filled by position from company.workers.Operations in updateData, so it needs at
    /// least as many entries as there are operations.
    /// </summary>
    public List<Btn_operation> operationsBtns;
    public Pnl_operation operationsPnl;
    public GameObject isIll;

    void Start() {
        if (selected)
            selected.gameObject.SetActive(false);
        if (action)
            action.gameObject.SetActive(false);
        if (operationsPnl)
            operationsPnl.gameObject.SetActive(true);
        if (isIll)
            isIll.SetActive(false);

        // The button lambdas below read these cached fields when they are clicked, not when they
        // are added.
        company = Company.companyGlobal;
        UIManager = UIManagerScript.UIManagerGlobal;
        // Seeds the last-known toggle names that updateData compares against. If the worker's
        // values differ from these, the first refresh switches the matching toggles on.
        oldWorstyleState = "normal";
        oldBaristaTask = "relax";

        if (worker) {
            if (line)
                line.GetComponent<RectTransform>().sizeDelta = new Vector2(worker.fullname.Length * 6, 1);

            if (pnl_worker_barista)
                pnl_worker_barista.worker = worker;

            // These fire only while lvlUpBtns is visible, and updateData shows it only when
            // worker.lvlUps is above zero.
            if (btn_baristaLvlUp)
                btn_baristaLvlUp.onClick.AddListener(() => { worker.lvlUpBarista(); });
            if (btn_managerLvlUp)
                btn_managerLvlUp.onClick.AddListener(() => { worker.lvlUpManager(); });
            if (btn_empathyLvlUp)
                btn_empathyLvlUp.onClick.AddListener(() => { worker.lvlUpEmpathy(); });
            if (btn_engeneerLvlUp)
                btn_engeneerLvlUp.onClick.AddListener(() => { worker.lvlUpEngeneer(); });

            if (btn_info) {
                btn_info.onClick.AddListener(() => {
                    UIManager.OpenBasePnl(worker);
                });
            }

            if (btn_assign) {
                btn_assign.onClick.AddListener(() => {

                    // The three checks are separate ifs on the panel's mode: a kiosk assignment, a
                    // barista assignment, or a manager assignment to a department. The panel is
                    // closed afterwards whatever the mode.
                    if (pnl_usable_workers.assign == global::pnl_usable_workers.displayTypes.usable)
                        company.workers.assign(pnl_usable_workers.kiosk, worker);
                    if (pnl_usable_workers.assign == global::pnl_usable_workers.displayTypes.baristas)
                        company.workers.assignBarista(pnl_usable_workers.kiosk, worker);
                    if (pnl_usable_workers.assign == global::pnl_usable_workers.displayTypes.managers)
                        company.workers.assignManager(pnl_usable_workers.department, worker);

                    pnl_usable_workers.UIManagerScript.ClosePanel(pnl_usable_workers.GetComponent<Image>());
                });

            }

            if (btn_fire) {
                btn_fire.onClick.AddListener(() => {
                    // The confirm and cancel handlers are cleared before new ones are added. After
                    // repeated Fire clicks, a confirm click then runs just one fire call for this
                    // worker.
                    confirmation.SetActive(true);
                    if (lbl_confirmationText)
                        lbl_confirmationText.text = "Fire worker";
                    btn_unconfirm.onClick.RemoveAllListeners();
                    btn_unconfirm.onClick.AddListener(() => {
                        confirmation.SetActive(false);
                    });
                    btn_confirm.onClick.RemoveAllListeners();
                    btn_confirm.onClick.AddListener(() => {
                        confirmation.SetActive(false);
                        company.workers.fire(worker);
                    });
                });

            }
            // Interview, hire and bargain are wired only when the row belongs to a shop employee
            // panel.
            if (pnl_shop_employee) {
                if (btn_interview) {
                    btn_interview.onClick.AddListener(() => {
                        selected.gameObject.SetActive(false);
                        company.workers.StartInterview(worker);
                    });

                }
                if (btn_hire) {
                    btn_hire.GetComponent<Button>().onClick.AddListener(() => {
                        company.workers.Hire(worker);
                    });

                }

                if (btn_bargain) {
                    btn_bargain.GetComponent<Button>().onClick.AddListener(() => {
                        selected.gameObject.SetActive(false);
                        company.workers.StartBargain(worker);
                    });
                }

            }

            // Fills the row right away instead of waiting for the first frame.
            Update();
        }
    }

    void Update() {
        if (worker) {
            // Each slider is clamped to ManagerLvl on its own and then truncated into
            // worker.manager. For example, with ManagerLvl 3 and the slider dragged to 5, the
            // slider is reset to 3 and operations becomes 3. All three sliders can sit at the cap
            // at the same time.
            if (sldr_managerOperations) {
                if (sldr_managerOperations.value > worker.ManagerLvl)
                    sldr_managerOperations.value = worker.ManagerLvl;
                worker.manager.operations = (int)sldr_managerOperations.value;
            }
            if (sldr_managerManage) {
                if (sldr_managerManage.value > worker.ManagerLvl)
                    sldr_managerManage.value = worker.ManagerLvl;
                worker.manager.manage = (int)sldr_managerManage.value;
            }
            if (sldr_managerResearch) {
                if (sldr_managerResearch.value > worker.ManagerLvl)
                    sldr_managerResearch.value = worker.ManagerLvl;
                worker.manager.research = (int)sldr_managerResearch.value;
            }

            // The Max sliders only display the cap that the allocation sliders above are clamped
            // to.
            if (sldr_managerMaxOperations)
                sldr_managerMaxOperations.value = worker.ManagerLvl;
            if (sldr_managerMaxManage)
                sldr_managerMaxManage.value = worker.ManagerLvl;
            if (sldr_managerMaxResearch)
                sldr_managerMaxResearch.value = worker.ManagerLvl;

            // The speeds are read after the allocations above have been written, so they reflect
            // this frame's slider values.
            if (lbl_managerOperationsSpeed)
                lbl_managerOperationsSpeed.text = worker.manager.operationsSpeed.ToString() + "%";
            if (lbl_managerManageSpeed)
                lbl_managerManageSpeed.text = worker.manager.manageSpeed.ToString() + "%";
            if (lbl_managerResearchSpeed)
                lbl_managerResearchSpeed.text = worker.manager.researchSpeed.ToString() + "%";
            if (lbl_managerTotalSpeed)
                lbl_managerTotalSpeed.text = worker.manager.totalSpeed.ToString() + "%";

            if (lbl_logChance)
                lbl_logChance.text = worker.getLogChance.ToString() + "%";

            updateData();
        }
    }

    /// <summary>
    /// Runs every frame from Update, so listeners set here are replaced each frame rather than
    /// added once.
    /// </summary>
    void updateData() {
        if (lbl_name)
            lbl_name.text = worker.fullname;

        if (icon)
            icon.sprite = worker.icon;

        if (isIll)
            isIll.SetActive(worker.state == Worker.States.ill);

        // Pairs each company operation with the button at the same index, translates its name
        // through Lang and replaces its listener. Clearing first stops the per-frame rebuild from
        // stacking handlers. Each foreach iteration has its own operation variable, so each button
        // opens its own operation.
        if (operationsBtns.Count > 0) {
            int i = 0;
            foreach (WorkerOperation operation in company.workers.Operations) {
                var opBtn = operationsBtns[i];
                opBtn.gameObject.SetActive(true);
                opBtn.lbl_name.text = Lang.GetString(operation.name);
                opBtn.operation = operation;
                opBtn.tooltip.baseText = operation.description;

                opBtn.Button.onClick.RemoveAllListeners();

                opBtn.Button.onClick.AddListener(() => { operationsPnl.Activate(worker, operation); });
                i++;
            }

        }
        if (action) {
            // The action panel is shown only while the worker has a task with work left. The
            // progress slider shows work done: workTotal 10 and workLeft 4 give a max of 10 and a
            // value of 6. Pause flips task.active, and cancel hands the task to office.cancelTask.
            if (worker.task != null) {
                if (worker.task.workLeft > 0) {
                    action.gameObject.SetActive(true);
                    btn_cancel.GetComponent<Button>().onClick.RemoveAllListeners();
                    btn_cancel.GetComponent<Button>().onClick.AddListener(() => {
                        company.office.cancelTask(worker.task);
                        action.gameObject.SetActive(false);
                    });
                    btn_pause.GetComponent<Button>().onClick.RemoveAllListeners();
                    btn_pause.GetComponent<Button>().onClick.AddListener(() => {
                        worker.task.active = !worker.task.active;
                    });
                    sldr_progress.maxValue = worker.task.workTotal;
                    sldr_progress.value = worker.task.workTotal - worker.task.workLeft;
                    lbl_action_name.text = worker.task.name;
                } else {
                    action.gameObject.SetActive(false);
                }
            } else {
                action.gameObject.SetActive(false);
            }

        }

        // This second pass overrides the visibility set above. Shop-only operations show only
        // while the worker is at a kiosk, and all other operations only while the worker is not.
        foreach (var opBtn in operationsBtns) {
            // Buttons that were never given an operation are left untouched.
            if (opBtn.operation) {
                if (opBtn.operation.shopOnly && worker.location == ObjectBehaviour.Locations.kiosk
                    || !opBtn.operation.shopOnly && worker.location != ObjectBehaviour.Locations.kiosk) {
                    opBtn.gameObject.SetActive(true);

                    var workerOperation = (WorkerOperation)opBtn.operation;
                    bool hasEnabled = true;
                    string disabledReason = string.Empty;

                    // Each failed requirement and each department rule adds a "-" line to the
                    // reason, and the button is disabled if any line was added. For example, a
                    // department at tier 1 with an operation needing tier 2 adds "- <department>
                    // Tier 2 required".
                    if (workerOperation.enabledRequirements != null)
                        foreach (var requirement in workerOperation.enabledRequirements) {
                            if (!requirement.check(worker)) {
                                hasEnabled = false;
                                disabledReason += "-" + requirement.description + "\r\n";
                            }
                        }

                    if (workerOperation.department) {
                        if (!workerOperation.department.manager) {
                            hasEnabled = false;
                            disabledReason += "- " + workerOperation.department.name + " manager required \r\n";
                        }
                        if (workerOperation.department.tier < workerOperation.departmentTier) {
                            hasEnabled = false;
                            disabledReason += "- " + workerOperation.department.name + " Tier " + workerOperation.departmentTier + " required \r\n";
                        }

                    }

                    if (hasEnabled)
                        Helpers.Enable(opBtn.Button);
                    else
                        Helpers.Disable(opBtn.Button, disabledReason);

                } else {
                    opBtn.gameObject.SetActive(false);
                }

            }
        }

        if (lbl_kiosk_name) {
            if (worker.Kiosk)
                lbl_kiosk_name.text = worker.Kiosk.name;
            else
                lbl_kiosk_name.text = "-";
        }
        // Rebinds the kiosk button each frame so it opens the worker's current kiosk panel.
        if (worker.Kiosk)
            if (btn_kiosk) {
                btn_kiosk.onClick.RemoveAllListeners();
                if (worker.Kiosk)
                    btn_kiosk.onClick.AddListener(() => { UIManager.OpenBasePnl(worker.Kiosk); });
            }
        // Pending level-ups are appended, so level 4 with 2 unspent level-ups reads "4(+2)".
        if (lbl_Level) {
            lbl_Level.text = worker.level.ToString();
            if (worker.lvlUps > 0)
                lbl_Level.text += "(+" + worker.lvlUps + ")";
        }
        // The denominator is Game.gameGlobal.levelCap indexed by the worker's current level.
        if (lbl_Exp)
            lbl_Exp.text = worker.exp.ToString() + "/" + Game.gameGlobal.levelCap[worker.level].ToString();

        if (lbl_performance)
            lbl_performance.text = worker.Performance.ToString("F0") + "%";

        if (lbl_minWorkSpeed)
            lbl_minWorkSpeed.text = worker.minPerformance.ToString();


        // Firing is only possible while the worker's location is usable.
        if (btn_fire) {
            if (worker.location == ObjectBehaviour.Locations.usable)
                btn_fire.interactable = true;
            else
                btn_fire.interactable = false;
        }

        if (btn_unAssign) {
            btn_unAssign.GetComponent<Button>().onClick.RemoveAllListeners();
            btn_unAssign.GetComponent<Button>().onClick.AddListener(() => {
                company.workers.unAssign(worker);


            });

            // Unassigning is blocked while the worker's kiosk is open. Without a kiosk, the
            // button's interactable state is left as it was.
            if (worker.Kiosk) {
                if (worker.Kiosk.open) {
                    Helpers.Disable(btn_unAssign, "remove_barista_disabled_kiosk_open");
                } else {
                    Helpers.Enable(btn_unAssign);
                }
            }
        }

        if (worker.Kiosk) {
            if (lbl_location)
                lbl_location.text = worker.Kiosk.name;
            if (lbl_task) {
                lbl_task.text = worker.operation;
                // For the brew operation, the kiosk's current recipe name is appended.
                if (worker.operation == "brew") {
                    lbl_task.text += " " + worker.Kiosk.brewRecipe.name;
                }
            }
        }

        // The thresholds are checked in order and later ones overwrite earlier ones: energy 70 is
        // green, 45 is yellow and 10 is red. Above 100, no color is set and the previous one
        // stays.
        if (sldr_energy) {
            sldr_energy.value = worker.energy;
            if (worker.energy <= 100)
                sldr_energy.fillRect.GetComponent<Image>().color = Color.green;
            if (worker.energy < 60)
                sldr_energy.fillRect.GetComponent<Image>().color = Color.yellow;
            if (worker.energy < 20)
                sldr_energy.fillRect.GetComponent<Image>().color = Color.red;

        }
        // This is a two-way sync. A toggle whose object name differs from the last-known state is
        // parsed case-insensitively into Workstyles and written to the worker. A worker value that
        // differs from the last-known state then switches on the child toggle at that enum's
        // numeric index. So the child toggles must be named after the enum values and ordered by
        // them, or Enum.Parse throws or the wrong toggle turns on.
        if (tgl_workstyle) {
            if (tgl_workstyle.GetActive() != null) {
                string a = tgl_workstyle.GetActive().name;

                if (a != oldWorstyleState) {

                    worker.workstyle = (Worker.Workstyles)Enum.Parse(typeof(Worker.Workstyles), a, true);
                }
            }

            if (worker.workstyle.ToString() != oldWorstyleState) {
                oldWorstyleState = worker.workstyle.ToString();
                tgl_workstyle.transform.GetChild((int)Enum.Parse(typeof(Worker.Workstyles), oldWorstyleState, true)).GetComponent<Toggle>().isOn = true;
            }
        }

        // Same two-way sync as the workstyle group, for BaristaOperations and the last-known task
        // name.
        if (tgl_tasks) {
            if (tgl_tasks.GetActive() != null) {
                string a = tgl_tasks.GetActive().name;

                if (a != oldBaristaTask) {

                    worker.baristaOperation = (Worker.BaristaOperations)Enum.Parse(typeof(Worker.BaristaOperations), a, true);
                }
            }

            if (worker.baristaOperation.ToString() != oldBaristaTask) {
                oldBaristaTask = worker.baristaOperation.ToString();
                tgl_tasks.transform.GetChild((int)Enum.Parse(typeof(Worker.BaristaOperations), oldBaristaTask, true)).GetComponent<Toggle>().isOn = true;
            }
        }

        if (lbl_status)
            lbl_status.text = worker.location.ToString();
        // The background color comes from the location through its ToColor extension.
        if (bg_status)
            bg_status.color = worker.location.ToColor();
        if (lbl_baristaLvl)
            lbl_baristaLvl.text = worker.BaristaLvl.ToString();
        if (lbl_empathyLvl)
            lbl_empathyLvl.text = worker.EmpathyLvl.ToString();
        if (lbl_engineerLvl)
            lbl_engineerLvl.text = worker.EngineerLvl.ToString();
        if (lbl_managerLvl)
            lbl_managerLvl.text = worker.ManagerLvl.ToString();

        if (lbl_expKoeff)
            lbl_expKoeff.text = "x" + worker.expKoeff.ToString("F1");

        if (sldr_mood)
            sldr_mood.value = worker.mood;
        if (lbl_salary) {
            // AsMoney returns the formatted label, which is assigned back before the per-hour
            // suffix is added.
            lbl_salary = Helpers.AsMoney(lbl_salary, worker.Salary);
            lbl_salary.text += "/h";
        }
        if (selected) {
            // Once a candidate is interviewed, interviewing is disabled, and bargaining stays
            // available until the worker has bargained.
            if (worker.interviewed) {
                btn_interview.GetComponent<Button>().interactable = false;
                if (worker.bargained) {
                    btn_bargain.GetComponent<Button>().interactable = false;
                } else {
                    btn_bargain.GetComponent<Button>().interactable = true;
                }
            }

            if (worker.interviewed && !btn_interview.GetComponent<Button>().interactable) {
                btn_interview.GetComponent<Button>().interactable = false;
            }
        }

        if (lvlUpBtns)
            lvlUpBtns.SetActive(worker.lvlUps > 0);

        if (lbl_hoursWorkedToday)
            lbl_hoursWorkedToday.text = worker.hoursWorkedToday.ToString() + "h";

        if (lbl_earnedToday)
            lbl_earnedToday = Helpers.AsMoney(lbl_earnedToday, worker.earnedToday);

        // Runs after the labels are filled, so hiding a parent does not skip the updates above.
        candidateElementsVisibility();

        // Mood is split over two sliders: mood 30 sets the positive slider to 30 and the negative
        // one to 0, while mood -20 sets the positive slider to 0 and gives the negative slider -20
        // itself.
        if (slrd_moodPos && slrd_moodNeg) {
            var mood = worker.mood;
            if (mood >= 0) {
                slrd_moodPos.value = mood;
                slrd_moodNeg.value = 0;
            } else {
                slrd_moodPos.value = 0;
                slrd_moodNeg.value = mood;
            }


        }
    }

    /// <summary>
    /// While the worker's location is shop, work-only elements are hidden: energy, today's hours
    /// and earnings, the kiosk block two levels up, and workstyle. They are shown again in any
    /// other location.
    /// </summary>
    void candidateElementsVisibility() {
        var selectedCandidate = worker.location == ObjectBehaviour.Locations.shop;

        if (sldr_energy)
            sldr_energy.transform.parent.gameObject.SetActive(!selectedCandidate);
        if (lbl_hoursWorkedToday)
            lbl_hoursWorkedToday.transform.parent.gameObject.SetActive(!selectedCandidate);
        if (lbl_earnedToday)
            lbl_earnedToday.transform.parent.gameObject.SetActive(!selectedCandidate);
        if (lbl_kiosk_name)
            lbl_kiosk_name.transform.parent.transform.parent.gameObject.SetActive(!selectedCandidate);
        if (tgl_workstyle)
            tgl_workstyle.gameObject.SetActive(!selectedCandidate);
    }

    /// <summary>
    /// Last-known toggle names used by updateData. A toggle click and a change made elsewhere on
    /// the worker are each applied once.
    /// </summary>
    [SerializeField]
    string oldWorstyleState;
    string oldBaristaTask;

    public int lastUpdate = 0;
}
