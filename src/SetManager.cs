/// <summary>
/// The settings singleton. Set holds and saves every value.
/// </summary>
public class SetManager : Set
{
    public static SetManager Instance;

    public SetManager()
    {
        Instance = this;
    }
}
