/*
 * Level-select screen for a map. ShowSelectGameLevel loads the map's highest unlocked level and
 * current level, slides the panel in and opens the page holding the highest unlocked level. Levels
 * are shown ten to a page, and page, maxLevel and currentLevel are shared by UpdateLevel,
 * OnBtnLevelClick and SetMapBG. Between them these label the buttons, enable the unlocked ones and
 * place the highlight on the current level, while clicks go to MapViewPresenter as ViewEvent
 * messages.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MapView : ViewMono 
{
    public const string btnBack = "btnBack";
    public const string btnGetFree = "btnGetFree";
    public const string btnGetFreeCoins = "btnGetFreeCoins";

    public const string btnPlay = "btnPlay";
    public const string btnUnLockedClub = "btnUnLockedClub";
    public const string btnProfessional = "btnProfessional";
    public const string btnUnLockedProfe = "btnUnLockedProfe";
    public const string btnUnLockedClassic = "btnUnLockedClassic";

    string txtBestTime = "txtBestTime";
    string imgSelectGameLevel = "imgSelectGameLevel";
    string imgMap = "imgMap";

    public GameObject carContatiner;

    public GameObject Load;

    public GameObject selectMap;

    public string[] sceneName;
    public Sprite[] sceneSprite;
    public string[] cardes;
    public string[] modedes;
    public string[] modename;


    [HideInInspector]
    public Text txtPlayerCoins;

    private List<GameObject> mapList;

    private RectTransform imgSelectGameLevelRct;
    private Vector3 imgSelectGameLevelPos;

    private int page;
    private int maxLevel;
    private int currentLevel;

    protected override void Awake()
    {
        base.Awake();
        txtPlayerCoins = TextDict["txtPlayerCoins"];

        gameObject.AddComponent<MapViewPresenter>();
    }

    /// <summary>
    /// Hides the car container while this screen is open; HidePanel shows it again.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        carContatiner.SetActive(false);
    }

    public override void HidePanel()
    {
        base.HidePanel();
        carContatiner.SetActive(true);
    }


    void Start()
    {
        imgSelectGameLevelRct = ImgDict[imgSelectGameLevel].GetComponent<RectTransform>();
        imgSelectGameLevelPos = imgSelectGameLevelRct.localPosition;
    }

    /// <summary>
    /// Every button is dispatched here without calling base.HandButton. btn0 to btn9 are the ten
    /// slots of the current page, and only the previous-page button clamps page at 0.
    /// </summary>
    protected override bool HandButton(GameObject btn)
    {
        switch (btn.name)
        {
            case btnPlay:
                OnSendMessage(ViewEvent.LoadScene);
                break;
            case btnBack:
                OnSendMessage(ViewEvent.Back, true);
                break;

            case "btnShare":
                OnSendMessage(ViewEvent.Share);
                break;

            case "btnRate":
                OnSendMessage(ViewEvent.Rate);
                break;
            case "btn0":
                OnBtnLevelClick(0);
                break;
            case "btn1":
                OnBtnLevelClick(1);
                break;
            case "btn2":
                OnBtnLevelClick(2);
                break;
            case "btn3":
                OnBtnLevelClick(3);
                break;
            case "btn4":
                OnBtnLevelClick(4);
                break;
            case "btn5":
                OnBtnLevelClick(5);
                break;
            case "btn6":
                OnBtnLevelClick(6);
                break;
            case "btn7":
                OnBtnLevelClick(7);
                break;
            case "btn8":
                OnBtnLevelClick(8);
                break;
            case "btn9":
                OnBtnLevelClick(9);
                break;
            case "btnNextLevel":
                page++;
                UpdateLevel();
                break;
            case "btnPreLevel":
                page--;
                if (page < 0)
                    page = 0;
                UpdateLevel();
                break;
        }

        return true;
    }

    public void ShowSelectGameLevel(Map currentMap)
    {      
        maxLevel = currentMap.MaxLevel;
        currentLevel = currentMap.CurrentLevel;

        Vector3 fromPos = new Vector3(imgSelectGameLevelPos.x + Screen.width, imgSelectGameLevelPos.y, imgSelectGameLevelPos.z);
        UIAnimation.Instance.TransformPosition(imgSelectGameLevelRct, fromPos, imgSelectGameLevelPos, 0.3f, 0f, false);
        
        // Opens the page holding the highest unlocked level: MaxLevel 23 gives page (23-1)/10 = 2,
        // which holds levels 21 to 30.
        page = (currentMap.MaxLevel - 1) / 10;
        UpdateLevel();
    }

    private void UpdateLevel()
    {
        for (int i = 0; i < 10; i++)
        {
            TextDict["txt" + i].text = (page * 10 + 1 + i).ToString();
        }

        for (int i = 0; i < 10 ; i++)
        {
            // A slot is enabled while its level is within maxLevel; on page 2 with maxLevel 23,
            // slots 0 to 2 (levels 21 to 23) are enabled.
            ButtonDict["btn" + i].interactable = (page * 10 + i < maxLevel);
        }

        SetMapBG();

    }

    private void OnBtnLevelClick(int l)
    {
        // Slot l on page p is level p*10+1+l, so slot 4 on page 2 is level 25.
        currentLevel = page * 10 + 1 + l;
        OnSendMessage(ViewEvent.SelectedLevel, currentLevel);

        SetMapBG();

    }

    public void ShowSelectMap(MapArgs args)
    {
        ImgDict[imgMap].sprite = sceneSprite[args.sceneId];
        // Each part is padded to at least two digits.
        TextDict[txtBestTime].text = args.bestMin.ToString("00") + ":" + args.bestSecond.ToString("00") + ":" + args.bestMillisecond.ToString("00");
    }


    /// <summary>
    /// The highlight is shown only when the current level is on the visible page, and it is moved
    /// onto that level's button. Level 30 gives page 2 and remainder 0, which maps to 10, so the
    /// highlight lands on btn9.
    /// </summary>
    public void SetMapBG()
    {
        int index = (currentLevel - 1) / 10;
        if(index != page)
        {
            ImgDict["imgMapbg"].gameObject.SetActive(false);
        }
        else
        {
            int l = currentLevel % 10;
            if (l == 0)
                l = 10;

            ImgDict["imgMapbg"].gameObject.SetActive(true);
            ImgDict["imgMapbg"].transform.position = ButtonDict["btn" + (l - 1) ].transform.position;
        }
    }

}
