/*
 * Handles the map and level selection panel. Choosing a map sets MapManager's currentMap, choosing
 * a level sets that map's CurrentLevel, and loading starts the scene named after the map Id.
 * Showing this panel hides the car-selection panel. Back either returns there or re-shows level
 * selection, depending on its bool payload.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MapViewPresenter : ViewPresenterMono<MapViewPresenter, MapView>
{
    public override void ShowPanel()
    {
        // Hides car selection first, so only this panel remains open afterwards.
        ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.HidePanel();
        base.ShowPanel();
        UpdateCoinsTicketsStars();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.SelectedMap:
                SelectedMap((int)o);
                SoundManager.Instance.PlayAudio("TapList");
                break;
            case ViewEvent.LoadScene:
                // Shows the loading object and calls GameManager.LoadGame, then loads the scene
                // one second later through Invoke, which finds Load by its name.
                ViewComponent.Load.SetActive(true);
                SoundManager.Instance.PlayAudio("TapOK");
                GameManager.LoadGame();
                Invoke("Load", 1f);
                break;
            case ViewEvent.Back:
                // True returns to car selection; false stays here and re-shows level selection for
                // the current map.
                if ((bool)o)
                {
                    HidePanel();
                    ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
                }
                else
                {
                    ShowSelectGameLevel();
                }
                SoundManager.Instance.PlayAudio("TapLightly");
                break;
            case ViewEvent.SelectedLevel:
                int level = (int)o;
                MapManager.Instance.currentMap.CurrentLevel = level;
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
        }
    }
    public void UpdateCoinsTicketsStars()
    {
        ViewComponent.txtPlayerCoins.text = PlayerManager.Instance.player.Coins.ToString();
    }
    void SelectedMap(int mapid)
    {
        Debug.Log(mapid);
        // The mapid is used as a list index, so it must be within mapList.
        MapManager.Instance.currentMap = MapManager.Instance.mapList[mapid];
    }
    public void ShowSelectGameLevel()
    {
        ShowPanel();
        ViewComponent.ShowSelectGameLevel(MapManager.Instance.currentMap);
    }
    public void Load()
    {
        // The scene name is the map Id as a string, so scenes must be named after map ids.
        SceneManager.LoadScene(MapManager.Instance.currentMap.Id.ToString());
    }
}
