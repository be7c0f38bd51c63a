using UnityEngine;

/// <summary>
/// Hidden when the run ends, shown again when the run continues.
/// </summary>
public class PlayerScript : MonoBehaviour, GameStateChangeInterface
{
    public static PlayerScript Instance;

    void Awake()
    {
        Instance = this;
        GameManager.GameStateChangeInterfaces.Add(this);
    }

    public void OnGameOver()
    {
        gameObject.SetActive(false);
    }

    public void Continue()
    {
        gameObject.SetActive(true);
    }
}
