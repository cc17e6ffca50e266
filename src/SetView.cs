/*
 * The settings window. Awake installs new change events on the camera and control dropdowns and on
 * the music and sound sliders, then adds its presenter. Dropdown changes become view events
 * carrying the chosen index, and slider moves set SoundManager volumes right away. Closing the
 * window also sends both slider values as events. The public Update methods let the presenter
 * refresh the sound and blur labels and images.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono
{
    /// <summary>
    /// Keys into TextDict and ImgDict for the labels and the settings image.
    /// </summary>
    public string txtSound = "txtSound";
    public string txtMirrors = "txtMirrors";
    public string imgSet = "imgSet";
    public string txtBlur = "txtBlur";

    public Dropdown dropCamera;
    public Dropdown dropControl;

    public Slider musicSlider;
    public Slider soundSlider;
    public const string btnSound= "btnSound";
    public const string btnBlur= "btnBlur";
    public const string btnClose= "btnClose";

    protected override void Awake()
    {
        base.Awake();
        // Assigning a new event object replaces whatever listeners the serialized event held, so
        // only the listener added here reacts.
        Dropdown.DropdownEvent cameraEvent = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = cameraEvent;
        cameraEvent.AddListener(DropCameraChange);

        Dropdown.DropdownEvent controlEvent = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = controlEvent;
        controlEvent.AddListener(DropControlChange);

        Slider.SliderEvent musicEvent = new Slider.SliderEvent();
        musicEvent.AddListener(MusicSliderValueChange);
        musicSlider.onValueChanged = musicEvent;

        Slider.SliderEvent soundEvent = new Slider.SliderEvent();
        soundEvent.AddListener(SoundSliderValueChange);
        soundSlider.onValueChanged = soundEvent;

        gameObject.AddComponent<SetViewPresenter>();
    }

    #region OverRider ViewMono
    protected override bool HandButton(GameObject btn)
    {
        if (base.HandButton(btn))
        {
            return true;
        }
        switch (btn.name)
        {
            case btnSound:
                OnSendMessage(ViewEvent.Sound);
                break;
            case btnBlur:
                OnSendMessage(ViewEvent.Blur);
                break;
            case btnClose:
                // Closing hides the window and then sends the slider values through CloseApply.
                ViewObject.SetActive(false);
                CloseApply();
                break;
        }
        return true;
    }
    #endregion


    /// <summary>
    /// 控制方式
    /// </summary>
    public void DropControlChange(int i)
    {
        OnSendMessage(ViewEvent.ControlChange, i);
    }

    /// <summary>
    /// 视角方式
    /// </summary>
    public void DropCameraChange(int i)
    {
        OnSendMessage(ViewEvent.CameraChange, i);
    }
    /// <summary>
    /// 关闭设置窗口将进行应用
    /// </summary>
    public void CloseApply()
    {
        //要应用的设置
        OnSendMessage(ViewEvent.MusicVolueChange, musicSlider.value);
        OnSendMessage(ViewEvent.SoundVolueChange, soundSlider.value);
    }


    #region 外部接口

    /// <summary>
    /// 更新音效设置
    /// </summary>
    public void UpdateSound(string str)
    {
        TextDict[txtSound].text = str;
    }
    public void UpdateSound(bool b)
    {
        ImgDict["imgSound"].gameObject.SetActive(b);
    }
    /// <summary>
    /// 更新模糊设置
    /// </summary>
    public void UpdateBlur(string str)
    {
        TextDict[txtBlur].text = str;
    }
    public void UpdateBlur(bool b)
    {
        ImgDict["imgBlur"].gameObject.SetActive(b);
    }
    public void ShowSetWindow()
    {
        // Activates both the root object and the imgSet image.
        ViewObject.SetActive(true);
        ImgDict[imgSet].gameObject.SetActive(true);
    }

    void MusicSliderValueChange(float f) {
       // Music volume changes on each slider value change; CloseApply sends the final value again
       // when the window closes.
       SoundManager.Instance.musicAudioSource.volume = f;
    }

    void SoundSliderValueChange(float f)
    {
        SoundManager.Instance.btnAudioSource.volume = f;
    }
    #endregion
}
