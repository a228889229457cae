/// <summary>
/// Callbacks a card's controller receives: setup, tracking found, tracking lost and game over.
/// </summary>
public interface ControlImageTargetIn
{
    void StartInit();
    void OnTrackingFound();
    void OnTrackingLost();
    void OnGameOver();
}
