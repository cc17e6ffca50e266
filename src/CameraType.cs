/// <summary>
/// Five camera placements, Left through Forward, valued 0 to 4.
/// </summary>
public enum CameraType
{
    Left,Right,Center,Back,Forward
}
