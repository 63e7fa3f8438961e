/*
 * Maps a text key to the display string shown in the UI. Each key is compared in its own if
 * statement, and a key matching none comes back unchanged, so a missing entry shows the key
 * itself. Only company_name varies between calls, producing a random name.
 */
using UnityEngine;

public class Lang : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public static string GetString(string name) {
        string lang = name;

        // A new random pair is drawn on every call, so store the result if the same name must
        // appear again.
        if(name == "company_name") {
            string[] word1 = new string[] { "Aroma", "Grinders", "Steamy", "Steaming", "Baristas", "The Busy", "HuggaMug",
                                "Impresso","Dream", "Wake Up", "Grind", "Expresso", "Ground Up", "The Family",
                                "Cup of", "The Steam", "Yo Yo", "Spiced", "Dream" };
            string[] word2 = new string[] { "Club", "Barista", "Coffee", "Cafe", "Room", "Bean",
                                "Cream", "Express", "Train", "Ground", "Joe", "Mug", "Mugs", "Cup", "Yourself" };
            // With int arguments, Random.Range excludes the upper bound, so indices run from 0 to
            // Length-1. For example, indices 0 and 2 give "Aroma Coffee".
            lang = word1[Random.Range(0, word1.Length)] + " " + word2[Random.Range(0, word2.Length)];
        }
        if (name == "lot_size") {
            // These strings use Unity rich text tags such as color and b, plus a carriage return
            // and newline pair for the line break. The receiving Text component needs rich text
            // enabled to show the tags as formatting.
            lang = "<color=green>Lot size</color> \r\nCan be XS,S,M,L,XL. Only kiosks smaller or equal to lot size can be placed ot that lot.";
        }
        if (name == "lot_market_value") {
            lang = "<b>Lot market value</b> \r\nPrice of the lot.";
        }
        if (name == "lot_rent_value") {
            lang = "<b>Rent</b> \r\nIf lot rented, company pays rental value each day.";
        }
        if (name == "lot_popularity") {
            lang = "<b>Lot popularity</b> \r\nAverage amount of potential customers passing by the lot. Low = <5% a day, moderate = 5-10%, high = 10-20%";
        }
        if (name == "lot_ownership") {
            lang = "Lot ownership \r\nLot can be owned or rented by company. For rented lot company pays rent every day.";
        }
        // lot_customers and lot_investigate share the same heading line but have different body
        // text.
        if (name == "lot_customers") {
            lang = "Lot customers popularity \r\nEstimated amount of customers pass by in a week.";

        }
        if (name == "lot_investigate") {
            lang = "Lot customers popularity \r\nGet more detailed information about lot customers visits.";
        }

        if (name == "remove_kiosk_from_lot") {
            lang = "Remove kiosk from lot";
        }
        if (name == "service_coffeemachine_description") {
            lang = "Service coffeemachine to reduce wear speed";
        }
        if (name == "repair_coffeemachine_description") {
            lang = "Repair coffeemachine to get it back to work";
        }
        if (name == "overhaul_coffeemachine_description") {
            lang = "Overhaul coffeemachine to increase condition and get its productivity back to normal";
        }
        if (name == "coffeemachine_productivity_description") {
            lang = "How many cups of espresso (100 work amount) can be brewed by 100% loaded coffeemachine";
        }
        if (name == "coffeemachine_condition_description") {
            lang = "Overall condition of coffeemachine. Low condition lead to higher break chance";
        }
        if (name == "coffeemachine_lastService_description") {
            lang = "How many cups ago coffeemachine was serviced. Service coffeemachine to reduce wear speed";
        }
        if (name == "coffeemachine_wearSpeed_description") {
            lang = "";
        }
        if (name == "coffeemachine_breakChance_description") {
            lang = "";
        }
        if (name == "add_equipment_description") {
            lang = "Add equipment to kiosk";
        }
        if (name == "remove_equipment_description") {
            lang = "Remove equipment from kiosk";
        }
        if(name == "remove_coffeemachine_description") {
            lang = "Remove coffeemachine from kiosk";
        }
        if (name == "show_who_knows_kiosk") {
            lang = "Mark clients who knows about the kiosk";
        }
        if (name == "clear_out_kiosk_description") {
            lang = "Clear out kiosk to full clearness";
        }
        if (name == "no_business_points") {
            lang = "Not enough business points";
        }
        // Comparison is exact and case-sensitive, so DAY and PTC must be passed in upper case,
        // unlike the other keys.
        if (name == "DAY") {
            lang = "Day";
        }
        if (name == "PTC") {
            lang = "ptc";
        }
        if (name == "remove_barista") {
            lang = "Remove barista from kiosk.";
        }
        if (name == "remove_barista_disabled_kiosk_open") {
            lang = "Can't remove barista while kiosk is open. Close kiosk first.";
        }
        if (name == "worker_operation_motivate") {
            lang = "Motivate employee";
        }
        if (name == "worker_operation_educate") {
            lang = "Educate employee";
        }
        // coffeemachine_condition holds the long explanation. coffeemachine_condition_description
        // is a separate, shorter key.
        if (name == "coffeemachine_condition") {
            lang = "Brewing process lead to coffee machine mechanisms wear. 100% - fully operational coffee machine from manufacturer, 1% - almost not a functional machine. Lower condition leads to higher break chance, lower productivity and lower coffee taste.";
        }
        if (name == "coffeemachine_productivity") {
            lang = "How many cups can be brewed";
        }
        if (name == "investigate_coffeemachine_description") {
            lang = "Investigate used coffeemachine parameters to be know exactly what you paying for.";
        }
        // Keys mix naming styles, such as advOutdoor_place and remove_kiosk_from_lot, so callers
        // must use the exact spelling shown here.
        if(name== "advOutdoor_place") {
            lang = "Choose kiosk to place advertisement.";
        }
        if (name == "advOutdoor_remove") {
            lang = "Remove advertisement from this surface.";
        }
        if (name == "advOutdoor_zone") {
            lang = "Show advertisment surface attractiveness zone.";
        }


        // The branches are independent if statements with distinct keys, so at most one of them
        // assigns, and none returns early.
        return lang;
    }
}
