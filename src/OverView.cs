/*
 * The result screen shown at the end of a race. It fills in the coin total and the Victory or
 * Defeated title from OverArgs, enables Next only on a win, and sends the other buttons to its
 * presenter as view events. A rating image is cached at Awake, so the presenter can open it and
 * the close button can hide it locally.
 */
using UnityEngine;
using UnityEngine.UI;

public class OverView : ViewMono
{
    /// <summary>
    /// Key into TextDict for the coins label.
    /// </summary>
    string txtCoins = "txtCoins";
    [HideInInspector]
    public Image imgRate;


    protected override void Awake()
    {
        base.Awake();
        // The dictionary indexer throws KeyNotFoundException if no child image named imgRate
        // exists.
        imgRate = ImgDict["imgRate"];

        gameObject.AddComponent<OverViewPresenter>();
    }


    protected override bool HandButton(GameObject btn)
    {
        // Both btnRate and btnRate2 send Rate, and btnMenu sends LoadScene.
        switch (btn.name)
        {
            case "btnRank":
                OnSendMessage(ViewEvent.Rank);
                break;
            case "btnLevel":
                OnSendMessage(ViewEvent.Achievement);
                break;
            case "btnRate":
                OnSendMessage(ViewEvent.Rate);
                break;
            case "btnShare":
                OnSendMessage(ViewEvent.Share);
                break;
            case "btnRestart":
                OnSendMessage(ViewEvent.Restart);
                break;
            case "btnNext":
                OnSendMessage(ViewEvent.Next);
                break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game2);
                break;
            case "btnClose":
                imgRate.gameObject.SetActive(false);
                break;
            case "btnRate2":
                OnSendMessage(ViewEvent.Rate);
                break;
            case "btnMenu":
                OnSendMessage(ViewEvent.LoadScene);
                break;
        }
        return true;
    }

    public void Show(OverArgs oa)
    {
        ShowPanel();
        TextDict[txtCoins].text = oa.allCoins.ToString();
        // A win enables Next and hides txtDef; a loss disables Next and shows txtDef.
        if (oa.isWin)
        {
            ButtonDict["btnNext"].interactable = true;
            TextDict["txtTitle"].text = "Victory";
            TextDict["txtDef"].gameObject.SetActive(false);
        }
        else
        {
            ButtonDict["btnNext"].interactable = false;
            TextDict["txtTitle"].text = "Defeated";
            TextDict["txtDef"].gameObject.SetActive(true);
        }
    }
}
