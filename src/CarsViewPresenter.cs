/*
 * Drives the car-selection screen. It answers view events by switching panels, cycling through
 * cars and buying them, and passes the remaining buttons on to GameManager calls. The displayed
 * car, coins and lock state are pushed into ViewComponent from CarManager and PlayerManager;
 * CarManager's currentCar is the shared selection. It also runs a daily sign-in reward: the last
 * claim time is stored field by field on the player, CheckTime compares it with the clock, and
 * GetSignAward grants coins by day index and restarts the view's countdown.
 */
using UnityEngine;
using System;

public class CarsViewPresenter : ViewPresenterMono<CarsViewPresenter, CarsView>
{
    public int carid;

    #region 实现父类的抽象方法
    /// <summary>
    /// Sets the global state to car selection and refreshes the car and the coins. BGM0 is started
    /// only when another clip is loaded, so reopening the panel does not restart the track.
    /// </summary>
    public override void ShowPanel()
    {
        base.ShowPanel();
        GameMgr.Instance.GameState = GameState.CARSSELECT;
        ShowCurrCar();
        UpdateCoin();
        if (SoundManager.Instance != null && SoundManager.Instance.musicAudioSource.clip.name != "BGM0")
            SoundManager.Instance.PlayBGM("BGM0");
        // With menuBack true, a later MenuViewPresenter.ShowPanel shows the menu itself instead of
        // redirecting here.
        GameMgr.Instance.menuBack = true;
        // ShowSign sets isShowSign to true, so the sign-in panel opens automatically only while
        // that flag is still false.
        if (!GameMgr.Instance.isShowSign)
            ShowSign();
    }
    /// <summary>
    /// Only Sign reads the payload. For Sign, o must be a boxed int, or the unboxing cast throws
    /// InvalidCastException.
    /// </summary>
    protected override void Execute(ViewEvent ve, object o)
    {
        switch (ve)
        {
            case ViewEvent.Back:
                HidePanel();
                ViewPresenterMono<MenuViewPresenter, MenuView>.Instance.ShowPanel();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Next:
                // Opens level selection on the map panel, whose ShowPanel hides this one, and then
                // shows the promotion panel on top.
                ViewPresenterMono<MapViewPresenter, MapView>.Instance.ShowSelectGameLevel();
                SoundManager.Instance.PlayAudio("TapOK");
                ViewPresenterMono<PopularizeViewPresenter, PopularizeView>.Instance.ShowPanel();
                break;
            case ViewEvent.PreCar:
                ShowPreCar();
                SoundManager.Instance.PlayAudio("TapLightly");
                break;
            case ViewEvent.NextCar:
                ShowNextCar();
                SoundManager.Instance.PlayAudio("TapLightly");
                break;
            case ViewEvent.BuyCar:
                BuyCar();
                break;
            case ViewEvent.FreeCoins:
                // Only the coins button sets adGetType before asking for the reward. FreeTickets
                // calls the same method without setting it.
                GameMgr.adGetType = AdGetType.Coins;
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.FreeTickets:
                GameManager.GetFreeCoint();
                break;
            case ViewEvent.Rate:
                GameManager.RateGame();
                break;
            case ViewEvent.Share:
                GameManager.ShareOther();
                break;
            case ViewEvent.Rank:
                GameManager.ShowLeaderboardsRequested(MapManager.Instance.currentMap.MaxLevel, 1);
                break;
            case ViewEvent.Achievement:
                GameManager.ShowAchievementsRequested(MapManager.Instance.currentMap.MaxLevel);
                break;
            case ViewEvent.Set:
                ViewPresenterMono<SetViewPresenter, SetView>.Instance.ShowSetting();
                SoundManager.Instance.PlayAudio("click");
                break;
            case ViewEvent.Game1:
                GameManager.OpenDownload("com.highway.fast.race.car");
                break;
            case ViewEvent.Sign:
                int day = (int)o;
                GetSignAward(day);
                SoundManager.Instance.PlayAudio("click");
                break;
        }
    }
    #endregion

    #region 展示车辆，解锁车辆
    /// <summary>
    /// 展示当前小车
    /// </summary>
    public void ShowCurrCar()
    {
        ShowCar(CarManager.Instance.currentCar.id, CarManager.Instance.currentCar);
    }

    /// <summary>
    /// 显示下一辆小车
    /// </summary>
    void ShowNextCar()
    {
        // C# evaluates arguments left to right, so GetNextCar runs before currentCar is read for
        // the info. This passes true as the direction flag, and ShowPreCar passes false.
        ShowCar(CarManager.Instance.GetNextCar().id, CarManager.Instance.currentCar, true);
    }

    void ShowPreCar()
    {
        ShowCar(CarManager.Instance.GetPreCar().id, CarManager.Instance.currentCar, false);
    }
    void ShowCar(int id, Car carInfo)
    {
        ViewComponent.ShowCar(id);
        ViewComponent.UpdateInfo(carInfo);
    }

    void ShowCar(int id, Car carInfo, bool next)
    {
        ViewComponent.ShowCar(id, next);
        ViewComponent.UpdateInfo(carInfo);
    }
    /// <summary>
    /// 刷新显示玩家金币
    /// </summary>
    public void UpdateCoin()
    {
        ViewComponent.UpdatePlayerCoin(PlayerManager.Instance.player.Coins);
    }

    void UpdateCurrLock()
    {
        // Copies the current car's Locked flag into the view.
        ViewComponent.Lock = CarManager.Instance.currentCar.Locked;
    }

    /// <summary>
    /// Unlocks the current car. When CoinsOrDia is true, the price is checked first. For example,
    /// with 3000 coins and a price of 5000, it shows "NOT Enough Coins" and returns with the car
    /// still locked. With 8000 coins it deducts down to 3000 and refreshes the label. When
    /// CoinsOrDia is false, no coins are checked or deducted.
    /// </summary>
    void BuyCar()
    {
        if (CarManager.Instance.currentCar.CoinsOrDia)
        {
            if (PlayerManager.Instance.player.Coins < CarManager.Instance.currentCar.price)
            {
                ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("NOT Enough Coins");
                return;
            }
            PlayerManager.Instance.player.Coins -= CarManager.Instance.currentCar.price;

            UpdateCoin();
        }
        CarManager.Instance.currentCar.Locked = false;
        UpdateCurrLock();

        ViewPresenterMono<TipViewPresenter, TipView>.Instance.UpdateTipMessage("Unlock Success");
        SoundManager.Instance.PlayAudio("CarUnlock");
    }
    #endregion

    #region 签到

    public void UpdateSignTime()
    {
        // Saves the current local time on the player as six separate fields. ShowSign and
        // CheckTime read them back as the last claim time.
        DateTime dt = DateTime.Now;
        //年
        PlayerManager.Instance.player.Year = dt.Year;
        //月
        PlayerManager.Instance.player.Month = dt.Month;
        //日
        PlayerManager.Instance.player.Day = dt.Day;
        //小时
        PlayerManager.Instance.player.Hour = dt.Hour;
        //分
        PlayerManager.Instance.player.Minute = dt.Minute;
        //秒
        PlayerManager.Instance.player.Second = dt.Second;
    }
    public void GetSignAward(int day)
    {
        // Counts the claim and stamps the claim time before refreshing the view, so CheckTime
        // measures from this claim.
        PlayerManager.Instance.player.SignDay++;
        UpdateSignTime();
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay,CheckTime(), DateTime.Now);
        ViewComponent.StartUpdateSignTime();
        // The day value picks the reward: 1 through 6 give 2000, 5000, 7000, 10000, 12000 and
        // 15000 coins. A value of 0, or any other value, gives nothing but still counts as a claim
        // above.
        switch (day)
        {
            case 0:
                break;
            case 1:
                PlayerManager.Instance.AddCoins(2000);
                break;
            case 2:
                PlayerManager.Instance.AddCoins(5000);
                break;
            case 3:
                PlayerManager.Instance.AddCoins(7000);
                break;
            case 4:
                PlayerManager.Instance.AddCoins(10000);
                break;
            case 5:
                PlayerManager.Instance.AddCoins(12000);
                break;
            case 6:
                PlayerManager.Instance.AddCoins(15000);
                break;
            default:
                break;
        }
        // Refreshes after AddCoins so the label includes the reward.
        UpdateCoin();
    }
    public void ShowSign()
    {
        GameMgr.Instance.isShowSign = true;
        // Rebuilds the last claim time from the saved fields and passes it to the view along with
        // the claim count and whether a claim is allowed now.
        DateTime lastSign = new DateTime(PlayerManager.Instance.player.Year, PlayerManager.Instance.player.Month, PlayerManager.Instance.player.Day, PlayerManager.Instance.player.Hour, PlayerManager.Instance.player.Minute, PlayerManager.Instance.player.Second);
        ViewComponent.ShowSign(PlayerManager.Instance.player.SignDay,CheckTime(), lastSign);
        ViewComponent.StartUpdateSignTime();
    }
    public bool CheckTime()
    {
        //返回false,安装时间计时，不可领取
        //返回true,可领取
        DateTime sysTime = DateTime.Now;
        // Compares the saved fields with DateTime.Now. A later year or a later month returns true
        // at once; otherwise only a later day can return true.
        if (sysTime.Year > PlayerManager.Instance.player.Year)
        {
            return true;
        }
        if (sysTime.Month > PlayerManager.Instance.player.Month)
        {
            return true;
        }
        if (sysTime.Day > PlayerManager.Instance.player.Day)
        {
            // Adds the hours left in the claim day to the hours elapsed today, plus 24 for each
            // whole day between. Example: a claim on day 10 at 20:30:15, checked on day 11. Then
            // lostH = 4 and todayH = 20 + 24*0 = 20, for a sum of 24. The code falls through to
            // minutes and then seconds, so it returns true from 20:30:16 on.
            int lostH = 24 - PlayerManager.Instance.player.Hour;
            int todayH = sysTime.Hour + 24 * (sysTime.Day - PlayerManager.Instance.player.Day - 1);
            if (lostH + todayH > 24)
            {
                return true;
            }
            if (lostH + todayH == 24)
            {
                if (sysTime.Minute > PlayerManager.Instance.player.Minute)
                {
                    return true;
                }
                if (sysTime.Minute == PlayerManager.Instance.player.Minute)
                {
                    if (sysTime.Second > PlayerManager.Instance.player.Second)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    #endregion
}
