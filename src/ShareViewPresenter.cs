/*
 * Presents the share panel, which can also be shown with its yes/no buttons hidden, and opens one
 * of two store pages on Game1 or Game2. Any other event throws ArgumentOutOfRangeException before
 * the click sound plays.
 */
using System;
using UnityEngine;

public class ShareViewPresenter : ViewPresenterMono<ShareViewPresenter, ShareView>
{
    private ShareView shareView;

    protected override void InitPanel()
    {
        base.InitPanel();
        shareView = ViewComponent;
    }

    public void ShowPanelAndMore()
    {
        ShowPanel();
        shareView.HideYesNo();
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.highway.speed.fast.car.race");
                break;
            case ViewEvent.Game2:
                GameManager.OpenDownload("com.fast.racer.cars");
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        SoundManager.Instance.PlayAudio("click");
    }
}
