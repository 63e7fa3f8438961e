/*
 * Keeps employees as the Worker components of this object's children, rebuilt in Start and by
 * update, which also asks pnl_usable to refresh its data.
 */
using UnityEngine;

public class usable_personal : MonoBehaviour {
	public Worker[] employees;
	public pnl_usable_personal pnl_usable;
	// Use this for initialization
	void Start () {
		updateArray();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void update(){
		updateArray ();
		updatePanels ();
	}
	private void updateArray(){
		for (int i=0; i<employees.Length; i++) {
			employees[i]=null;
		}
		int count=transform.childCount;
		// Replaced by a new array sized to childCount; a child without a Worker leaves null in its
		// slot.
		employees = new Worker[count];
		for (int i=0; i<count; i++) {
			employees [i] = transform.GetChild (i).GetComponent<Worker>();
		}
	}
	private void updatePanels(){
		pnl_usable.updateData ();
	}
}
