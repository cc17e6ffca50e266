/*
 * A promotion panel. Each time it opens, it picks a random entry and shows the matching icon,
 * image and name. Its game button sends that entry's index with ViewEvent.Game3.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class PopularizeView : ViewMono
{
    public Image TGIcon;
    public Image TGXc;
    public int index;
    public Sprite[] icons;
    public Sprite[] xcs;
    public string[] tgNane;

    protected override void Awake()
    {
        base.Awake();
   
      
      
        gameObject.AddComponent<PopularizeViewPresenter>();
    }

    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {

            case "btnClose":
                HidePanel();
                break;
            case "btnGame3":
                OnSendMessage(ViewEvent.Game3,index);
                break;

        }
       // The click sound plays for every button, including names not matched above.
       SoundManager.Instance.PlayAudio("click");
        return true;
    }
    public override void ShowPanel()
    {
        base.ShowPanel();
        // Random.Range with int arguments excludes the upper bound, so index runs from 0 to
        // icons.Length - 1. The xcs and tgNane arrays are read at the same index, so they must be
        // at least as long as icons.
        index = UnityEngine.Random.Range(0, icons.Length);
        TGIcon.sprite = icons[index];
        TGXc.sprite = xcs[index];
        TextDict["txtTgName"].text = tgNane[index];
    }
}
