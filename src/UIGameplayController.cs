using UnityEngine;

public class UIGameplayController : MonoBehaviour
{
    public static UIGameplayController Instance;

    public GameObject GameOverPanel;
    public GameObject NewHighScoreMarker;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// The new-best marker shows only for a new best.
    /// </summary>
    public void ShowGameOver(bool newHighScore)
    {
        GameOverPanel.SetActive(true);
        NewHighScoreMarker.SetActive(newHighScore);
    }
}
