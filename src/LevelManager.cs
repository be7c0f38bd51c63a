using UnityEngine;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour, GameStateChangeInterface
{
    public static LevelManager Instance;

    public Level CurrentLevel;
    public int CurrentPackId;
    public List<Level> CurrentPack;

    void Awake()
    {
        Instance = this;
        GameManager.GameStateChangeInterfaces.Add(this);
    }

    /// <summary>
    /// Makes the current pack's level current and shows its introduction; dismissing it starts gameplay.
    /// </summary>
    public void LoadLevelById(int id)
    {
        CurrentLevel = CurrentPack.Find(level => level.id == id);
        PanelIntroduction.Instance.OnIntroductionDismiss = GameManager.Instance.StartGameplay;
        PanelIntroduction.Instance.DisplayLevelIntroduction(CurrentLevel.Introduction);
    }

    /// <summary>
    /// Keeps the run's score as the level's best when it beats it. Without a level loaded, nothing is kept.
    /// </summary>
    public void OnGameOver()
    {
        if (CurrentLevel != null)
            UserProgression.SetScoreForLevel(CurrentPackId, CurrentLevel.id, GameManager.Instance.CurrentScore);
    }
}
