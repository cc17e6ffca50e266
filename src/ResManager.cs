using UnityEngine;

/// <summary>
/// Releases loaded resources; LoadMaps calls UnLoadAll as each race starts.
/// </summary>
public class ResManager
{
    public static ResManager Instance;

    public ResManager()
    {
        Instance = this;
    }

    public void UnLoadAll()
    {
        Resources.UnloadUnusedAssets();
    }
}
