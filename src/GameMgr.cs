/*
 * Drives a single race: LoadMaps resets the countdown, checkpoint count and flags for the current
 * map, InitPlayer copies the selected car's upgrade stats onto the RCC controller, and GameStart
 * enables driving. Each frame GameUpdate counts the countdown down, runs the nitro boost (drain,
 * camera shake, FOV, refill while drifting) and ends the run when the car stays off the road.
 * CheckPoint refills the countdown and, on the last checkpoint, marks a win and advances the map's
 * level, while GameOver shows the results panel and pays coins. playerCarController must be assigned
 * before any of these run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMgr
{
    public static GameMgr Instance;
    public static AdGetType adGetType;

    public bool start;

    public bool isWin;

    public RCC_CarControllerV3 playerCarController;

    public bool useFull;
    /// <summary>
    /// fullTime is the boost reserve: it starts from the car's CurrentFuel, drains while boosting
    /// and refills while drifting.
    /// </summary>
    public float fullTime;
    /// <summary>
    /// decliningrate is the stacked boost level, 0, 1 or 2, and scales both the drain and the
    /// camera shake.
    /// </summary>
    public float decliningrate;

    /// <summary>
    /// Base engine RPM taken in InitPlayer and put back when the reserve runs out.
    /// </summary>
    public float maxEngineRPM;
    public float cameraMaxFov;

    private float useFullTime;
    private float useFullAllTime;

    private float flyTime;
    private float flyAllTime;

    public bool over;
    public bool isShowSign;

    private float passTime;

    /// <summary>
    /// Both counts are floats but only whole steps are added, so the equality test in CheckPoint
    /// holds.
    /// </summary>
    private float checkNum;
    private float currentCheck;

    public GameState GameState { get; set; }

    /// <summary>
    /// Remaining countdown; millisecond holds the fraction of the current second, from 0 to 1,
    /// shown as hundredths.
    /// </summary>
    private int minute;
    private int second;
    private float millisecond;

    public Transform PlayCarHead;

    /// <summary>
    /// Set when the current map has no best time recorded yet.
    /// </summary>
    private bool mapFirst;
    public bool menuBack = true;
    private float timer = 1;

    private RadialBlurEffect2 blurEffect;

    /// <summary>
    /// Constructing replaces the static Instance; GameContext builds one only if none exists.
    /// </summary>
    public GameMgr()
    {
        Instance = this;
    }

    public void LoadMaps()
    {
        isWin = false;
        leavetimer = 0;

        ResManager.Instance.UnLoadAll();

        // CheckPlay compares the parent of each wheel's hit object against this road object.
        RoadGameObject = GamePlay.Instance.RoadGameObject;
        passTime = MapManager.Instance.currentMap.PassTime;
        // Splits PassTime into minutes and seconds, e.g. 135 gives 2 and 15; any fraction of a
        // second is dropped.
        minute = (int)passTime / 60;
        second = (int)(passTime - minute * 60);
        millisecond = 0f;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMinute.text = minute.ToString("00");
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtSecond.text = second.ToString("00");
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMilliSecond.text = (millisecond * 100).ToString("00");

        checkNum = MapManager.Instance.currentMap.checkNum;
        currentCheck = 0;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtCheckPoint.text = currentCheck + "/" + checkNum;

        over = false;
        timer = 1;
        flyTime = 0;
        flyAllTime = 0;

        if (MapManager.Instance.currentMap.BestSecond == 0 && MapManager.Instance.currentMap.BestMillisecond == 0f && MapManager.Instance.currentMap.BestMinute == 0)
        {
            mapFirst = true;
        }
        PoolManager.Instance.InitAllPool();

        // The body is made dynamic, but the controller stays disabled until GameStart.
        playerCarController.rigid.isKinematic = false;

        playerCarController.enabled = false;

        // Cached for UseFull and PlayerUseFull, which toggle the blur, so LoadMaps has to run
        // before the boost is used.
        blurEffect = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();

    }

    public void InitPlayer()
    {
        menuBack = false;
        start = false;

        useFull = false;
        decliningrate = 0;
        fullTime = CarManager.Instance.currentCar.CurrentFuel;

        // Stats come from the car's current upgrade levels; the boost adds to them, and the
        // empty-reserve branch of PlayerUseFull restores them from the same source.
        playerCarController.maxspeed = CarManager.Instance.currentCar.CurrentMaxSpeed;

        playerCarController.brakeTorque = CarManager.Instance.currentCar.CurrentBrake;

        playerCarController.engineTorque = CarManager.Instance.currentCar.CurrentAcc;

        playerCarController.semiAutomaticGear = true;

        // Must be read while no boost is active, since UseFull raises maxEngineRPM.
        maxEngineRPM = playerCarController.maxEngineRPM;

        PlayCarHead = playerCarController.carHead;

        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetController();

        ViewPresenterMono<PauseViewPresenter, PauseView>.Instance.SetCamera();

        // Kinematic holds the car still; ContinueGame turns its physics back on.
        playerCarController.rigid.isKinematic = true;

        InputSystem.inputSystem.carController = playerCarController;

        RCC_Camera.Instance.playerCar = playerCarController.transform;

        AngleOfView angle = playerCarController.GetComponent<AngleOfView>();
        RCC_Camera.Instance.height = angle.hig;
        RCC_Camera.Instance.distance = angle.dis;
    }

    public void GameStart()
    {
        start = true;
        RCC_Camera.Instance.cam.enabled = true;
        playerCarController.enabled = true;
    }

    public void GameUpdate()
    {
        if (!start || over)
            return;

        CalculateAndUpdateTime();

        PlayerUseFull();

        // leavetimer grows only over consecutive frames where CheckPlay fails, because CheckPlay
        // resets it whenever a wheel is on the road or all wheels are airborne; more than half a
        // second off the road ends the run.
        if (!CheckPlay())
        {
            leavetimer += Time.deltaTime;
            if (leavetimer > 0.5f)
            {
                GameOver();
            }

        }
    }

    /// <summary>
    /// Stores the countdown values left at this moment and disables input, without showing the
    /// results panel.
    /// </summary>
    public void GameWin()
    {
        Debug.Log("pass");

        MapManager.Instance.currentMap.BestMinute = minute;
        MapManager.Instance.currentMap.BestSecond = second;
        MapManager.Instance.currentMap.BestMillisecond = millisecond;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
        InputSystem.inputSystem.enabled = false;
    }

    public void GameOver()
    {
        // A run ends once: the water can still be reached while the results show.
        if (over)
            return;
        // Set first so that CheckPoint ignores checkpoints reached after the end.
        over = true;

        // ShowOverView reads isWin, so CheckPoint sets it before calling GameOver.
        ShowOverView();

        RCC_Camera.Instance.enabled = false;

        // The Best fields receive the countdown remaining, not the elapsed time, and only on a win.
        if (isWin)
        {
            MapManager.Instance.currentMap.BestMinute = minute;
            MapManager.Instance.currentMap.BestSecond = second;
            MapManager.Instance.currentMap.BestMillisecond = millisecond;
        }

        // Full brake input stops the car while the results panel is shown.
        playerCarController.brakeInput = 1.0f;

        ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
        InputSystem.inputSystem.enabled = false;
    }

    /// <summary>
    /// true shows the game panel and runs time at normal speed; false hides it and sets timeScale
    /// to 0, which freezes physics and every update scaled by Time.deltaTime.
    /// </summary>
    public void GamePause(bool isPause)
    {
        if (isPause)
        {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.ShowPanel();
            Time.timeScale = 1;
        }
        else
        {
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.HidePanel();
            Time.timeScale = 0;
        }
    }

    /// <summary>
    /// Reactivates the GamePlay object and the car's physics, and clears over so CheckPoint counts
    /// again.
    /// </summary>
    public void ContinueGame()
    {
        GamePlay.Instance.gameObject.SetActive(true);
        over = false;
        playerCarController.rigid.isKinematic = false;
    }

    private void PlayerUseFull()
    {
        if (useFull)
        {
            if (fullTime > 0)
            {
                if (playerCarController.RearLeftWheelCollider.isGrounded && playerCarController.CurrentSpeed > 100 && RCC_Camera.Instance.cameraMode == RCC_Camera.CameraMode.TPS)
                {
                    // shakeWeight ramps from 0 to 1 over half a second to fade the shake in; the
                    // pitch offset is random in [-0.3, 0.1] times the boost level and shakeWeight,
                    // then scaled by the share of maxspeed reached, e.g. level 2 at half speed
                    // shakes down to -0.3 degrees.
                    shakeWeight += Time.deltaTime * 2;
                    shakeWeight = Mathf.Clamp01(shakeWeight);
                    shakeAngles.x = UnityEngine.Random.Range(-0.3f * decliningrate, 0.1f * decliningrate) * shakeWeight;
                    RCC_Camera.Instance.cam.transform.localEulerAngles = shakeAngles * playerCarController.CurrentSpeed / playerCarController.maxspeed;
                }
                useFullTime += Time.deltaTime;
                // Drain is 1.5 units per second at level 1 and 3 at level 2.
                fullTime = fullTime - Time.deltaTime * decliningrate * 1.5f;

                // Lerping by deltaTime times 5 eases the field of view toward the target over
                // several frames instead of snapping.
                RCC_Camera.Instance.maximumFOV = Mathf.Lerp(RCC_Camera.Instance.maximumFOV, cameraMaxFov, Time.deltaTime * 5);
            }
            else//油量没了
            {
                // Undoes everything UseFull changed: level, blur, flames, sound and the controller
                // stats, which are read again from the car's upgrade values rather than
                // subtracted.
                shakeWeight = 0;
                useFull = false;
                blurEffect.enabled = false;
                decliningrate = 0;
                playerCarController.maxspeed = CarManager.Instance.currentCar.CurrentMaxSpeed;
                playerCarController.engineTorque = CarManager.Instance.currentCar.CurrentAcc;
                playerCarController.brakeTorque = CarManager.Instance.currentCar.CurrentBrake;
                playerCarController.maxEngineRPM = maxEngineRPM;
                // Returns speedf to 150 from the 100 that UseFull sets.
                RCC_Camera.Instance.speedf = 150;
                playerCarController.Flame1.SetActive(false);
                playerCarController.Flame2.SetActive(false);
                useFullTime = 0;
                playerCarController.NOSSound.Stop();
            }
        }
        else
        {
            // Without boost the field of view eases back to 70.
            RCC_Camera.Instance.maximumFOV = Mathf.Lerp(RCC_Camera.Instance.maximumFOV, 70, Time.deltaTime * 5);
            // Drifting refills 2 units per second; the limit is tested before adding, so the
            // reserve can end slightly above 30, and a reserve already above 30 does not refill.
            if (playerCarController.driftingNow && fullTime < 30)
            {
                fullTime = fullTime + Time.deltaTime * 2;
            }
        }

    }
    GameObject RoadGameObject;
    private float leavetimer;
    private float shakeWeight;


    Vector3 shakeAngles = Vector3.zero;

    /// <summary>
    /// Returns true and clears leavetimer when all four wheels are airborne, so jumps never count
    /// as leaving the road, or when any wheel touches an object whose parent is RoadGameObject;
    /// touching only other surfaces returns false. Every surface a wheel touches needs a parent
    /// transform, because that parent is read without a check.
    /// </summary>
    private bool CheckPlay()
    {
        if (playerCarController.allWheelColliders[0].HitGameObject == null
            && playerCarController.allWheelColliders[1].HitGameObject == null
            && playerCarController.allWheelColliders[2].HitGameObject == null
            && playerCarController.allWheelColliders[3].HitGameObject == null)
        {
            leavetimer = 0;
            return true;
        }


        if ((playerCarController.allWheelColliders[0].HitGameObject != null && playerCarController.allWheelColliders[0].HitGameObject.transform.parent.gameObject == RoadGameObject)
            || (playerCarController.allWheelColliders[1].HitGameObject != null && playerCarController.allWheelColliders[1].HitGameObject.transform.parent.gameObject == RoadGameObject)
            || (playerCarController.allWheelColliders[2].HitGameObject != null && playerCarController.allWheelColliders[2].HitGameObject.transform.parent.gameObject == RoadGameObject)
            || (playerCarController.allWheelColliders[3].HitGameObject != null && playerCarController.allWheelColliders[3].HitGameObject.transform.parent.gameObject == RoadGameObject)
            )
        {
            leavetimer = 0;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Acts only with the manual gearbox, starting the controller's ChangingGear coroutine by name.
    /// Upshifts stop one below totalGears and wait while a change is running; while direction is -1
    /// an upshift selects gear 0. A downshift from gear 0 requests gear -1.
    /// </summary>
    public void ChangeGear(bool isUp)
    {
        if (!playerCarController.automaticGear)
        {
            if (playerCarController.currentGear < playerCarController.totalGears - 1 && !playerCarController.changingGear && isUp)
            {
                if (playerCarController.direction != -1)
                {
                    playerCarController.StartCoroutine("ChangingGear", playerCarController.currentGear + 1);
                }
                else
                {
                    playerCarController.StartCoroutine("ChangingGear", 0);
                }
            }
            if (playerCarController.currentGear >= 0 && !isUp)
            {
                playerCarController.StartCoroutine("ChangingGear", playerCarController.currentGear - 1);
            }
        }
    }


    public void SetCamera()
    {
        RCC_Camera.Instance.ChangeCamera();
    }

    /// <summary>
    /// Counts down by frame time: when the fraction of a second reaches 0 or below, one second is
    /// borrowed, e.g. 2:00 with 0.01 left and a 0.02 frame becomes 1:59 with 0.99. The minute and
    /// second labels are redrawn only when they change, the hundredths every frame, and the run
    /// ends once minutes fall below 0.
    /// </summary>
    private void CalculateAndUpdateTime()
    {

        if (start)
        {
            millisecond -= Time.deltaTime;
            if (millisecond <= 0)
            {
                millisecond++;
                second--;
                if (second < 0)
                {
                    minute--;
                    second = 59;
                    ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMinute.text = minute.ToString("00");
                    if (minute < 0)
                    {
                        GameOver();
                    }
                }
                ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtSecond.text = second.ToString("00");
            }
            ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMilliSecond.text = (millisecond * 100).ToString("00");
        }

    }

    /// <summary>
    /// A win pays a flat 1000 coins and a loss pays none; the panel is shown before the coins are
    /// added.
    /// </summary>
    private void ShowOverView()
    {
        OverArgs args = new OverArgs
        { isWin = isWin };
        if (args.isWin)
        {
            args.allCoins = 1000;
        }
        else
        {
            args.allCoins = 0;
        }
        ViewPresenterMono<OverViewPresenter, OverView>.Instance.Show(args);
        PlayerManager.Instance.AddCoins(args.allCoins);

    }

    /// <summary>
    /// Needs at least 2 units of reserve. Each call raises the boost level by one up to 2, adding
    /// 20 maxspeed, 1000 RPM, 3000 engine torque and 2000 brake torque per level, lighting one more
    /// flame and widening the target field of view to 75, then 90; at level 2 a call only restarts
    /// the NOS sound. Blur turns on only when the Blur setting is set.
    /// </summary>
    public void UseFull()
    {
        if (fullTime < 2)
        {
            return;
        }
        useFull = true;
        if (SetManager.Instance.Blur)
            blurEffect.enabled = true;

        playerCarController.NOSSound.volume = SetManager.Instance.SoundVolume;
        playerCarController.NOSSound.Play();
        if (decliningrate == 0)
        {
            decliningrate++;
            playerCarController.maxspeed += 20;
            playerCarController.maxEngineRPM += 1000;
            playerCarController.engineTorque += 3000;
            playerCarController.brakeTorque += 2000;
            playerCarController.Flame2.SetActive(true);
            cameraMaxFov = 75;
            RCC_Camera.Instance.speedf = 100;
            SoundManager.Instance.PlayAudio("Nos1");
        }
        else if (decliningrate == 1)
        {
            decliningrate++;
            playerCarController.maxspeed += 20;
            playerCarController.maxEngineRPM += 1000;
            playerCarController.engineTorque += 3000;
            playerCarController.brakeTorque += 2000;
            playerCarController.Flame1.SetActive(true);
            cameraMaxFov = 90;
            SoundManager.Instance.PlayAudio("Nos2");
        }
    }

    public void CheckPoint()
    {
        if (over)
            return;
        currentCheck++;

        // Each checkpoint refills the countdown to the map's full PassTime, so the time limit
        // applies to each segment.
        passTime = MapManager.Instance.currentMap.PassTime;
        minute = (int)passTime / 60;
        second = (int)(passTime - minute * 60);
        millisecond = 0f;
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMinute.text = minute.ToString("00");
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtSecond.text = second.ToString("00");
        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtMilliSecond.text = (millisecond * 100).ToString("00");

        ViewPresenterMono<GameViewPresenter, GameView>.Instance.ViewComponent.txtCheckPoint.text = currentCheck + "/" + checkNum;


        if (currentCheck == checkNum)
        {
            isWin = true;
            GameOver();
            //赢了
            if (MapManager.Instance.currentMap.CurrentLevel == MapManager.Instance.currentMap.MaxLevel)
            {
                MapManager.Instance.currentMap.MaxLevel++;
                MapManager.Instance.currentMap.CurrentLevel = MapManager.Instance.currentMap.MaxLevel;
            }
            else
            {
                MapManager.Instance.currentMap.CurrentLevel++;
            }

        }
    }
}
