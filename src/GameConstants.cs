using UnityEngine;

public class GameConstants : MonoBehaviour
{
    public static GameConstants Instance;

    public string LeaderboardId_Android;

    void Awake()
    {
        Instance = this;
    }
}
