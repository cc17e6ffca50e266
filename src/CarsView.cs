/*
 * Drives the car-selection screen. Start caches the resting positions of the animated UI pieces.
 * The presenter added in Awake then calls the public methods to show a car model on the CarPos
 * stand, fill in its stats and lock state, and open the daily sign-in panel, while HandButton
 * turns clicks into ViewEvent messages. The car on display is held in CurrCarObj, which ShowCar,
 * the slide coroutine and DestroyCar replace or clear, and moveOK blocks next and previous clicks
 * while a slide runs. The sign-in countdown is split between CalculateTime, which sets the shared
 * dayNum, h, m and s fields, and the UpdateSignTime coroutine, which counts them down once a
 * second.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;


public class CarsView : ViewMono
{
	/// <summary>
	/// The button, text and image names below are matched against GameObject names and used as keys
	/// into ButtonDict, TextDict and ImgDict.
	/// </summary>
	public const string btnNextCar ="btnNextCar";
	public const string btnPreCar ="btnPreCar";
	public const string btnBuyCar ="btnBuyCar";

    public const string btnShare = "btnShare";
    public const string btnRank = "btnRank";
    public const string btnLevel = "btnLevel";

    public const string btnSet = "btnSet";
    public const string btnTG = "btnTG";

    public const string btnRate = "btnRate";

	string txtPlayerCoins = "txtPlayerCoins";
	string txtTickets = "txtTickets";

	string txtCarCoin = "txtCarCoin";
	string txtCarName = "txtCarName";

	string txtMaxSpeed = "txtMaxSpeed";
	string txtAcc = "txtAcc";
	string txtBrake = "txtBrake";
	string txtMaxFuel = "txtMaxFuel";

	string imgSpeed = "imgSpeed";
	string imgBrake = "imgBrake";
	string imgFuel = "imgFuel";
	string imgAcc = "imgAcc";

    string imgBonus = "imgBonus";

    string Max = "Max";
    string imgCarInfo = "imgCarInfo";
    string imgLevel = "imgLevel";

    /// <summary>
    /// Stand the displayed car is parented to; hiding it also hides the model while the sign-in or
    /// bonus panel is open.
    /// </summary>
    [SerializeField]
	private Transform CarPos;

    public Bonus bonus;

	/// <summary>
	/// Car model currently on the stand, or null after DestroyCar; during a slide it still holds
	/// the outgoing car until the incoming slide finishes.
	/// </summary>
	[HideInInspector]
	public GameObject CurrCarObj;

    public Sprite[] carLevel;

    public Sprite coin;
    public Sprite dia;

	/// <summary>
	/// Off-stand slide points: a next-car slide brings the new car in from Pos2 and sends the old
	/// one to Pos1, and a previous-car slide does the reverse.
	/// </summary>
	[SerializeField] private RectTransform objLock;
	[SerializeField] private Transform Pos1;
 	[SerializeField] private Transform Pos2;

	/// <summary>
	/// Resting positions captured in Start; animations offset a RectTransform from these and move
	/// it back, so they must be read before any offset is applied.
	/// </summary>
	private Vector3 btnBuyCarPos;
	private RectTransform btnBuyCarRct;

    [HideInInspector]
    public RectTransform imgCarInfoRct;

    [HideInInspector]
    public Vector3 imgCarInfoToUpPos;

    [HideInInspector]
    public Vector3 imgCarInfoPos;

    private RectTransform btnNextRct;
    private Vector3 btnNextPos;

	/// <summary>
	/// False from the start of a two-argument ShowCar slide until the incoming car's coroutine
	/// ends; HandButton ignores next and previous car clicks meanwhile.
	/// </summary>
	private bool moveOK = true;

    private RectTransform imgLevelRct;
    private Vector3 imgLevelPos;

    private RectTransform txtCarNameRct;
    private Vector3 txtCarNamePos;



    protected override void Awake()
	{
		base.Awake ();
		gameObject.AddComponent<CarsViewPresenter>();

	}

    /// <summary>
    /// Lock, UpdateInfo and ShowPanel read the transforms and positions cached here, so Start must
    /// have run before they are called.
    /// </summary>
    void Start()
    {
        btnBuyCarRct = ButtonDict[btnBuyCar].GetComponent<RectTransform>();
		btnBuyCarPos = btnBuyCarRct.localPosition;

        imgCarInfoRct = ImgDict[imgCarInfo].GetComponent<RectTransform>();
        imgCarInfoToUpPos = ImgDict["imgCarInfoToPos"].GetComponent<RectTransform>().localPosition;
        imgCarInfoPos = imgCarInfoRct.localPosition;

        imgLevelRct = ImgDict[imgLevel].GetComponent<RectTransform>();
        imgLevelPos = imgLevelRct.localPosition;

        txtCarNameRct = TextDict[txtCarName].GetComponent<RectTransform>();
        txtCarNamePos = txtCarNameRct.localPosition;

        btnNextRct = ButtonDict["btnNext"].GetComponent<RectTransform>();
        btnNextPos = btnNextRct.localPosition;
     }
    /// <summary>
    /// 是否锁定
    /// </summary>
    public bool Lock
	{

		// Write-only. It shows the next button but disables it for a locked car. Locking also
		// drops the buy button 200 units below rest, animates it back over 0.3 s and shows the
		// lock overlay; unlocking only hides the overlay.
		set
		{
            ButtonDict["btnNext"].gameObject.SetActive(true);
            ButtonDict["btnNext"].interactable = !value;

            if (value)
			{
				btnBuyCarRct.localPosition = new Vector3(btnBuyCarPos.x, btnBuyCarPos.y - 200f, btnBuyCarPos.z );
				UIAnimation.Instance.TransformPosition(btnBuyCarRct, btnBuyCarRct.localPosition, btnBuyCarPos, 0.3f);
				objLock.gameObject.SetActive( true );
			}
			else
			{
				objLock.gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// The base class gets the click first; otherwise the method dispatches on the button's
	/// GameObject name and reports every click as handled.
	/// </summary>
	protected override bool HandButton(GameObject btn)
	{
		if(base.HandButton(btn))
			return true;

		switch (btn.name)
		{
            case "btnBack":
                // Back first closes the bonus panel if it is open, restoring the stand and the
                // next button; only when that panel is closed does Back leave the screen.
                if (ImgDict[imgBonus].gameObject.activeSelf)
                {
                    ImgDict[imgBonus].gameObject.SetActive(false);
                    CarPos.gameObject.SetActive(true);
                    ButtonDict["btnNext"].gameObject.SetActive(true);
                }
                else
                {
                    OnSendMessage(ViewEvent.Back);
                }
                break;
            case "btnNext":
                OnSendMessage(ViewEvent.Next);
                break;
			case btnNextCar:
				// Ignored while a slide is running, so a second slide cannot start on top of the
				// first.
				if(moveOK)
					OnSendMessage(ViewEvent.NextCar);
				break;
			case btnPreCar:
				if(moveOK)
					OnSendMessage(ViewEvent.PreCar);
				break;
			case btnBuyCar:
				OnSendMessage(ViewEvent.BuyCar);
				break;
			case "btnGetFreeCoins":
				OnSendMessage(ViewEvent.FreeCoins);
				break;

			case btnRate:
				OnSendMessage (ViewEvent.Rate);
					break;

			case btnShare:
				OnSendMessage(ViewEvent.Share);
				break;
			case btnRank:
				OnSendMessage(ViewEvent.Rank);
				break;
			case btnLevel:
				OnSendMessage(ViewEvent.Achievement);
				break;
			case btnSet:
				OnSendMessage(ViewEvent.Set);
				break;
            case "btnGame1":
                OnSendMessage(ViewEvent.Game1);
                break;
            case "btnGame2":
                OnSendMessage(ViewEvent.Game1);
                break;


            // Each sign-in slot sends its index, 0 to 6, with the Sign event; OnBtnSign closes the
            // sign panel and stops the countdown.
            case "btnSign0":
                OnSendMessage(ViewEvent.Sign, 0);
                OnBtnSign();
                break;
            case "btnSign1":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 1);
                break;
            case "btnSign2":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 2);
                break;
            case "btnSign3":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 3);
                break;
            case "btnSign4":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 4);
                break;
            case "btnSign5":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 5);
                break;
            case "btnSign6":
                OnBtnSign();
                OnSendMessage(ViewEvent.Sign, 6);
                break;
            case "btnSignClose":
                OnBtnSign();
                break;
        }

		return true;
	}


    public void UpdatePlayerCoin(int coin)
    {
        TextDict[txtPlayerCoins].text = coin.ToString();
    }

    /// <summary>
    /// Replaces the displayed car at once, with no slide, using the prefab at index id. A kinematic
    /// Rigidbody keeps physics from moving it on the stand, and SetParent with false keeps its
    /// local values, so it sits at the stand's origin at unit scale.
    /// </summary>
    public void ShowCar(int id)
    {
        DestroyCar();

        GameObject go = Instantiate(GameContext.gameContext.prefabs[id]);
        CurrCarObj = go;

        Rigidbody rigid = CurrCarObj.GetComponent<Rigidbody>();
        rigid.isKinematic = true;

        CurrCarObj.transform.SetParent( CarPos ,false);
        CurrCarObj.transform.localScale = Vector3.one;
        CurrCarObj.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// Slides from the current car to prefab id, so CurrCarObj must already be set because its
    /// transform is animated out. Both slides take 0.3 s, and the returned object becomes
    /// CurrCarObj only when its own slide ends.
    /// </summary>
    public GameObject ShowCar(int id, bool NextCar)
	{
		moveOK = false;

		GameObject go = Instantiate(GameContext.gameContext.prefabs[id]);

		Rigidbody rigid = go.GetComponent<Rigidbody>();
		rigid.isKinematic = true;

		if(NextCar)
		{
			go.transform.position = Pos2.position;
			go.transform.rotation = Pos2.rotation;
			go.transform.parent = Pos2;
			go.transform.localScale = Vector3.one;

			// The outgoing car gets hide, so it is destroyed at the end; the incoming car gets
			// setParent, so it takes over CurrCarObj and re-enables moves.
			StartCoroutine( TransformPos(CurrCarObj.transform, CarPos.position, Pos1.position, 0.3f, true, false ));
			StartCoroutine( TransformPos(go.transform, Pos2.position, CarPos.position, 0.3f, false, true ));

		}
		else
		{
			go.transform.position = Pos1.position;
			go.transform.rotation = Pos1.rotation;
			go.transform.parent = Pos1;
			go.transform.localScale = Vector3.one;

			StartCoroutine( TransformPos(CurrCarObj.transform, CarPos.position, Pos2.position, 0.3f, true, false ));
			StartCoroutine( TransformPos(go.transform, Pos1.position, CarPos.position, 0.3f, false, true ));
		}

		return go;
	}

	/// <summary>
	/// Moves obj from `from` to `to` over `time` seconds, one step per frame, since yielding a
	/// plain value waits a single frame. On the last frame timer/time passes 1, and Vector3.Lerp
	/// clamps it, so the object ends exactly at `to`; with time 0.3, 0.1 s in puts it a third of
	/// the way.
	/// </summary>
	IEnumerator TransformPos(Transform obj, Vector3 from, Vector3 to, float time, bool hide, bool setParent)
	{
		float timer = 0f;
		while(timer < time)
		{
			yield return 1f;
			timer +=  Time.deltaTime;
			obj.position = Vector3.Lerp(from, to, timer / time);
		}

		// Destroys CurrCarObj rather than obj; that is the outgoing car as long as the incoming
		// slide has not yet reassigned the field.
		if(hide)
		{
		 	Destroy (CurrCarObj);
		}

		if(setParent)
		{
			// Taking the arrived car as current and reparenting it to the stand ends the slide, so
			// next and previous clicks are accepted again.
			CurrCarObj = obj.gameObject;
			CurrCarObj.transform.parent = CarPos;
			moveOK = true;
		}
	}


    /// <summary>
    /// Shows the stand if it is hidden; DisActiveDown below does the reverse and is used by
    /// HidePanel.
    /// </summary>
    public void ActiveDown()
    {
        if (!CarPos.gameObject.activeSelf)
        {
            CarPos.gameObject.SetActive(true);
        }
    }

    public void DisActiveDown()
    {
        if (CarPos.gameObject.activeSelf)
        {
            CarPos.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The level badge starts one screen width to the left and the car name one screen width to the
    /// right, and both slide back to rest over 0.3 s before the text and bars are refreshed.
    /// </summary>
    public void UpdateInfo(Car car)
    {
        imgLevelRct.localPosition = new Vector3(imgLevelPos.x - Screen.width, imgLevelPos.y, imgLevelPos.z);
        txtCarNameRct.localPosition = new Vector3(txtCarNamePos.x + Screen.width, txtCarNamePos.y, txtCarNamePos.z); 
        TextDict[txtCarName].text = car.name;

        TextDict[txtCarCoin].text = car.price.ToString();

        UIAnimation.Instance.TransformPosition(imgLevelRct, imgLevelRct.localPosition, imgLevelPos, 0.3f);
        UIAnimation.Instance.TransformPosition(txtCarNameRct, txtCarNameRct.localPosition, txtCarNamePos, 0.3f);

        UpdateTextCarInfo( car );

		// Bars are scaled by fixed maxima (speed 300, brake 5000, fuel 30, acceleration 8000), so
		// a max speed of 150 fills half the speed bar.
		ImgDict [imgSpeed].fillAmount = car.CurrentMaxSpeed / 300f;
		ImgDict [imgBrake].fillAmount = car.CurrentBrake / 5000f;
		ImgDict [imgFuel].fillAmount = car.CurrentFuel / 30f;
		ImgDict [imgAcc].fillAmount = car.CurrentAcc / 8000f;

        ImgDict[imgCarInfo].gameObject.SetActive(true);

        // Set last so the lock overlay and the buy-button slide follow the new car's state.
        Lock = car.Locked;



    }

    public void UpdateTextCarInfo(Car car)
    {
        TextDict[txtMaxSpeed].text = car.CurrentMaxSpeed.ToString();
        TextDict[txtMaxFuel].text = car.CurrentFuel.ToString();
        TextDict[txtBrake].text = car.CurrentBrake.ToString();
        TextDict[txtAcc].text = car.CurrentAcc.ToString();
    }

	/// <summary>
	/// Does nothing when no car is shown, and clearing the field lets ShowCar and HidePanel call it
	/// repeatedly.
	/// </summary>
	public void DestroyCar()
	{
		if(null != CurrCarObj)
		{
			Destroy(CurrCarObj);
            CurrCarObj = null;
		}
	}

    /// <summary>
    /// Each time the panel opens, the stand is shown, the bonus and sign panels are closed and the
    /// next button slides in from 100 units to the right over 0.2 s. The info card moves from 100
    /// left to 50 right of rest, then a second call with an extra 0.3 argument brings it back to
    /// rest.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();

        ActiveDown();

        ImgDict[imgBonus].gameObject.SetActive(false);
        ImgDict["imgSign"].gameObject.SetActive(false);

        btnNextRct.localPosition = new Vector3(btnNextPos.x + 100, btnNextPos.y, btnNextPos.z);
        UIAnimation.Instance.TransformPosition(btnNextRct, btnNextRct.localPosition, btnNextPos, 0.2f);

        Vector3 imgCarInfoFromPos = new Vector3(imgCarInfoPos.x - 100, imgCarInfoPos.y, imgCarInfoPos.z);
        Vector3 imgCarInfoToPos = new Vector3(imgCarInfoPos.x + 50, imgCarInfoPos.y, imgCarInfoPos.z);
        UIAnimation.Instance.TransformPosition(imgCarInfoRct, imgCarInfoFromPos, imgCarInfoToPos, 0.2f);
        UIAnimation.Instance.TransformPosition(imgCarInfoRct, imgCarInfoToPos, imgCarInfoPos, 0.2f, 0.3f);

    }

    /// <summary>
    /// Removes the model and hides the stand before the base hide.
    /// </summary>
    public override void HidePanel()
    {
        DestroyCar();
        DisActiveDown();
        base.HidePanel();
    }

    /// <summary>
    /// Stopping by name works because StartUpdateSignTime starts the coroutine with the same
    /// string.
    /// </summary>
    public void OnBtnSign()
    {
        CarPos.gameObject.SetActive(true);
        ImgDict["imgSign"].gameObject.SetActive(false);
        StopCoroutine("UpdateSignTime");
    }

    public void StartUpdateSignTime()
    {
        StartCoroutine("UpdateSignTime");
    }

    /// <summary>
    /// num is the number of days already claimed: slots below num show their claimed mark, the rest
    /// show countdown text, and every button starts hidden. Only with num 0 is the first button
    /// offered outright; otherwise CalculateTime decides whether slot num can be claimed.
    /// </summary>
    public void ShowSign(int num, bool b, DateTime last )
    {
        CarPos.gameObject.SetActive(false);
        ImgDict["imgSign"].gameObject.SetActive(true);

        for (int i = 0; i < 7; i++)
        {
            ButtonDict["btnSign" + i].gameObject.SetActive(false);
            TextDict["txtSign" + i].gameObject.SetActive(false);

            if (i < num)
            {
                ImgDict["imgGetSign" + i].gameObject.SetActive(true);
            }
            else
            {
                TextDict["txtSign" + i].gameObject.SetActive(true);
            }
        }

        if (num == 0)
        {
            ButtonDict["btnSign" + 0].gameObject.SetActive(true);
        }

        CalculateTime(last, num);
    }

    /// <summary>
    /// Countdown state written by CalculateTime and counted down by UpdateSignTime: dayNum is the
    /// next unclaimed slot and h:m:s the time left.
    /// </summary>
    int dayNum;
    DateTime now;
    int h, m, s;
    /// <summary>
    /// With num above 6 every slot is claimed and the fields keep their old values. If a full day
    /// has passed since last, slot num becomes claimable; otherwise h:m:s is the time until the
    /// same clock time as last on the next day. For example, last 10:20:00 and now 15:40:00 give h
    /// 19, then the minute borrow gives m 40 and h 18, so 18:40:00.
    /// </summary>
    public void CalculateTime(DateTime last, int num)
    {
        if (num > 6)
            return;

        dayNum = num;
        now = DateTime.Now;
        TimeSpan time = now - last;
        if ( time.Days >= 1)
        {
            ButtonDict["btnSign" + num].gameObject.SetActive(true);
            TextDict["txtSign" + num].gameObject.SetActive(false);
        }
        else
        {
            // Equal hours start from a full 24, and the minute and second borrows below reduce it.
            if (now.Hour > last.Hour)
                h = 24 - now.Hour + last.Hour;
            else if (now.Hour <last.Hour)
                h = last.Hour - now.Hour;
            else
                h = 24;

            if (now.Minute > last.Minute)
            {
                m = 60 - now.Minute + last.Minute;
                h--;
            }
            else
            {
                m = last.Minute - now.Minute;
            }

            // When the minutes are equal, a second borrow drives m below zero, so it wraps to 59
            // and borrows an hour.
            if (now.Second > last.Second)
            {
                s = 60 - now.Second + last.Second;
                m--;

                if (m < 0)
                {
                    m = 59;
                    h--;
                }
            }
            else
            {
                s = last.Second - now.Second;
            }

        }
    }

    /// <summary>
    /// Once a second, writes the countdown for each remaining slot, adding 24 hours for each slot
    /// after dayNum: with dayNum 2 and h 5, slot 2 shows 05:mm:ss and slot 3 shows 29:mm:ss. It
    /// runs until OnBtnSign stops it.
    /// </summary>
    public IEnumerator UpdateSignTime()
    {

        while (true)
        {

            for (int i = dayNum; i < 7; i++)
            {
                TextDict["txtSign" + i].text = (24 * (i - dayNum) + h).ToString("00") + ":" + m.ToString("00") + ":" + s.ToString("00");
            }
            s--;
            if (s < 0)
            {
                s = 59;
                m--;
                if (m < 0)
                {
                    m = 59;
                    h--;
                    // When the countdown passes zero and dayNum is below 4, slot dayNum's button
                    // is shown and the texts up to that slot are hidden.
                    if (h < 0)
                    {
                        if (dayNum < 4)
                        {
                            ButtonDict["btnSign" + dayNum].gameObject.SetActive(true);
                            for (int i = 0; i <= dayNum; i++)
                            {
                                TextDict["txtSign" + i].gameObject.SetActive(false);
                            }
                        }
                    }
                }
            }


            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Switches between the bonus panel and the car stand, so only one of them is visible at a
    /// time.
    /// </summary>
    private void ShowBonus(bool isShow)
    {
        if (isShow )
        {
            CarPos.gameObject.SetActive(false);
            ImgDict[imgBonus].gameObject.SetActive(true);

        }
        else
        {
            CarPos.gameObject.SetActive(true);
            ImgDict[imgBonus].gameObject.SetActive(false);
        }
    }
}
