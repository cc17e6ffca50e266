/*
 * Overrides the GameInterface coin hook: outside the Garage scene it resumes the current run
 * instead of crediting coins, and in the Garage it may credit coins and then refreshes the coin
 * displays.
 */
using UnityEngine.SceneManagement;

public class GameInterfaceImp : GameInterface
{
    public override void AddCoins(int num)
    {
        if (SceneManager.GetActiveScene().name != "Garage")
        {
            GameMgr.Instance.GamePause(true);
            ViewPresenterMono<OverViewPresenter, OverView>.Instance.HidePanel();
            GameMgr.Instance.ContinueGame();
        }
        else
        {
            // Coins are credited only for the Coins reward type; every other type still refreshes
            // both displays.
            if (GameMgr.adGetType == AdGetType.Coins)
            {
                PlayerManager.Instance.AddCoins(num);
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Got " + num + " Coins.");
            }
            ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.UpdateCoin();
            ViewPresenterMono<MapViewPresenter, MapView>.Instance.UpdateCoinsTicketsStars();
        }
    }
}
