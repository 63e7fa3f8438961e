/*
 * Shows a progress panel for the linked object's task while that task has work left, and hides the
 * panel otherwise. The buttons are wired only when the panel goes from hidden to shown, while the
 * slider is refreshed every frame.
 */
using UnityEngine;
using UnityEngine.UI;
public class pnl_action : MonoBehaviour {
	public Button btn_cancel;
	public Button btn_pause;
	public Slider sldr_action;
	public Text lbl_action_name;
	public Text lbl_pause;
	public ObjectBehaviour obj;
	public GameObject panel;
	private Company company;
	// Use this for initialization
	void Start () {
		company = Company.companyGlobal;
	}
	
	// Update is called once per frame
	void Update () {
		if (obj) {
			if(obj.task!=null){
				if(obj.task.workLeft>0){
					// Listeners are rebuilt only on reopening; calling RemoveAllListeners first
					// keeps handlers from earlier openings from piling up.
					if(!panel.activeSelf){
						panel.SetActive(true);
						lbl_action_name.text=obj.task.name;
						lbl_pause.text=obj.task.active ? "Pause" : "Resume";
						btn_cancel.GetComponent<Button>().onClick.RemoveAllListeners();
						btn_cancel.GetComponent<Button>().onClick.AddListener(() =>  {
							
							// obj.task is read when the button is clicked, so this cancels
							// whatever task obj holds at that moment.
							company.office.cancelTask(obj.task);
							panel.SetActive(false);
						});
						btn_pause.GetComponent<Button>().onClick.RemoveAllListeners();
						btn_pause.GetComponent<Button>().onClick.AddListener(() =>  {
							
							obj.task.active=!obj.task.active;
							if(obj.task.active){
								lbl_pause.text="Pause";
							}
							else{
								lbl_pause.text="Resume";
							}
						});
					}
					
					sldr_action.maxValue=(float)obj.task.workTotal;
					// The value is work done: workTotal 10 with workLeft 4 sets the slider to 6 of
					// 10.
					sldr_action.value=(float)(obj.task.workTotal-obj.task.workLeft);
				}
				else{
					panel.SetActive(false);
				}
			}
			else{
				panel.SetActive(false);
			}
		}
	}
}
