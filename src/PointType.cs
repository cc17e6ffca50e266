/// <summary>
/// Point kinds valued 0 to 5. Hide is 0, so it is the default.
/// </summary>
public enum PointType
{
    Hide,
    Top,
    Free,
    BombBreak,
    PlayerPos,
    Medical
}
