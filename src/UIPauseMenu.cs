/*
 * Button handlers that unpause through PauseManager or return to the main menu.
 */
using JALNEDOR.Utils;
using UnityEngine;

public class UIPauseMenu : MonoBehaviour
{
    public void ResumeGame()
    {
        PauseManager.Instance.DoPause(false);
    }
    public void ExitGame()
    {
        GameManager.Instance.ToMainMenu();
    }
}
