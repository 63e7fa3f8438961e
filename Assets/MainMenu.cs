using UnityEngine;

/// <summary>
/// The panels of the main menu, shown and hidden by Game.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public GameObject startMenu;
    public GameObject pnl_newGame;
    public GameObject pauseMenu;
    public GameObject pnl_about;
    public GameObject pnl_loadGame;
}
