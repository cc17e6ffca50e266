/// <summary>
/// A second set of phases, starting with NONE at 0 and ending with GAMEOVER.
/// </summary>
public enum GameStateWLT
{
    NONE,
    MENU,
    EXIT,
    PAUSE,
    GAMEPLAY,
    GAMEOVER
}
