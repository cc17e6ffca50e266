using UnityEngine;
using UnityEngine.UI;

public class SetView : ViewMono
{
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
        Dropdown.DropdownEvent de = new Dropdown.DropdownEvent();
        dropCamera.onValueChanged = de;
        de.AddListener(DropCameraChange);

        Dropdown.DropdownEvent cont = new Dropdown.DropdownEvent();
        dropControl.onValueChanged = cont;
        cont.AddListener(DropControlChange);

        Slider.SliderEvent s = new Slider.SliderEvent();
        s.AddListener(MusicSliderValueChange);
        musicSlider.onValueChanged = s;

        Slider.SliderEvent s2 = new Slider.SliderEvent();
        s2.AddListener(SoundSliderValueChange);
        soundSlider.onValueChanged = s2;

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
        ViewObject.SetActive(true);
        ImgDict[imgSet].gameObject.SetActive(true);
    }

    void MusicSliderValueChange(float f) {
       SoundManager.Instance.musicAudioSource.volume = f;
    }

    void SoundSliderValueChange(float f)
    {
        SoundManager.Instance.btnAudioSource.volume = f;
    }
    #endregion
}
