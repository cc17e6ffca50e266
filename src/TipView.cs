/*
 * A tip view that caches its root RectTransform, adds its presenter, and sets the txtMessage text
 * on request.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipView : ViewMono
{

    [HideInInspector]
    public RectTransform ui;
    public const string txtMessage="txtMessage";

    protected override void Awake()
    {
        base.Awake();
        ui = ViewObject.GetComponent<RectTransform>();
        gameObject.AddComponent<TipViewPresenter>();
    }


    public void UpdateTipMess(string message)
    {
        TextDict[txtMessage].text = message;
    }
}
