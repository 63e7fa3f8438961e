using UnityEngine;

/// <summary>
/// Summary of one save file, shown by a row of the load-game list and stored under the
/// "savegame" key by ES3Type_Savegame.
/// </summary>
public class Savegame : MonoBehaviour
{
    public string filenamename = string.Empty;
    public string id = string.Empty;
    public string title = string.Empty;
    public string date = string.Empty;
    public int week;
    public int day;
    public int lots;
    public int kiosks;
    public int coffeemachines;
    public int employees;
    public int cash;
    public int profit;
    public string scenarioName = string.Empty;
    public string gameVersion = string.Empty;
}
