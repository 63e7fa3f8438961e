/*
 * Lists a kiosk's installed equipment and its coffeemachine, and opens picker panels for mounting
 * more. Start takes the kiosk from the parent kiosk row, wires the mount buttons and hides the row
 * template. Update gates the buttons on the kiosk's state. It rebuilds the rows through updateData
 * only when the kiosk equipment's lastUpdateTick moves past the tick cached here.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class Pnl_kiosk_equipment: MonoBehaviour {
	public GameObject coffeemachineRow;
	public Button btn_mount;
	public pnl_usable_coffeemachines pnlAvailableCoffeemachines;

	public Pnl_usable_equipment pnlAvailableEquipment;
	public Button btn_mount_equipment;

	public Kiosk kiosk;

	public GameObject base_row;
	public GameObject rows;
	public pnl_action coffeemachineAction;
	public pnl_action equipmentAction;

	public Text lbl_placed;

	/// <summary>
	/// Starts below any non-negative tick, so the first Update with a kiosk rebuilds the list.
	/// </summary>
	public int lastUpdateTick = -1;

	// Use this for initialization
	void Start () {
		kiosk = GetComponentInParent<pnl_baserow_kiosk>().kiosk;

		if(equipmentAction) equipmentAction.gameObject.SetActive(true);
		if(coffeemachineAction) coffeemachineAction.gameObject.SetActive(true);

		if(btn_mount) btn_mount.onClick.AddListener(() => {openPnl();});
		if(btn_mount_equipment) btn_mount_equipment.onClick.AddListener(() => {openPnlEquipment();});

		if(kiosk){
			if(equipmentAction){equipmentAction.gameObject.SetActive(true); equipmentAction.obj = kiosk.equipment;}
			if(coffeemachineAction){coffeemachineAction.gameObject.SetActive(true);}

		}
		
		base_row.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		if(kiosk){
			if(kiosk.open){
				// Mounting is blocked while the kiosk is open. When it is closed, equipment also
				// needs a free slot: 3 installed of 4 allows one more.
				if(btn_mount_equipment) { btn_mount_equipment.Disable("Can't install equipment while kiosk working"); }
				if(btn_mount) { btn_mount.Disable("Can't install equipment while kiosk working");}
			}else{
				if(btn_mount_equipment) {
					if(kiosk.equipment.all.Count < kiosk.equipment.maxAmount) { btn_mount_equipment.Enable();
					} else { btn_mount_equipment.Disable("Max amount of equipment installed"); }
				}
				if(btn_mount) { btn_mount.Enable(); }
			}

			if(kiosk.equipment.lastUpdateTick > lastUpdateTick){
				updateData();
				lastUpdateTick = kiosk.equipment.lastUpdateTick;
			}
		}
	}

	public void updateData(){

		//Clear all equipment rows
		int children = rows.transform.childCount;
		// Destroy takes effect at the end of the frame, so the child count and indexes stay stable
		// during this loop.
		for (int i = 0; i < children; ++i)
			Destroy(rows.transform.GetChild(i).gameObject);

		if(lbl_placed) lbl_placed.text = kiosk.equipment.placed.ToString() + "/" + kiosk.equipment.maxAmount.ToString();

		foreach(KioskEquipment.Equipment equipment in kiosk.equipment.all){
			//Generate list of rows
			string name = equipment.baseEquipment.name;
			// Each row is a clone of the hidden template; it is activated, reparented under rows
			// with unit scale, and given its equipment and kiosk.
			GameObject newObj = Instantiate(base_row,transform.position,transform.rotation);			
			newObj.SetActive(true);
			newObj.transform.SetParent(rows.transform);
			newObj.transform.localScale = new Vector3(1,1,1);
			newObj.name = name;

			newObj.GetComponent<Pnl_baserow_equipment>().equipment = equipment.baseEquipment;
			newObj.GetComponent<Pnl_baserow_equipment>().kiosk = kiosk;

		}

		//if kioks have coffeemachine, preview is on, else off
		if(coffeemachineRow){
			
			// The action panel follows the coffeemachine task's object, cast to Coffeemachine.
			if(kiosk.coffeemachineTask) coffeemachineAction.obj = (Coffeemachine)kiosk.coffeemachineTask.obj;

			// The coffeemachine row is shown and bound only while the kiosk has a machine;
			// otherwise it is hidden and unbound.
			if(kiosk.coffeemachine){
				coffeemachineRow.SetActive(true);
				coffeemachineRow.GetComponent<pnl_baserow_coffeemachine>().coffeemachine = kiosk.coffeemachine;
			}else{
				coffeemachineRow.SetActive(false);
				coffeemachineRow.GetComponent<pnl_baserow_coffeemachine>().coffeemachine = null;
			}

		}
	}

	void openPnl(){

		// The picker is placed 235 units to the right of this panel and handed the kiosk before
		// ShowPanel.
		pnlAvailableCoffeemachines.GetComponent<RectTransform>().anchoredPosition = transform.position + new Vector3(235,0,0);
		pnlAvailableCoffeemachines.enabled = true;
		pnlAvailableCoffeemachines.kiosk = kiosk;
		pnlAvailableCoffeemachines.ShowPanel(transform);
	}

	void openPnlEquipment(){
		
		pnlAvailableEquipment.GetComponent<RectTransform>().anchoredPosition = transform.position + new Vector3(235,0,0);
		pnlAvailableEquipment.enabled = true;
		pnlAvailableEquipment.on = true;
		pnlAvailableEquipment.kiosk = kiosk;
		pnlAvailableEquipment.ShowPanel(transform);
	}
}
