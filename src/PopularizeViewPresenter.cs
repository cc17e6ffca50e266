/*
 * Presents a panel of links to other games. Game3 carries an int index from 0 to 2 that picks a
 * store page to open, and other indexes and events do nothing.
 */
using UnityEngine;

public class PopularizeViewPresenter : ViewPresenterMono<PopularizeViewPresenter, PopularizeView>
{
    private int tgcount = 0;

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Game3:
                OpenDownLoad((int) o);
                break;
        }
    }

    private void OpenDownLoad(int index)
    {
        switch (index)
        {
            case 0:
                GameManager.OpenDownload("com.highway.fast.race.car");
                break;
            case 1:
                GameManager.OpenDownload("com.criminalschase.police");
                break;
            case 2:
                GameManager.OpenDownload("com.fast.speed.drift.racer.car");
                break;
        }
    }

    public override void ShowPanel()
    {
        // Every request is counted, shown or not, so from the fourth call on it returns early and
        // the panel appears at most three times.
        tgcount++;
        if (tgcount > 3)
        {
            return;
        }

        base.ShowPanel();
    }
}
