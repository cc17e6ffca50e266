/*
 * Turns in-game HUD events into driving input. Steering, gas and brake flags go to
 * InputSystem.inputSystem, and gear changes go to GameMgr or the player car controller. Pause
 * hands over to the pause panel. It also cycles the control scheme stored in SetManager, and can
 * lift a nearly stopped car and reset its rotation. Showing the panel puts the game in the PLAY
 * state at normal time scale.
 */
using UnityEngine;

public class GameViewPresenter : ViewPresenterMono<GameViewPresenter, GameView>
{
    private int gearDirection = 1;

    /// <summary>
    /// Left, Right, Brake, Full and Gear each carry a boxed bool, which is cast and passed through
    /// as the new state.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Left:
                UseLeftController((bool)o);
                break;
            case ViewEvent.Right:
                UseRightController((bool)o);
                break;
            case ViewEvent.Brake:
                SetBrakeState((bool)o);
                break;
            case ViewEvent.Pause:
                HidePanel();
                ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Full:
                UseFull((bool)o);
                break;
            case ViewEvent.CameraChange:
                GameMgr.Instance.SetCamera();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Gear:
                ChangeGear((bool)o);
                break;
            case ViewEvent.ControlChange:
                // Only a true payload cycles the control scheme.
                if ((bool)o)
                {
                    ChangeControl();
                    SoundManager.Instance.PlayAudio("click");
                }
                break;
            case ViewEvent.PositionChange:
                PositionChange();
                break;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Wires the gear scrollbar to the float overload of ChangeGear.
        ViewComponent.gearScrollbar.onValueChanged.AddListener(ChangeGear);
    }

    void UseFull(bool flag)
    {
        // Gas follows the flag, and GameMgr.UseFull is also called each time the flag turns on.
        InputSystem.inputSystem.gas = flag;
        if (flag)
            GameMgr.Instance.UseFull();
    }

    void UseRightController(bool flag)
    {
        InputSystem.inputSystem.right = flag;
    }

    void UseLeftController(bool flag)
    {
        InputSystem.inputSystem.left = flag;
    }

    /// <summary>
    /// Sets the brake state.
    /// </summary>
    /// <param name="flag">If set to <c>true</c> flag.</param>

    public void SetBrakeState(bool flag)
    {

        InputSystem.inputSystem.Brake(flag);
    }

    public override void ShowPanel()
    {
        base.ShowPanel();

        GameMgr.Instance.GameState = GameState.PLAY;
        // Restores normal time scale, so play runs even if time was stopped before this panel
        // opened.
        Time.timeScale = 1;
    }

    /// <summary>
    /// 切换档位
    /// </summary>
	public void ChangeGear(float f)
    {
        // Switches the controller to semi-automatic gears. It then starts the ChangingGear
        // coroutine by name, with -1 when the scrollbar value is exactly 1 and 0 for any other
        // value.
        GameMgr.Instance.playerCarController.semiAutomaticGear = true;
        if (f == 1)
        {
            GameMgr.Instance.playerCarController.StartCoroutine("ChangingGear", -1);
        }
        else
        {
            GameMgr.Instance.playerCarController.StartCoroutine("ChangingGear", 0);
        }
    }
    void ChangeGear(bool b)
    {
        // The bool overload, used by the Gear event, goes to GameMgr instead of the scrollbar
        // path.
        GameMgr.Instance.ChangeGear(b);
    }
    /// <summary>
    /// 切换操作模式
    /// </summary>
    void ChangeControl()
    {
        // Cycles ControlType through 0, 1 and 2, wrapping 2 + 1 = 3 back to 0, then applies it to
        // the input system.
        SetManager.Instance.ControlType++;
        if (SetManager.Instance.ControlType > 2)
        {
            SetManager.Instance.ControlType = 0;
        }
        InputSystem.inputSystem.SwitchController(SetManager.Instance.ControlType);
    }
    void PositionChange()
    {
        // Repositioning is refused above a speed of 5. Otherwise the car is raised 2 units and its
        // rotation is zeroed.
        if (GameMgr.Instance.playerCarController.CurrentSpeed > 5f)
            return;
        Vector3 pos = GameMgr.Instance.playerCarController.transform.position + Vector3.up * 2;
        GameMgr.Instance.playerCarController.transform.position = pos;
        GameMgr.Instance.playerCarController.transform.eulerAngles = Vector3.zero;
    }
}
