/*
 * Binds one task to a UI row: cancel and pause buttons act on it, and a slider tracks its progress
 * each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pnl_baserow_task : MonoBehaviour
{
    public Task task;

    public Slider sldr_action;
    public Text lbl_action_name;
    public Button btn_cancel, btn_pause;

    Company company;
    // Start is called before the first frame update
    void Start()
    {
        company = Game.gameGlobal.company;

        lbl_action_name.text = task.name;
        btn_cancel.onClick.AddListener(() => company.office.cancelTask(task));
        btn_pause.onClick.AddListener(() => { task.active = !task.active; });
    }

    // Update is called once per frame
    public void Update()
    {
        if(task){
            sldr_action.maxValue = task.workTotal;
            // Shows work done: a total of 600 with 150 left sets the slider to 450.
            sldr_action.value = (task.workTotal - task.workLeft);
        }
    }
}
