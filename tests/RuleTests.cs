// Tests of the rules that the jobs rest on: the race clock, the road, checkpoints, nitro and
// pay-out, the cars' tables, best times, level pages, coins, the sign-in countdown, saved progress.
using System;
using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class RuleTests
{
    private static (string, string, string) Clock() => (Text("txtMinute"), Text("txtSecond"), Text("txtMilliSecond"));

    /// <summary>
    /// Parses an "h:m:s" string into total seconds, e.g. "22:29:50" gives 22*3600 + 29*60 + 50 =
    /// 80990; fewer than three parts or a non-number throws.
    /// </summary>
    private static int Seconds(string hms)
    {
        string[] p = hms.Split(':');
        return int.Parse(p[0]) * 3600 + int.Parse(p[1]) * 60 + int.Parse(p[2]);
    }

    [Fact]
    public void CountdownBorrowsSecondsAndMinutesThenTimesOut()
    {
        Start();
        Race(2);
        Run("touch CheckPoint1");
        Assert.Equal(("00", "59", "98"), Clock());
        Run("wait 0.5");
        Assert.Equal(("00", "59", "48"), Clock());
        Run("wait 0.5");
        Assert.Equal(("00", "58", "98"), Clock());
        // After 59.8 s in total, minute and second read 00 but the race goes on; it ends as a
        // defeat only once the remaining fraction has run out.
        Run("wait 58.8");
        Assert.Equal(("00", "00"), (Text("txtMinute"), Text("txtSecond")));
        Assert.False(Mgr.over);
        Run("wait 0.3");
        Assert.True(Mgr.over);
        Assert.Equal("Defeated", Text("OverView/txtTitle"));
    }

    [Fact]
    public void OffRoadEndsAfterHalfASecondButNotInTheAir()
    {
        Start();
        Race();
        // Each 0.4 s stretch on grass is cut off by road or by being airborne ("ground none"), so
        // it never adds up to the limit.
        Run("ground Grass; wait 0.4; ground RoadSurface; ground Grass; wait 0.4; ground none; ground Grass; wait 0.4");
        Assert.False(Mgr.over);
        Run("ground none; wait 2");
        Assert.False(Mgr.over);
        Run("ground Grass");
        // Only the fourth wheel is put on the road while the ground is grass, so one wheel on the
        // road is enough to keep the race going.
        Rcc.allWheelColliders[3].HitGameObject = Obj("RoadSurface");
        Run("wait 1");
        Assert.False(Mgr.over);
        Run("ground Water; wait 0.4");
        Assert.False(Mgr.over);
        // The 0.4 s and 0.2 s on water add up to 0.6 s, which passes the limit.
        Run("wait 0.2");
        Assert.True(Mgr.over);
        Assert.Equal("Defeated", Text("OverView/txtTitle"));
    }

    [Fact]
    public void CheckpointsCountOnceAndTheLastWinsAndAdvancesTheLevel()
    {
        Start();
        Race(2, 3);
        Run("touch CheckPoint1");
        Assert.Equal("1/3", Text("txtCheckPoint"));
        // Touching CheckPoint1 again does not count, so only CheckPoint2 moves the count to 2/3.
        Run("touch CheckPoint1; touch CheckPoint2");
        Assert.Equal("2/3", Text("txtCheckPoint"));
        Assert.False(Mgr.over);
        Run("touch CheckPoint3");
        Assert.Equal("Victory", Text("OverView/txtTitle"));
        Assert.Equal((3, 3), (TheMap.CurrentLevel, TheMap.MaxLevel));
        Run("click OverView/btnNext");
        // The next level starts with a fresh clock of 01:29 and four checkpoints.
        Assert.Equal(("01", "29", "0/4"), (Text("txtMinute"), Text("txtSecond"), Text("txtCheckPoint")));
        Run("touch CheckPoint1; touch CheckPoint2; touch CheckPoint3");
        Assert.False(Mgr.over);
        Run("touch CheckPoint4");
        Assert.Equal((4, 4), (TheMap.CurrentLevel, TheMap.MaxLevel));
        // The top level is saved under the key with map index 0 appended.
        Assert.Equal(4, PreviewLabs.PlayerPrefs.GetInt(Map.STR_MAXLEVEL + 0, 0));
    }

    [Fact]
    public void NitroStacksTwoLevelsDrainsRestoresAndDriftRefills()
    {
        Start();
        Race();
        Run("ground RoadSurface; press btnFullG");
        float reserve = Mgr.fullTime;
        Run("wait 1");
        Assert.InRange(Mgr.fullTime, reserve - 1.51f, reserve - 1.49f);
        Run("release btnFullG; press btnFullG; release btnFullG; press btnFullG");
        Assert.Equal(2, Mgr.decliningrate);
        Assert.Equal((180f, 9000f, 8000f, 9000f), (Rcc.maxspeed, Rcc.engineTorque, Rcc.brakeTorque, Rcc.maxEngineRPM));
        Assert.Equal(100, RCC_Camera.Instance.speedf);
        reserve = Mgr.fullTime;
        Run("wait 1");
        Assert.InRange(Mgr.fullTime, reserve - 3.01f, reserve - 2.99f);
        Assert.InRange(RCC_Camera.Instance.maximumFOV, 85, 90);
        // After release, the level falls back to 0 within 1.5 s, and the base figures, camera
        // speed and effects return.
        Run("release btnFullG; wait 1.5");
        Assert.Equal(0, Mgr.decliningrate);
        Assert.Equal((140f, 3000f, 4000f, 7000f), (Rcc.maxspeed, Rcc.engineTorque, Rcc.brakeTorque, Rcc.maxEngineRPM));
        Assert.Equal(150, RCC_Camera.Instance.speedf);
        Assert.False(Rcc.NOSSound.isPlaying || Rcc.Flame1.activeSelf || Rcc.Flame2.activeSelf);
        // A reserve of 1.99 is too small to start nitro, while the car test shows that 2.1 is
        // enough.
        Mgr.fullTime = 1.99f;
        Run("press btnFullG");
        Assert.Equal(0, Mgr.decliningrate);
        Assert.Equal(140, Rcc.maxspeed);
        // Steering for 2 s narrows the field of view and refills the reserve by 2 s per second.
        Run("press btnSteerLeft; wait 2");
        Assert.True(RCC_Camera.Instance.maximumFOV < 71);
        reserve = Mgr.fullTime;
        Run("wait 1");
        Assert.InRange(Mgr.fullTime, reserve + 1.99f, reserve + 2.01f);
        // The reserve stops at 31 and does not grow past it.
        Mgr.fullTime = 31;
        Run("wait 0.5");
        Assert.Equal(31, Mgr.fullTime);
    }

    [Fact]
    public void AWinPaysOnceWhateverFollowsOnTheResults()
    {
        Start();
        Race();
        int coins = Me.Coins;
        Run("touch CheckPoint1; touch CheckPoint2; ground Grass; wait 31; touch Water");
        Assert.Equal(coins + 1000, Me.Coins);
        Assert.Equal(("Victory", "1000"), (Text("OverView/txtTitle"), Text("txtCoins")));
        Assert.Equal(coins + 1000, PreviewLabs.PlayerPrefs.GetInt(Player.STR_COINS, 0));
    }

    [Fact]
    public void CarStatsAndPricesFollowTheirLevels()
    {
        Start();
        Car car3 = CarManager.Instance.carList[3];
        Assert.Equal((146f, 151f, 2000, 20000), (car3.CurrentMaxSpeed, car3.NextMaxSpeed, car3.NextSpeedCoins, car3.price));
        Car car = CarManager.Instance.carList[16];
        (car.SpeedLevel, car.BrakeLevel, car.FuelLevel, car.AccLevel) = (4, 1, 2, 3);
        Assert.Equal((250f, 8700f, 28f, 8400f), (car.CurrentMaxSpeed, car.CurrentBrake, car.CurrentFuel, car.CurrentAcc));
        Assert.Equal((8800f, 30f, 8500f), (car.NextBrake, car.NextFuel, car.NextAcc));
        Assert.Equal((18000, 30000, 30000), (car.NextBrakeCoins, car.NextFuelCoins, car.NextAccCoins));
        Assert.Equal(4, PreviewLabs.PlayerPrefs.GetInt(Car.INT_SPEEDLEVEL + 16, 0));
        // A balance of exactly 600000 buys car 16 and leaves 0.
        Me.Coins = 600000;
        CarManager.Instance.currentCar = car;
        Run("click btnPlay; click btnSignClose; click btnBuyCar");
        Assert.Equal(0, Me.Coins);
        Assert.Equal(("250", "8700", "28", "8400"), (Text("txtMaxSpeed"), Text("txtBrake"), Text("txtMaxFuel"), Text("txtAcc")));
        // The 1.2 s wait lets the race scene load with the bought car.
        Run("click btnNext; click MapView/btnPlay; wait 1.2");
        Assert.Equal("Car16", Rcc.name);
        Assert.Equal((250f, 8700f, 8400f, 28f), (Rcc.maxspeed, Rcc.brakeTorque, Rcc.engineTorque, Mgr.fullTime));
        Mgr.fullTime = 2.1f;
        // Nitro on this car leaves its speed, brake and torque unchanged.
        Run("press btnFullG; wait 1.5");
        Assert.Equal((250f, 8700f, 8400f), (Rcc.maxspeed, Rcc.brakeTorque, Rcc.engineTorque));
    }

    [Fact]
    public void BestValuesKeepTheFirstAndThenOnlyLowerOnes()
    {
        Start();
        Map map = TheMap;
        (map.BestMinute, map.BestSecond, map.BestMillisecond) = (1, 20, 0.5f);
        (map.BestMinute, map.BestSecond, map.BestMillisecond) = (2, 30, 0.7f);
        (map.BestMinute, map.BestSecond, map.BestMillisecond) = (1, 30, 0.2f);
        Assert.Equal((1, 20, 0.5f), (map.BestMinute, map.BestSecond, map.BestMillisecond));
        (map.BestMinute, map.BestSecond, map.BestMillisecond) = (0, 10, 0.2f);
        Assert.Equal((0, 10, 0.2f), (map.BestMinute, map.BestSecond, map.BestMillisecond));
        (map.BestMinute, map.BestSecond, map.BestMillisecond) = (1, 5, 0.1f);
        Assert.Equal((0, 10, 0.2f), (map.BestMinute, map.BestSecond, map.BestMillisecond));
        // A default of -1 makes the check fail if the second was never saved.
        Assert.Equal(10, PreviewLabs.PlayerPrefs.GetInt(Map.STR_BESTSECOND + 0, -1));
    }

    [Fact]
    public void LevelPagesOpenOnTheTopLevelAndOnlyUnlockedLevelsClick()
    {
        Start();
        TheMap.MaxLevel = 12;
        Run("click btnPlay; click btnSignClose; click btnBuyCar; click btnNext");
        Assert.Equal(("11", "20"), (Text("txt0"), Text("txt9")));
        Assert.True(On("btn0") && On("btn1"));
        Assert.False(On("btn2"));
        Run("click btn0");
        Assert.Equal(11, TheMap.CurrentLevel);
        // The first press goes to the page of levels 1–10, and the second stays on it, because
        // paging stops at the first page.
        Run("click btnPreLevel; click btnPreLevel");
        Assert.Equal("1", Text("txt0"));
        Assert.True(On("btn0") && On("btn9"));
        Run("click btn9");
        Assert.Equal(10, TheMap.CurrentLevel);
        // Paging forward is not limited, but no button past the top level is active.
        Run("click btnNextLevel; click btnNextLevel");
        Assert.Equal("21", Text("txt0"));
        Assert.False(On("btn0"));
        // A top level of 10 opens the page of levels 1–10 with btn9 as the top button. A top level
        // of 11 opens the page of levels 11–20 with btn0 as the top button and btn1 off. For top 9
        // there is no next button to check.
        foreach (var (max, first, top) in new[] { (10, "1", 9), (11, "11", 0) })
        {
            TheMap.MaxLevel = max;
            Run("click btnBack; click btnNext");
            Assert.Equal(first, Text("txt0"));
            Assert.True(On("btn" + top));
            Assert.True(top == 9 || !On("btn" + (top + 1)));
        }
    }

    [Fact]
    public void GetCoinsSpendsOnlyWhatThePlayerHas()
    {
        Start();
        Me.Coins = 50;
        Assert.False(PlayerManager.Instance.GetCoins(51));
        Assert.Equal(50, Me.Coins);
        Assert.True(PlayerManager.Instance.GetCoins(50));
        Assert.Equal(0, Me.Coins);
        Assert.Equal(0, PreviewLabs.PlayerPrefs.GetInt(Player.STR_COINS, -1));
    }

    [Fact]
    public void SignInCountsDownToADayAfterTheLast()
    {
        Start();
        Run("click btnPlay; click btnSignClose");
        // The day's label counts down 86400 - ago seconds, with up to 2 s of lag allowed. For
        // example, an ago of 50000 leaves 36400, shown as "10:06:40", and the next day's label
        // shows one day more.
        foreach (var (ago, day) in new[] { (3600, 1), (5410, 2), (10, 3), (50000, 6) })
        {
            SignedAgo(ago, day);
            CarsViewPresenter.Instance.ShowSign();
            int left = Seconds(Text("txtSign" + day));
            Assert.InRange(left, 86400 - ago - 2, 86400 - ago);
            Assert.False(Shown("btnSign" + day));
            Assert.True(Shown("imgGetSign" + (day - 1)));
            if (day < 6)
                Assert.Equal(left + 86400, Seconds(Text("txtSign" + (day + 1))));
            Run("wait 1");
            Assert.Equal(left - 1, Seconds(Text("txtSign" + day)));
            Run("click btnSignClose");
        }
        // Once more than a day (90000 s) has passed, CheckTime reports true.
        SignedAgo(90000, 1);
        Assert.True(CarsViewPresenter.Instance.CheckTime());
    }

    [Fact]
    public void SettingsSurviveQuittingFromTheMenu()
    {
        // Both runs share one temporary folder, so the second run sees what the first one saved.
        string dir = Directory.CreateTempSubdirectory().FullName;
        string first = JobTests.Play(dir, "click btnPlay; click btnSignClose; click btnSet; click btnBlur; pick dropCamera 2; pick dropControl 1; "
            + "slide musicSlider 0.3; slide soundSlider 0.4; click btnClose; click btnBack; click btnExit; click btnYes; show");
        // The first run quits from the menu before "show", so its output has no garage line.
        Assert.DoesNotContain("scene Garage", first);
        string[] shown = JobTests.Play(dir, "click btnPlay; click btnSet; show").Split('\n');
        // The second run finds the music volume, blur, camera, control and slider values that the
        // first run set.
        Assert.Contains("vol 0.3", Array.Find(shown, l => l.StartsWith("scene Garage")));
        string set = Array.Find(shown, l => l.StartsWith("SetView:"));
        Assert.Contains("(imgBlur)", set);
        Assert.Contains("dropCamera=2 dropControl=1 musicSlider=0.3 soundSlider=0.4", set);
    }
}
