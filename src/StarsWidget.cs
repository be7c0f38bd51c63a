using UnityEngine;
using System.Collections.Generic;

public class StarsWidget : MonoBehaviour
{
    public int LevelId;
    public List<GameObject> Stars = new List<GameObject>();

    /// <summary>
    /// Star i shows once the level's saved score reaches the level's StarScores[i].
    /// </summary>
    public void UpdateStarObtained(int packId, int levelId)
    {
        Level level = Level.GetPackById(packId).Find(each => each.id == levelId);
        int score = UserProgression.GetScoreForLevel(packId, levelId);

        for (int i = 0; i < Stars.Count; i++)
            Stars[i].SetActive(score >= level.StarScores[i]);
    }
}
