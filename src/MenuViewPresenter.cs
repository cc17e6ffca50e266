/*
 * Drives the main menu. On start it sets the HOME state and shows itself. Until CarsViewPresenter
 * has set GameMgr.menuBack, the menu redirects straight to car selection; after that it shows its
 * own panel. Its buttons open the share panel, car selection and GameManager actions.
 */
using UnityEngine;

public class MenuViewPresenter : ViewPresenterMono<MenuViewPresenter, MenuView>
{

    void Start()
    {
        GameMgr.Instance.GameState = GameState.HOME;
        ShowPanel();
    }
    public override void ShowPanel()
    {
        // The menuBack flag stays false until the car panel is first shown, so the first call
        // opens car selection instead of the menu.
        if (!GameMgr.Instance.menuBack)
        {
            ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
        }
        else
        {
            base.ShowPanel();
        }
        // Called on both branches, each time the panel is requested.
        GameManager.GameStart();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Exit:
                // Calls ExitGame and also opens the share panel, whose ShowPanel shows the Yes/No
                // quit prompt.
                GameManager.ExitGame();
                ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.MoreGame:
                ViewPresenterMono<ShareViewPresenter, ShareView>.Instance.ShowPanelAndMore();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Next:
                ViewPresenterMono<CarsViewPresenter, CarsView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("menu_play");
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.criminalschase.police");
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
        }
    }
}
