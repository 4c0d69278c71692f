using JALNEDOR.Utils.Events;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Keeps the day's score and ends the day after dayLength seconds of game time.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }
    public static EventX OnGameOver = new EventX();

    public float dayLength = 180f;
    public string gameSceneName = "Game";
    public string mainMenuSceneName = "MainMenu";

    public Score CurrentScore { get; private set; } = new Score();

    private float dayTime;
    private bool isDayOver;

    private void Awake()
    {
        Instance = this;
    }

    private void Update()
    {
        dayTime += Time.deltaTime;
        if (!isDayOver && dayTime >= dayLength)
        {
            isDayOver = true;
            OnGameOver.Invoke();
        }
    }

    public void PlayAnotherDay()
    {
        SceneManager.LoadScene(gameSceneName);
    }

    public void ToMainMenu()
    {
        // The pause menu may have stopped game time.
        Time.timeScale = 1f;
        SceneManager.LoadScene(mainMenuSceneName);
    }
}
