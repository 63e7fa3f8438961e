/*
 * Displays one coffee machine as a UI row and wires its action buttons. Start finds the machine,
 * taking it from an enclosing kiosk row when there is one, then attaches click handlers for
 * selling through a confirmation dialog, mounting, row selection and buying. Update runs every
 * frame: it removes the row once the machine is sold, refreshes cheap labels, decides which
 * operation buttons are visible and enabled, and toggles buy and sell. The heavier refresh in
 * updateData runs only when the machine's lastUpdateTick has moved past the tick this row last
 * saw. Most UI references are optional and checked before use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class pnl_baserow_coffeemachine : MonoBehaviour
{
	public Coffeemachine coffeemachine;

	public Image icon;

	public Text lbl_name;

	public Text lbl_location;

	public Text lbl_task;

	public Text lbl_price;

	public Text lbl_marketValue;

	public Text lbl_bookValue;

	public Text lbl_status;

	public Text lbl_productivity;

	public Text lbl_condition;

	public Text lbl_conditionShort;

	public Text lbl_used;

	public Text lbl_coffeebrewed;

	public Text lbl_lastService;

	public Text lbl_wearSpeed;

	public Text lbl_breakChance;

	public Text lbl_ergonomic;

	public Text lbl_confirmationText;

	public Text lbl_kiosk_name;

	public Text lbl_fullname;

	public Text lbl_qualityEffect;

	public Text lbl_description;

	public Text lbl_cupCost;

	public GameObject line;

	public GameObject isBroken;

	public GameObject isUsed;

	public Slider sldr_condition;

	public Image bg_status;

	public Button btn_info;

	public Button btn_mount;

	public Button btn_remove;

	public Button btn_service;

	public Button btn_repair;

	public Button btn_overhaul;

	public Button btn_investigate;

	public Button btn_buy;

	public Button btn_sell;

	public Button btn_bargain;

	public Button btn_kiosk;

	public pnl_usable_coffeemachines pnl_usable_coffeemachines;

	public Button btn_fire;

	public pnl_shop_coffeemachine pnl_shop_coffeemachine;

	public GameObject selected;

	public pnl_action action;

	public Slider sldr_progress;

	public Button btn_cancel;

	public Button btn_pause;

	public Text lbl_action_name;

	public GameObject confirmation;

	public Button btn_confirm;

	public Button btn_unconfirm;

	public List<Btn_operation> operationsBtns;

	public Pnl_operation operationsPnl;

	/// <summary>
	/// Starts at -1 so that a machine tick of 0 or more triggers updateData on the first Update.
	/// </summary>
	public int lastUpdateTick = -1;

	public GameObject tierReq;

	public Text lbl_tierReq;

	private Company company;

	private UIManagerScript UIManager;

	private Kiosk kiosk;

	private Game game;

	private void Start()
	{
		game = Game.gameGlobal;
		if (selected)
		{
			selected.gameObject.SetActive(false);
		}
		if (action)
		{
			action.gameObject.SetActive(true);
		}
		if (operationsPnl)
		{
			operationsPnl.gameObject.SetActive(true);
		}
		if (icon && coffeemachine)
		{
			icon.sprite = coffeemachine.BaseCoffemachine.icon;
		}
		// Inside a kiosk row, the kiosk's mounted machine replaces the one assigned in the
		// inspector.
		if (GetComponentInParent<pnl_baserow_kiosk>())
		{
			kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;
		}
		if (kiosk != null)
		{
			coffeemachine = kiosk.coffeemachine;
		}
		company = Company.companyGlobal;
		UIManager = UIManagerScript.UIManagerGlobal;
		if (coffeemachine)
		{
			if (action)
			{
				action.gameObject.SetActive(true);
				action.obj = coffeemachine;
			}
			if (lbl_description)
			{
				lbl_description.text = coffeemachine.BaseCoffemachine.description;
			}
			if (btn_sell)
			{
				// The confirm and unconfirm buttons can be shared, so their listeners are cleared
				// before this row adds its own. Only this machine's sale runs on confirm.
				btn_sell.onClick.AddListener(delegate
				{
					confirmation.SetActive(true);
					if (lbl_confirmationText)
					{
						lbl_confirmationText.text = "Sell coffeemachine for " + Helpers.ToMoney(coffeemachine.GetSellPrice(), 2) + "? (" + Helpers.ToMoney(coffeemachine.GetSellDiscount(), 2) + " discount)";
					}
					btn_unconfirm.onClick.RemoveAllListeners();
					btn_unconfirm.onClick.AddListener(delegate
					{
						confirmation.SetActive(false);
					});
					btn_confirm.onClick.RemoveAllListeners();
					btn_confirm.onClick.AddListener(delegate
					{
						confirmation.SetActive(false);
						company.coffeemachines.sell(coffeemachine);
					});
				});
			}
			if (btn_mount)
			{
				btn_mount.onClick.AddListener(delegate
				{
					// Mounts this machine on the kiosk that the usable-machines panel was opened
					// for, then closes that panel.
					company.coffeemachines.startAssign(coffeemachine, pnl_usable_coffeemachines.kiosk);
					UIManager.ClosePanel(pnl_usable_coffeemachines.GetComponent<Image>());
				});
			}
			if (pnl_usable_coffeemachines && transform.GetComponent<Button>())
			{
				// Clicking the row hides the selection marker on every row in the panel, then
				// shows this row's marker. Clicking the marker hides it again.
				transform.GetComponent<Button>().onClick.AddListener(delegate
				{
					foreach (pnl_baserow_coffeemachine pnl in pnl_usable_coffeemachines.coffeemachinePnls)
					{
						pnl.selected.gameObject.SetActive(false);
					}
					selected.gameObject.SetActive(true);
					selected.GetComponent<Button>().onClick.AddListener(delegate
					{
						selected.gameObject.SetActive(false);
					});
				});
			}
			if (btn_buy)
			{
				btn_buy.GetComponent<Button>().onClick.AddListener(delegate
				{
					Coffeemachine bought = company.coffeemachines.buy(coffeemachine);
					// Sets the bought machine's tick one below the current game tick before its
					// detail panel opens.
					bought.lastUpdateTick = game.tick - 1;
					UIManager.OpenBasePnl(bought);
				});
			}
			// Runs one refresh right away so the labels are filled before the first frame.
			Update();
		}
	}

	private void Update()
	{
		if (coffeemachine)
		{
			// The row's panel is destroyed, but the rest of this Update still runs in the same
			// frame.
			if (coffeemachine.state == Coffeemachine.States.sold)
			{
				UIManager.DestroyPnl(GetComponent<Image>());
			}
			if (lbl_status)
			{
				lbl_status.text = coffeemachine.state.ToString();
			}
			// updateData runs only when the machine reports a newer tick than this row has shown.
			// The stored tick is then advanced so the refresh happens once per change.
			if (coffeemachine.lastUpdateTick > lastUpdateTick)
			{
				updateData();
				lastUpdateTick = coffeemachine.lastUpdateTick;
			}
			if (tierReq)
			{
				// Shown when the company's production tier is below the machine's minimum tier.
				tierReq.SetActive(company.office.production.tier < coffeemachine.BaseCoffemachine.minTier);
			}
			if (lbl_tierReq)
			{
				lbl_tierReq.text = "Production tier " + coffeemachine.BaseCoffemachine.minTier + " required";
			}
			if (lbl_cupCost)
			{
				lbl_cupCost.text = Helpers.ToMoney(coffeemachine.oneCupCost, 2);
			}
			foreach (Btn_operation operationsBtn in operationsBtns)
			{
				if (!operationsBtn.operation)
				{
					continue;
				}
				// Shop-only operations appear only for machines in the shop, and other operations
				// appear only for machines outside it. For example, a shop-only operation is
				// hidden for an owned machine.
				if (!(operationsBtn.operation.shopOnly && coffeemachine.location == ObjectBehaviour.Locations.shop || !operationsBtn.operation.shopOnly && coffeemachine.location != ObjectBehaviour.Locations.shop))
				{
					operationsBtn.gameObject.SetActive(false);
					continue;
				}
				operationsBtn.gameObject.SetActive(true);
				// The cast needs the assigned operation to be a CoffeemachineOperation. updateData
				// assigns operations from company.coffeemachines.Operations.
				CoffeemachineOperation coffeemachineOperation = (CoffeemachineOperation)operationsBtn.operation;
				bool allowed = true;
				string reasons = string.Empty;
				// Every failed check sets allowed to false and adds one line to reasons. For
				// example, a department at tier 1 when tier 2 is needed adds "- <name> Tier 2
				// required".
				if (coffeemachineOperation.enabledRequirements != null)
				{
					foreach (CoffeemachineOperation.Requirement requirement in coffeemachineOperation.enabledRequirements)
					{
						if (!requirement.check(coffeemachine))
						{
							allowed = false;
							reasons = reasons + "-" + requirement.description + "\r\n";
						}
					}
				}
				if (coffeemachineOperation.department)
				{
					if (!coffeemachineOperation.department.manager)
					{
						allowed = false;
						reasons = reasons + "- " + coffeemachineOperation.department.name + " manager required \r\n";
					}
					if (coffeemachineOperation.department.tier < coffeemachineOperation.departmentTier)
					{
						allowed = false;
						reasons = reasons + "- " + coffeemachineOperation.department.name + " Tier " + coffeemachineOperation.departmentTier + " required \r\n";
					}
				}
				if (allowed)
				{
					Helpers.Enable(operationsBtn.Button);
				}
				else
				{
					// The collected reasons are passed with the disabled button, so the user sees
					// every unmet requirement at once.
					Helpers.Disable(operationsBtn.Button, reasons);
				}
			}
			// A machine mounted at a kiosk cannot be sold until it is removed.
			if (coffeemachine.kiosk)
			{
				if (btn_sell)
				{
					Helpers.Disable(btn_sell, "Can't sell coffeemachine mounted at kiosk, remove it first.");
				}
			}
			else if (btn_sell)
			{
				Helpers.Enable(btn_sell);
			}
			if (btn_buy)
			{
				btn_buy.gameObject.SetActive(coffeemachine.location == ObjectBehaviour.Locations.shop);
				// The market value is compared with the cash entry for the current game day. For
				// example, a value of 500 against cash of 400 disables buy and turns the value
				// label red.
				if (coffeemachine.marketValue <= company.finance.cash[game.gametime.day])
				{
					Helpers.Enable(btn_buy);
				}
				else
				{
					Helpers.Disable(btn_buy, null);
				}
			}
			if (lbl_marketValue && coffeemachine.location == ObjectBehaviour.Locations.shop)
			{
				if (coffeemachine.marketValue <= company.finance.cash[game.gametime.day])
				{
					lbl_marketValue.color = Color.green;
				}
				else
				{
					lbl_marketValue.color = Color.red;
				}
			}
			// Sell is shown only for machines outside the shop, and buy only for machines in the
			// shop.
			if (btn_sell)
			{
				btn_sell.gameObject.SetActive(coffeemachine.location != ObjectBehaviour.Locations.shop);
			}
		}
	}

	public void updateData()
	{
		// Operations are matched to buttons by position, so operationsBtns needs at least as many
		// entries as there are operations, or the index goes out of range. Buttons past that count
		// are left as they are. Listeners are cleared before each rebind so repeated refreshes do
		// not stack handlers.
		if (operationsBtns.Count > 0)
		{
			int buttonIndex = 0;
			foreach (CoffeemachineOperation operation in company.coffeemachines.Operations)
			{
				Btn_operation btn_operation = operationsBtns[buttonIndex];
				btn_operation.gameObject.SetActive(true);
				btn_operation.lbl_name.text = operation.name;
				btn_operation.operation = operation;
				btn_operation.tooltip.baseText = operation.description;
				btn_operation.Button.onClick.RemoveAllListeners();
				btn_operation.Button.onClick.AddListener(delegate
				{
					operationsPnl.Activate(coffeemachine, operation);
				});
				buttonIndex++;
			}
		}
		if (lbl_kiosk_name)
		{
			if (coffeemachine.kiosk)
			{
				lbl_kiosk_name.text = coffeemachine.kiosk.name;
			}
			else
			{
				lbl_kiosk_name.text = "-";
			}
		}
		// The kiosk button is rebound only while the machine is mounted.
		if (coffeemachine.kiosk && btn_kiosk)
		{
			btn_kiosk.onClick.RemoveAllListeners();
			if (coffeemachine.kiosk)
			{
				btn_kiosk.onClick.AddListener(delegate
				{
					UIManager.OpenBasePnl(coffeemachine.kiosk);
				});
			}
		}
		if (action)
		{
			action.obj = coffeemachine;
		}
		if (lbl_name)
		{
			lbl_name.text = coffeemachine.BaseCoffemachine.name;
		}
		if (line)
		{
			// The underline width is 6 units per character of the name. A 12-character name gives
			// a width of 72 and a height of 1.
			line.GetComponent<RectTransform>().sizeDelta = new Vector2(coffeemachine.BaseCoffemachine.name.Length * 6, 1f);
		}
		if (lbl_productivity)
		{
			// Productivity is divided by 100 for display. For example, 1200 shows as "12 cups/h".
			lbl_productivity.text = (coffeemachine.productivity / 100).ToString("F0") + " cups/h";
		}
		if (lbl_qualityEffect)
		{
			// A value of zero or more gets a "+" and green, and a negative value keeps its own
			// minus and turns red. For example, 5 shows "+5%" and -3 shows "-3%".
			lbl_qualityEffect.text = ((coffeemachine.qualityEffect < 0) ? string.Empty : "+") + coffeemachine.qualityEffect + "%";
			if (coffeemachine.qualityEffect < 0)
			{
				lbl_qualityEffect.color = Color.red;
			}
			else
			{
				lbl_qualityEffect.color = Color.green;
			}
		}
		if (lbl_condition)
		{
			// Condition is divided by 100. For example, 7525 shows "75.25%" here and "75%" in the
			// short label, while the slider gets the raw 7525.
			lbl_condition.text = (coffeemachine.condition / 100.0).ToString("F2") + "%";
		}
		if (lbl_conditionShort)
		{
			lbl_conditionShort.text = (coffeemachine.condition / 100.0).ToString("F0") + "%";
		}
		if (lbl_marketValue)
		{
			lbl_marketValue = Helpers.AsMoney(lbl_marketValue, coffeemachine.marketValue, 2, string.Empty);
		}
		if (lbl_wearSpeed)
		{
			// Wear speed, break chance, last service and cups brewed show "?" until the machine
			// has been investigated.
			if (coffeemachine.investigated)
			{
				lbl_wearSpeed = Helpers.AsWearSpeed(lbl_wearSpeed, coffeemachine.wearSpeed);
			}
			else
			{
				lbl_wearSpeed.text = "?";
			}
		}
		if (lbl_breakChance)
		{
			if (coffeemachine.investigated)
			{
				lbl_breakChance = Helpers.AsBreakChance(lbl_breakChance, coffeemachine.breakChance);
			}
			else
			{
				lbl_breakChance.text = "?";
			}
		}
		if (lbl_lastService)
		{
			lbl_lastService.text = (coffeemachine.investigated ? (coffeemachine.lastService.ToString("F0") + " cups ago") : "?");
		}
		if (lbl_coffeebrewed)
		{
			lbl_coffeebrewed.text = (coffeemachine.investigated ? (coffeemachine.brewed + " cups") : "?");
		}
		if (lbl_task)
		{
			lbl_task.text = coffeemachine.operation.ToString();
		}
		if (lbl_ergonomic)
		{
			lbl_ergonomic.text = coffeemachine.ergonomic.ToString();
		}
		if (sldr_condition)
		{
			sldr_condition.value = coffeemachine.condition;
		}
		if (isBroken)
		{
			if (coffeemachine.state == Coffeemachine.States.broken)
			{
				isBroken.SetActive(true);
			}
			else
			{
				isBroken.SetActive(false);
			}
		}
		if (isUsed)
		{
			if (coffeemachine.used)
			{
				isUsed.SetActive(true);
			}
			else
			{
				isUsed.SetActive(false);
			}
		}
		if (lbl_location)
		{
			lbl_location.text = coffeemachine.location.ToString();
		}
		if (bg_status)
		{
			bg_status.color = Helpers.ToColor(coffeemachine.location);
		}
		// Bargaining and investigating are available only for used machines. For new machines both
		// buttons are made non-interactive.
		if (coffeemachine.used)
		{
			if (lbl_used)
			{
				lbl_used.text = "used";
			}
			if (btn_bargain)
			{
				btn_bargain.interactable = true;
			}
			if (btn_investigate)
			{
				btn_investigate.interactable = true;
			}
		}
		else
		{
			if (lbl_used)
			{
				lbl_used.text = "new";
			}
			if (btn_bargain)
			{
				btn_bargain.interactable = false;
			}
			if (btn_investigate)
			{
				btn_investigate.interactable = false;
			}
		}
		if (btn_info)
		{
			// Listeners are reset on each refresh so that one click opens only one panel.
			btn_info.onClick.RemoveAllListeners();
			btn_info.onClick.AddListener(delegate
			{
				UIManager.OpenBasePnl(coffeemachine);
			});
		}
		if (lbl_fullname)
		{
			// The label depends only on the location: shop means for sale, anything else means
			// owned.
			if (coffeemachine.location == ObjectBehaviour.Locations.shop)
			{
				lbl_fullname.text = "Coffeemachine (for sale)";
			}
			else
			{
				lbl_fullname.text = "Coffeemachine (owned)";
			}
		}
	}
}
