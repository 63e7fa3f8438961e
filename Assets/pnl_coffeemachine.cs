/*
 * Shows one coffee machine. Start writes its name into the header and name labels once, and Update
 * rewrites the productivity and brewed-cups text and sets the wear slider to its condition each
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class pnl_coffeemachine : MonoBehaviour {
    public Coffeemachine coffeemachine;
    public Text info, name, header;
    public Slider wear;

    void Start() {
        if (coffeemachine != null) {
            header.text = "Coffeemachine: " + coffeemachine.name;
            name.text = coffeemachine.name;

        }
    }

    void Update() {
        if (coffeemachine != null) {
            info.text = "Productivity: " + coffeemachine.productivity + " cups/h " +
                "\r\nCoffee brewed: " + coffeemachine.brewed + " cups/h " +
                "\r\n";

            wear.value = coffeemachine.condition;
        }
    }
}
