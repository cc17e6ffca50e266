/// <summary>
/// Game phases. The pause panel sets PAUSE while it is shown.
/// </summary>
public enum GameState
{
    HOME,
    CARSSELECT,
    PAUSE,
    OVER,
    PLAY,
    LEVEL
}
