/// <summary>
/// Trigger outcomes: Over with value 0, or Win with value 1.
/// </summary>
public enum TriggerEvent
{
    Over,
    Win
}
