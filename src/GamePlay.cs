/*
 * The race scene's starter. Start shows the current map's level (level n counted from 1, wrapping
 * over the scene's levels), places the chosen car at its spawn point and runs GameMgr's start
 * sequence; each frame then drives GameMgr.GameUpdate.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public static GamePlay Instance;

    // Every road surface is a child of this object; GameMgr.CheckPlay compares against it.
    public GameObject RoadGameObject;
    public Level[] levels;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        Map map = MapManager.Instance.currentMap;
        Level level = levels[(map.CurrentLevel - 1) % levels.Length];
        for (int i = 0; i < levels.Length; i++)
        {
            levels[i].gameObject.SetActive(levels[i] == level);
        }
        map.PassTime = level.passTime;
        map.checkNum = level.checkPoints.Length;

        GameObject car = Instantiate(GameContext.gameContext.prefabs[CarManager.Instance.currentCar.id]);
        car.transform.position = level.spawnPoint.position;
        car.transform.rotation = level.spawnPoint.rotation;
        GameMgr.Instance.playerCarController = car.GetComponent<RCC_CarControllerV3>();

        GameMgr.Instance.InitPlayer();
        GameMgr.Instance.LoadMaps();
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
        GameMgr.Instance.GameStart();
    }

    void Update()
    {
        GameMgr.Instance.GameUpdate();
    }
}
