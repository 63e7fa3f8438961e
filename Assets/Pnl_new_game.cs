/*
 * Wires the new-game panel's controls: a button that fills the company-name field with the
 * localized "company_name" string, and a toggle that copies its state into the game's
 * haveCompetitior flag.
 */
#region

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

#endregion

public class Pnl_new_game : MonoBehaviour
{
    public Button btn_rand;
    public InputField lbl_name;
    public Toggle tgl_competitior;
    private Game game;

    // Start is called before the first frame update
    private void Start()
    {
        game = Game.gameGlobal;

        if (btn_rand)
        {
            btn_rand.onClick.AddListener(() => { lbl_name.text = Lang.GetString("company_name"); });
        }

        if (tgl_competitior)
        {
            // The handler reads tgl_competitior.isOn instead of its argument; both hold the
            // toggle's new value.
            tgl_competitior.onValueChanged.AddListener((bool a) =>
                                                       {
                                                           game.haveCompetitior = tgl_competitior.isOn;
                                                       });
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
