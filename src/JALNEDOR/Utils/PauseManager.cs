using UnityEngine;

namespace JALNEDOR.Utils
{
    /// <summary>
    /// Pausing stops game time and shows the pause menu and the cursor. Escape pauses while playing.
    /// </summary>
    public class PauseManager : MonoBehaviour
    {
        public static PauseManager Instance { get; private set; }

        public GameObject pauseMenu;

        private bool isPaused;

        private void Awake()
        {
            Instance = this;
        }

        private void Update()
        {
            if (!isPaused && Input.GetKeyDown(KeyCode.Escape))
                DoPause(true);
        }

        public void DoPause(bool pause)
        {
            isPaused = pause;
            Time.timeScale = pause ? 0f : 1f;
            pauseMenu.SetActive(pause);
            CursorManager.IsCursorVisible = pause;
        }
    }
}
