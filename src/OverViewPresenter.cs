/*
 * Responds to result-screen events. Next and Restart both reload the active scene, LoadScene goes
 * to the Garage scene, and the rest call GameManager for leaderboards, achievements, rating,
 * sharing and store pages. Show fills in the result view and opens the rating prompt while
 * SetManager.RateNum is below 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class OverViewPresenter : ViewPresenterMono<OverViewPresenter, OverView>
{
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Next:
                // Reloads the active scene, the same as Restart.
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case ViewEvent.Restart:
                SceneManager.LoadScene(SceneManager.GetActiveScene().name);
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.currentMap.MaxLevel, 1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(MapManager.Instance.currentMap.MaxLevel);
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.fast.speed.drift.racer.car");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.highway.speed.fast.car.race");
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.LoadScene:
                SceneManager.LoadScene("Garage");
                break;
        }
    }

    public void Show(OverArgs oa)
    {
        ViewComponent.Show(oa);
        //评价
        if (SetManager.Instance.RateNum < 2)
        {
            // With RateNum at 0, the prompt shows and RateNum becomes 1. At 1 it shows again and
            // becomes 2. From 2 on, the prompt stays hidden.
            ViewComponent.imgRate.gameObject.SetActive(true);
            SetManager.Instance.RateNum++;
        }
    }
}
