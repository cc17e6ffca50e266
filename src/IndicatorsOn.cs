/// <summary>
/// Indicator states: Off, Right, Left or All, valued 0 to 3.
/// </summary>
public enum IndicatorsOn
{
    Off,
    Right,
    Left,
    All
}
