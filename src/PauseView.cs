/*
 * The pause menu view. It adds its presenter at Awake and turns button clicks into view events.
 * Both btnMenu and btnRestart send LoadScene, with a bool telling which one was pressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseView : ViewMono
{
    public GameObject Load;
    protected override void Awake()
    {
        base.Awake();

        gameObject.AddComponent<PauseViewPresenter>();
    }
    protected override bool HandButton(GameObject btn)
    {
        // The base method returns true when nothing is attached to OnSendMessage, so no event is
        // sent.
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case "btnResume":
                OnSendMessage(ViewEvent.Resume);
                break;
            case "btnMenu":
                OnSendMessage(ViewEvent.LoadScene, true);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.LoadScene, false);
                break;
            case "btnSound":
                OnSendMessage(ViewEvent.Sound);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement);
                break;
            case "btnRank":
                OnSendMessage(ViewEvent.Rank);
                break;
            case "btnBlur":
                OnSendMessage(ViewEvent.Blur);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2);
                break;
        }
        return true;
    }
}
