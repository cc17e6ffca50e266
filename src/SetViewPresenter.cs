/*
 * Backs the settings window. ShowSetting opens it and copies every stored SetManager value into its
 * toggles, dropdowns and sliders, and Execute writes the user's changes back into SetManager.
 * Sound and Blur flip the stored flag and redraw the toggle, while camera, control and volume
 * events only store the value for later readers of SetManager to apply.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetViewPresenter : ViewPresenterMono<SetViewPresenter, SetView>
{
    protected override void Awake()
    {
        base.Awake();
        ViewPresenterMono<SetViewPresenter, SetView>.Instance = this;
    }

    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Sound:
                SetManager.Instance.Mute = !SetManager.Instance.Mute;
                // The sound toggle is drawn as on when not muted, hence the negation. PlayBGM is
                // called after every flip, in either direction.
                ViewComponent.UpdateSound(!SetManager.Instance.Mute);
                SoundManager.Instance.PlayBGM();
                break;
            case ViewEvent.Blur:
                SetManager.Instance.Blur = !SetManager.Instance.Blur;
                ViewComponent.UpdateBlur(SetManager.Instance.Blur);
                break;
     
            case ViewEvent.CameraChange:
                SetManager.Instance.CameraPoint = (int)o;
                break;
            case ViewEvent.ControlChange:
                SetManager.Instance.ControlType = (int) o;
                break;
            case ViewEvent.MusicVolueChange:
                SetManager.Instance.MusicVolume = (float) o;
                break;
            case ViewEvent.SoundVolueChange:
                SetManager.Instance.SoundVolume = (float) o;
                break;
        }
    }

    public void ShowSetting()
    {
        ViewComponent.ShowSetWindow();
        ViewComponent.UpdateSound(!SetManager.Instance.Mute);
        ViewComponent.UpdateBlur(SetManager.Instance.Blur);
        // Dropdowns use the same int indexes that the camera and control events carry, so the
        // window opens showing the stored choice.
        ViewComponent.dropCamera.value = SetManager.Instance.CameraPoint;
        ViewComponent.dropControl.value = SetManager.Instance.ControlType;
        ViewComponent.musicSlider.value = SetManager.Instance.MusicVolume;
        ViewComponent.soundSlider.value = SetManager.Instance.SoundVolume;

    }
}
