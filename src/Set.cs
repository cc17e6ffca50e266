/*
 * Loads the game's settings from PreviewLabs.PlayerPrefs in the constructor, with defaults for
 * missing keys, and exposes them as properties whose setters update the field and save the key.
 * Mute, ControlType and CameraPoint also call Flush on every set, while MusicVolume, SoundVolume,
 * RateNum and Blur only write. isFirst is a plain field held in memory only.
 */
using UnityEngine;

public class Set
{
    //配置 键值对字符串
    public const string STR_MUTE = "Mute";
    public const string STR_CONTROL = "STR_CONTROL";//助键位置
    public const string STR_CAMERA = "STR_CAMERA";//相机角度
    public const string STR_BLUR = "STR_BLUR";//模糊特效
    public const string STR_MUSIC_VOLUME = "STR_MUSIC_VOLUME";//背景音乐音量
    public const string STR_SOUND_VOLUME = "STR_SOUND_VOLUME";//游戏音效音量
    public const string STR_RATENUM = "STR_RATENUM";//游戏点击次数

    public bool isFirst;
    private bool mute; //是否静音
    private bool blur;//模糊
    private int rateNum;//评价
    private int controlType;    //控制方式
    private int cameraPoint;    //相机角度
    private float musicVolume; //背景音量
    private float soundVolume; //游戏音效
    /// <summary>
    /// Defaults: sound not muted, blur off, rate count 0, control type 0, camera point 1 and both
    /// volumes 1.
    /// </summary>
    public Set()
    {
        //读配置
        mute = PreviewLabs.PlayerPrefs.GetBool(STR_MUTE, false);
        blur = PreviewLabs.PlayerPrefs.GetBool(STR_BLUR, false);
        rateNum = PreviewLabs.PlayerPrefs.GetInt(STR_RATENUM, 0);
        controlType = PreviewLabs.PlayerPrefs.GetInt(STR_CONTROL, 0);
        // Goes through the property, not the field, so building a Set writes the camera value back
        // and calls Flush, even though it was just read.
        CameraPoint = PreviewLabs.PlayerPrefs.GetInt(STR_CAMERA, 1);
        musicVolume = PreviewLabs.PlayerPrefs.GetFloat(STR_MUSIC_VOLUME, 1);
        soundVolume = PreviewLabs.PlayerPrefs.GetFloat(STR_SOUND_VOLUME, 1);

    }

    public bool Mute
    {
        get
        {
            return mute;
        }

        set
        {
            mute = value;
            PreviewLabs.PlayerPrefs.SetBool(STR_MUTE, value);
            //持久化
            PreviewLabs.PlayerPrefs.Flush();
        }
    }
    public int ControlType
    {
        get
        {
            return controlType;
        }

        set
        {
            controlType = value;
            // Stored as a plain int; this class does not limit it to any set of control types.
            PreviewLabs.PlayerPrefs.SetInt(STR_CONTROL, value);
            //持久化
            PreviewLabs.PlayerPrefs.Flush();
        }
    }
    public int CameraPoint
    {
        get
        {
            return cameraPoint;
        }

        set
        {
            cameraPoint = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_CAMERA, value);
            //持久化
            PreviewLabs.PlayerPrefs.Flush();
        }
    }
    public float MusicVolume
    {
        get
        {
            return musicVolume;
        }
        // No Flush here, unlike Mute; the value is stored as given, with no clamping to a range.
        set
        {
            musicVolume = value;
            PreviewLabs.PlayerPrefs.SetFloat(STR_MUSIC_VOLUME, value);
        }
    }
    public float SoundVolume
    {
        get
        {
            return soundVolume;
        }
        set
        {
            soundVolume = value;
            PreviewLabs.PlayerPrefs.SetFloat(STR_SOUND_VOLUME, value);
        }
    }
    public int RateNum
    {
        get
        {
            return rateNum;
        }
        set
        {
            rateNum = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_RATENUM, value);
        }
    }
    public bool Blur
    {
        get
        {
            return blur;
        }
        set
        {
            blur = value;
            PreviewLabs.PlayerPrefs.SetBool(STR_BLUR, value);
        }
    }
}
