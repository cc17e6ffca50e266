/// <summary>
/// What the map panel shows of a map: its scene index and its best time.
/// </summary>
public class MapArgs
{
    public int sceneId;
    public int bestMin;
    public int bestSecond;
    public int bestMillisecond;
}
