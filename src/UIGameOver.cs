/*
 * Fills the game-over labels when GameManager.OnGameOver fires while this component is enabled,
 * then plays the Show trigger and shows the cursor; the two public methods pass button presses to
 * GameManager.
 */
using JALNEDOR.Utils;
using JALNEDOR.Utils.Events;
using UnityEngine;

public class UIGameOver : MonoBehaviour
{
    public TMPro.TextMeshProUGUI totalMoney;
    public TMPro.TextMeshProUGUI costMoney;
    public TMPro.TextMeshProUGUI gainMoney;
    public Animator animator;
    void OnEnable()
    {
        GameManager.OnGameOver += OnGameOver;
    }

    void OnDisable()
    {
        GameManager.OnGameOver -= OnGameOver;
    }

    void OnGameOver()
    {
        // Get game results
        int finalScore = GameManager.Instance.CurrentScore.Money;
        // The bonus is 10% truncated toward zero; for example, 257 gives 25 and a total of 282.
        int gainScore = (int)(finalScore * 0.1f);
        int totalScore = finalScore + gainScore;

        // Update each text for UI
        totalMoney.text = string.Format("{0} {1}", finalScore, "D");
        costMoney.text = string.Format("+ {0} {1}", gainScore, "D");
        gainMoney.text = string.Format("{0} {1}", totalScore, "D");

        // Trigger the intro
        animator.SetTrigger("Show");

        // Unlock the cursor so the player can navigate in the UI
        CursorManager.IsCursorVisible = true;
    }

    public void PlayAnotherDay()
    {
        GameManager.Instance.PlayAnotherDay();
    }

    public void ToMainMenu()
    {
        GameManager.Instance.ToMainMenu();
    }
}
