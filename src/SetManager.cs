/// <summary>
/// The settings singleton. Set holds and saves every value; SoundMute and CameraType are the names
/// the views use for Set's Mute and CameraPoint.
/// </summary>
public class SetManager : Set
{
    public static SetManager Instance;

    public SetManager()
    {
        Instance = this;
    }

    public bool SoundMute
    {
        get { return Mute; }
        set { Mute = value; }
    }

    public int CameraType
    {
        get { return CameraPoint; }
        set { CameraPoint = value; }
    }
}
