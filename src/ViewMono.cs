/*
 * The base for the UI views. At Awake it scans ViewObject, including inactive children, and
 * indexes the Buttons, Texts and Images whose names start with btn, txt and img. It wires each
 * button's click to HandButton. Subclasses override HandButton to turn clicks into ViewEvent calls
 * on the OnSendMessage delegate, and look up parts in the dictionaries by object name. InitPanel
 * runs after the three scans as a hook. ShowPanel and HidePanel change ViewObject only when its
 * own active flag differs.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ViewMono : MonoBehaviour
{
    /// <summary>
    /// The payload o defaults to null, so events without a payload can be sent with one argument.
    /// </summary>
    public delegate void ViewDelegate(ViewEvent ve, object o=null);
    public const string BTN = "btn";
    public const string IMG = "img";
    public const string TXT = "txt";

    public ViewDelegate OnSendMessage;
    [SerializeField]
    public GameObject ViewObject;
    protected Dictionary<string, Button> ButtonDict = new Dictionary<string, Button>();
    protected Dictionary<string, Text> TextDict = new Dictionary<string, Text>();
    //存储面板中以img开头的物体
    protected Dictionary<string, Image> ImgDict = new Dictionary<string, Image>();

    protected virtual void Awake()
    {
        InitButton();
        InitText();
        InitImg();
        InitPanel();
    }

    protected virtual void InitPanel()
    {

    }

    protected virtual void InitButton()
    {
        // Passing true includes inactive children, so hidden buttons are registered too.
        Button[] btns = ViewObject.transform.GetComponentsInChildren<Button>(true);
        foreach (Button btn in btns)
        {
            if (btn.name.StartsWith(BTN))
            {
                // A duplicate name is logged, and both buttons still get click listeners, but the
                // dictionary keeps the later one.
                if (ButtonDict.ContainsKey(btn.name))
                {
                    Debug.LogError(btn.name);
                }
                // In C# 5 and later, each foreach iteration has its own btn, so each listener
                // passes its own button.
                btn.onClick.AddListener(() => { HandButton(btn.gameObject); });

                ButtonDict[btn.name] = btn;
            }
        }
    }
    protected virtual Button GetButton(string key)
    {
        if (ButtonDict.ContainsKey(key))
        {
            return ButtonDict[key];
        }
        return null;
    }
    protected virtual void InitText()
    {
        Text[] texts = ViewObject.transform.GetComponentsInChildren<Text>(true);
        foreach (Text t in texts)
        {
            if (t.name.StartsWith(TXT))
            {
                if (TextDict.ContainsKey(t.name))
                {
                    Debug.LogError(" TextDict has key:" + t.name);
                }
                TextDict[t.name] = t;
            }
        }
    }
    protected virtual void InitImg()
    {
        Image[] imgs = ViewObject.transform.GetComponentsInChildren<Image>(true);
        foreach (Image img in imgs)
        {

            if (img.name.StartsWith(IMG))
            {
                if (ImgDict.ContainsKey(img.name))
                {
                    Debug.LogError(" ImgDict has key");
                }
                ImgDict[img.name] = img;
            }
        }
    }

    protected virtual bool HandButton(GameObject btn)
    {
        // Returns true, meaning handled, when nothing is attached to OnSendMessage. Overrides that
        // check this result stop there and send nothing.
        if (OnSendMessage == null)
        {
            return true;
        }
        return false;
    }

    protected virtual void SetButtonInteractable(string key, bool flag)
    {
        // Unknown keys are skipped without any error, here and in the other Set helpers.
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].interactable = flag;
        }
    }
    protected virtual void SetButtonActive(string key, bool flag)
    {
        if (ButtonDict.ContainsKey(key))
        {
            ButtonDict[key].gameObject.SetActive(flag);
        }
    }
    /// <summary>
    /// 设置是否显示图片
    /// </summary>
    protected virtual void SetImageState(string key, bool flag)
    {
        if (ImgDict.ContainsKey(key))
        {
            ImgDict[key].gameObject.SetActive(flag);
        }
    }
    public virtual void ShowPanel()
    {
        // The activeSelf flag reflects only this object's own flag, not its parents'.
        if (!ViewObject.activeSelf)
        {
            ViewObject.SetActive(true);
        }
    }

    public virtual void HidePanel()
    {
        if (ViewObject.activeSelf)
        {
            ViewObject.SetActive(false);
        }
    }
}
