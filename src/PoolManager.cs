using UnityEngine;

/// <summary>
/// The race scene's object pool: the pooled objects are its children. InitAllPool returns every
/// one to the pool, inactive, as each race starts.
/// </summary>
public class PoolManager : MonoBehaviour
{
    public static PoolManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void InitAllPool()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
    }
}
