/*
 * Keeps the first instance alive across scene loads and destroys any later copy, so only one
 * survives.
 */
using UnityEngine;

public class LoadLevelUnDestroy : MonoBehaviour {
    public static GameObject Instance;
	
    // Use this for initialization
    private void Awake()
    {
        //初始化
        if(Instance == null)
        {
            Instance = gameObject;
            DontDestroyOnLoad(transform.gameObject);
        }else
        {
            Destroy(transform.gameObject);
        }
    }
}
