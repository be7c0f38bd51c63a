using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The best score of each pack's level, kept in PlayerPrefs. A level with a saved score opens the next one, and the
/// last level of a pack opens the next pack.
/// </summary>
public static class UserProgression
{
    static string ScoreKey(int packId, int levelId)
    {
        return "Pack " + packId + " Level " + levelId + " Score";
    }

    public static int GetScoreForLevel(int packId, int levelId)
    {
        return PlayerPrefs.GetInt(ScoreKey(packId, levelId), 0);
    }

    /// <summary>
    /// Keeps the better of the saved score and this one.
    /// </summary>
    public static void SetScoreForLevel(int packId, int levelId, int score)
    {
        if (!PlayerPrefs.HasKey(ScoreKey(packId, levelId)) || score > GetScoreForLevel(packId, levelId))
            PlayerPrefs.SetInt(ScoreKey(packId, levelId), score);
    }

    public static bool IsLevelUnlocked(int packId, int levelId)
    {
        return IsPackUnlocked(packId) && (levelId == 1 || PlayerPrefs.HasKey(ScoreKey(packId, levelId - 1)));
    }

    public static bool IsPackUnlocked(int packId)
    {
        if (packId == 1)
            return true;

        List<Level> previousPack = Level.GetPackById(packId - 1);
        return PlayerPrefs.HasKey(ScoreKey(packId - 1, previousPack[previousPack.Count - 1].id));
    }
}
