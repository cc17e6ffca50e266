/*
 * Bootstraps the game once: the first instance becomes the static context, registers a
 * GameInterfaceImp, and creates each manager singleton that is not yet alive, so managers and
 * their state carry over to later scenes.
 */
using UnityEngine;

public class GameContext : MonoBehaviour
{
    public static GameContext gameContext;
    public GameObject[] prefabs;

    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        // A second context destroys itself, keeping the first one's prefabs and managers.
        if (gameContext)
        {
            Destroy(gameObject);
            return;
        }

        // Assigned before any manager is built, because Car's constructor reads
        // gameContext.prefabs.
        gameContext = this;

        GameManager.SetPackage("com.extreme.racer.off.road.cars");
        GameInterface gameInterface = new GameInterfaceImp();
        gameInterface.SetInterface(gameInterface);
        if (CarManager.Instance == null)
        {
            new CarManager(prefabs);
        }
        if (PlayerManager.Instance == null)
        {
            new PlayerManager();
        }
        if (SetManager.Instance == null)
        {
            new SetManager();
        }
        if (MapManager.Instance == null)
        {
            new MapManager();
        }
        if (GameMgr.Instance == null)
        {
            new GameMgr();
        }
        if (ResManager.Instance == null)
        {
            new ResManager();
        }
        // Clears a zero time scale that GamePause(false) may have left from an earlier scene.
        Time.timeScale = 1;
    }

}
