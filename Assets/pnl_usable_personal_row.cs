/*
 * Opens the worker detail panel for this row's employee on a double press: a pointer-down within
 * 0.3 seconds of the recorded time opens it; otherwise the time is recorded.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class pnl_usable_personal_row : MonoBehaviour, IPointerDownHandler {

public Worker employee;
	public UnityEngine.UI.Image pnl_worker;

	public UIManagerScript UIManager;

	public float time = 0;

	void Start () {
	}

	void Update () {
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		if ((Time.time - time) < 0.3f) {
			//do click/select logic
			pnl_worker.GetComponent<pnl_worker> ().worker = employee;
			UIManager.OpenPnl(pnl_worker);
		} else  {
			time = Time.time;
		}
	}
}
