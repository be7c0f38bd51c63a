using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Level
{
    public int id;
    public LevelIntroduction Introduction;
    public List<int> StarScores = new List<int>();

    [Serializable]
    class LevelPack
    {
        public List<Level> Levels = new List<Level>();
    }

    /// <summary>
    /// Reads the pack's levels from Resources/Levels/Pack{packId}. Packs and levels count from 1.
    /// </summary>
    public static List<Level> GetPackById(int packId)
    {
        TextAsset pack = Resources.Load<TextAsset>("Levels/Pack" + packId);
        return JsonUtility.FromJson<LevelPack>(pack.text).Levels;
    }
}
