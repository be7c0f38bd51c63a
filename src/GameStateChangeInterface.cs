/// <summary>
/// Told by GameManager when a run ends. Implementers add themselves to GameManager.GameStateChangeInterfaces.
/// </summary>
public interface GameStateChangeInterface
{
    void OnGameOver();
}
