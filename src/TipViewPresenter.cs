/// <summary>
/// Shows a tip: it hides the panel, starts the tip animation, sets the text, then shows the panel
/// again.
/// </summary>
public class TipViewPresenter : ViewPresenterMono<TipViewPresenter, TipView>
{
    public TipViewPresenter()
    {
    }

    public void UpdateTipMessage(string message)
    {
        HidePanel();
        UIAnimation.Instance.TipViewAni(ViewComponent.ui);
        ViewComponent.UpdateTipMess(message);
        ShowPanel();
    }
}
