/*
 * Racing HUD that forwards input to GameViewPresenter as ViewEvent messages. InitPanel gives every
 * button a press and release listener, so held controls such as steering, throttle and brake
 * report both edges through HandPress, while clicks on pause, gear, camera and reset go through
 * HandButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameView : ViewMono
{

	public Scrollbar gearScrollbar;

	public const string btnSteerLeft = "btnSteerLeft";
	public const string btnSteerRight = "btnSteerRight";
	public const string btnFullG = "btnFullG";
	public const string btnFullA1 = "btnFullA1";
	public const string btnFullA2 = "btnFullA2";

	public const string btnFullW = "btnFullW";

	public const string btnBrakeW = "btnBrakeW";
	public const string btnBrakeG = "btnBrakeG";
	public const string btnBrakeA1 = "btnBrakeA1";
    public const string btnBrakeA2 = "btnBrakeA2";

	[HideInInspector]
	public Text txtMinute;

	[HideInInspector]
	public Text txtSecond;

	[HideInInspector]
	public Text txtMilliSecond;
	
	[HideInInspector]
	public Text txtCheckPoint;

	protected override void Awake()
	{
		base.Awake ();

		gameObject.AddComponent<GameViewPresenter>();

		// The timer and checkpoint texts are cached once after base.Awake, so they can be updated
		// without dictionary lookups.
		txtMinute = TextDict["txtMinute"];
		txtSecond = TextDict["txtSecond"];
		txtMilliSecond = TextDict["txtMilliSecond"];
        txtCheckPoint = TextDict["txtCheckPoint"];
    }
	
	protected override void InitPanel()
	{
		base.InitPanel();
		
		// Every button gets the listener, including click-only ones, and HandPress ignores names
		// it does not list.
		foreach (var btn in ButtonDict.Values)
		{
			var listener = btn.gameObject.AddComponent<EventTriggerListener>();
			listener.onDown = OnDown;
			listener.onUp = OnUp;
		}
	}
	
	/// <summary>
	/// pressed is true on down and false on up, so the receiver can hold a control for as long as
	/// the finger stays on it; the G, A and W variants of throttle and brake all send the same
	/// event.
	/// </summary>
	void HandPress(GameObject go, bool pressed)
	{
		switch (go.name)
		{
			case btnSteerLeft:
				OnSendMessage(ViewEvent.Left, pressed);
				break;
			case btnSteerRight:
				OnSendMessage(ViewEvent.Right, pressed);
				break;
			case btnFullG:
				OnSendMessage(ViewEvent.Full, pressed);
				break;
			case btnFullA1:
			case btnFullA2:
				OnSendMessage(ViewEvent.Full, pressed);
				break;
			case btnFullW:
				OnSendMessage(ViewEvent.Full, pressed);
				break;
			case btnBrakeW:
				OnSendMessage(ViewEvent.Brake, pressed);
				break;
			case btnBrakeG:
				OnSendMessage(ViewEvent.Brake, pressed);
				break;
			case btnBrakeA1:
			case btnBrakeA2:
				OnSendMessage(ViewEvent.Brake, pressed);
				break;

            case "btnControl":
                OnSendMessage(ViewEvent.ControlChange,pressed);
                break;
		}
	}
	
	void OnUp(GameObject go)
	{
		HandPress(go, false);
	}
	
	void OnDown(GameObject go)
	{
		HandPress(go, true);
	}
	
	protected override bool HandButton(GameObject btn)
	{
		if(base.HandButton(btn))
			return true;
		
		switch (btn.name)
		{
			case "btnPause":
				OnSendMessage(ViewEvent.Pause);
				break;
			
			case "btnGearUp":
				OnSendMessage(ViewEvent.Gear, true);
				break;
			case "btnGearDown":
				OnSendMessage(ViewEvent.Gear, false);
				break;
			
			case "btnCamera":
				OnSendMessage(ViewEvent.CameraChange);
				break;
			case "btnRes":
				OnSendMessage(ViewEvent.PositionChange);
				break;
		}
		return true;
	}
	
}
