/*
 * Main menu panel that shows a pulsing text while open and sends menu clicks as ViewEvent messages
 * to MenuViewPresenter, which Start adds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MenuView : ViewMono {

    public const string btnMore = "btnMore";
    public const string btnPlay = "btnPlay";
    public const string btnExit = "btnExit";
	public const string btnRate = "btnRate";
	public const string btnShare = "btnShare";
	public const string btnRank= "btnRank";
	public const string btnLevel= "btnLevel";


    public const string btnGetFree = "btnGetFree";
    public Text txt;

    public const string btnGame1 = "btnGame1";

	void Start () {
        gameObject.AddComponent<MenuViewPresenter>();
    }

    public override void ShowPanel()
    {
        base.ShowPanel();

        Time.timeScale = 1;//加载界面或者游戏未开始界面需要显示这个界面，需要将时间调为正常速度
		// Started by name so that HidePanel can stop it with the same string.
		StartCoroutine ("TextAni");

    }

	public override void HidePanel()
	{
		base.HidePanel();
		StopCoroutine ("TextAni");
	}

    protected override bool HandButton(GameObject btn)
    {
        if(base.HandButton(btn))
			return true;
		
		switch (btn.name)
		{
		case btnPlay:
			// The menu is hidden before the next screen is requested.
			HidePanel();
			OnSendMessage(ViewEvent.Next);
			break;
		case btnMore:
			OnSendMessage(ViewEvent.MoreGame);
			break;
        case btnExit:
            OnSendMessage(ViewEvent.Exit);
            break;
		case btnShare:
			OnSendMessage(ViewEvent.Share);
			break;
		case btnRate:    
			OnSendMessage(ViewEvent.Rate);
			break;

        case btnGame1:
                OnSendMessage(ViewEvent.Game1);
              break;
        case "btnGame2":
                OnSendMessage(ViewEvent.Game1);
                break;

        }

        return true;
    }

	/// <summary>
	/// Pulses the font size between 25 and 35: time rises while growing and falls while shrinking,
	/// and the size is a Lerp over 0.5 s truncated to int, so time 0.25 gives 30. The direction
	/// flips when the size reaches either end.
	/// </summary>
	IEnumerator TextAni()
	{
		float time = 0;
		bool add = false;
		txt.fontSize = 25;
		while (true) {
			if(txt.fontSize == 25)
			{
				add = true;
			}
			else if(txt.fontSize == 35)
			{
				add = false;
			}

			if(add)
				time += Time.deltaTime;
			else
				time -= Time.deltaTime;

			txt.fontSize = (int)Mathf.Lerp(25 , 35 , time/0.5f);
			yield return 1f;
		}
	}
}
