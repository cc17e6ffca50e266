// One test for each job of shared/jobs.md, played the way the example program plays it.
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game;

public class JobTests
{
    private const string Own = "com.extreme.racer.off.road.cars";

    /// <summary>
    /// Splitting on the part gives one more piece than there are non-overlapping matches: "ab ab"
    /// split on "ab" gives three pieces, so the count is 2.
    /// </summary>
    internal static int Count(string text, string part) => text.Split(part).Length - 1;

    /// <summary>Runs the example program on the commands with its saved progress in dir.</summary>
    internal static string Play(string dir, string commands)
    {
        // Runs the built example as a separate process, so it gets a real restart with none of the
        // in-process statics that Game.Start resets.
        var start = new ProcessStartInfo("dotnet", Path.Combine(System.AppContext.BaseDirectory, "Example.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        // Pointing XDG_DATA_HOME at dir makes both runs in J18 read and write the same saved
        // progress, as Game.Start does with its own temporary folder.
        start.Environment["XDG_DATA_HOME"] = dir;
        using Process p = Process.Start(start);
        // Only "; " with its space becomes a line break here, unlike Game.Run, which splits on ';'
        // and trims. Closing input afterwards gives the program its end of commands, so it can
        // finish.
        p.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
        p.StandardInput.Close();
        // Reading all output before WaitForExit keeps a full output pipe from stalling the child
        // while the parent waits on it.
        string output = p.StandardOutput.ReadToEnd();
        p.WaitForExit();
        return output;
    }

    [Fact]
    public void J01_StartMakesTheManagersOnceAndShowsTheMenu()
    {
        Assert.Contains("SDK: package set to " + Own, Start());
        // Seventeen cars with ids 0 to 16, so the last one is named Car16, and the first is
        // selected on a fresh start.
        Assert.Equal(17, CarManager.Instance.carList.Count);
        Assert.Equal("Car16", CarManager.Instance.carList[16].name);
        Assert.Same(CarManager.Instance.carList[0], CarManager.Instance.currentCar);
        Assert.Equal(1000, Me.Coins);
        Assert.Equal(80, MapManager.Instance.mapList.Count);
        // The implementation behind GameInterface sits in a private static field named current, so
        // it is read by reflection.
        var imp = typeof(GameInterface).GetField("current", BindingFlags.NonPublic | BindingFlags.Static);
        Assert.IsType<GameInterfaceImp>(imp.GetValue(null));
        Assert.True(Shown("MenuPanel"));
        Text play = Obj("txtPlay").GetComponent<Text>();
        int size = play.fontSize;
        Run("wait 0.2");
        // The play label's font size animates: after 0.2 s it must differ from its starting size
        // and lie between 26 and 35.
        Assert.InRange(play.fontSize, 26, 35);
        Assert.NotEqual(size, play.fontSize);
        Assert.Equal("BGM0", SoundManager.Instance.musicAudioSource.clip.name);
        Assert.True(SoundManager.Instance.musicAudioSource.isPlaying);

        // Each manager is captured before a Garage reload. The 0.1 s wait lets the deferred scene
        // load run, and the same instances must come back afterwards, so none is rebuilt.
        object[] managers = { GameContext.gameContext, CarManager.Instance, PlayerManager.Instance, SetManager.Instance, MapManager.Instance, Mgr, ResManager.Instance, SoundManager.Instance };
        SceneManager.LoadScene("Garage");
        Run("wait 0.1");
        Assert.Equal(managers, new object[] { GameContext.gameContext, CarManager.Instance, PlayerManager.Instance, SetManager.Instance, MapManager.Instance, Mgr, ResManager.Instance, SoundManager.Instance });
        // Unity's Object converts to bool as "not null and not destroyed", and the Single check
        // rules out a second GameContext made by the reload.
        Assert.True(GameContext.gameContext);
        Assert.Single(Object.FindObjectsOfType<GameContext>());
        Assert.True(Shown("MenuPanel"));
    }

    [Fact]
    public void J02_MainMenu()
    {
        Start();
        Assert.Contains("SDK: open store page " + Own + " to rate", Run("click btnRate"));
        Assert.Contains("SDK: share store page " + Own, Run("click btnShare"));
        string sdk = Run("click btnGame1; click btnGame2");
        // The menu's btnGame1 and btnGame2 both open the same store page, so the two clicks must
        // print it twice.
        Assert.Equal(2, Count(sdk, "SDK: open store page com.criminalschase.police"));
        Run("click btnMore");
        Assert.Equal("MORE", Text("ShareView/txtTitle"));
        Assert.False(Shown("btnYes"));
        sdk = Run("click btnLeft; click btnRight; click btnClose");
        Assert.Contains("SDK: open store page com.highway.speed.fast.car.race", sdk);
        Assert.Contains("SDK: open store page com.fast.racer.cars", sdk);
        Assert.False(Shown("SharePanel"));
        Assert.Contains("SDK: exit requested", Run("click btnExit"));
        Assert.Equal("QUIT", Text("ShareView/txtTitle"));
        Run("click btnNo");
        Assert.False(Shown("SharePanel"));
        // Answering no closes the quit dialog without quitting. Only btnExit followed by btnYes
        // sets Engine.Quitting, which is why a fresh Start follows.
        Assert.False(Engine.Quitting);
        Run("click btnExit; click btnYes");
        Assert.True(Engine.Quitting);
        Start();
        Run("click btnPlay");
        Assert.True(Shown("CarsPanel"));
        Assert.False(Shown("MenuPanel"));
    }

    [Fact]
    public void J03_BrowseCars()
    {
        Start();
        // The first garage visit shows the daily sign-in dialog (see J06), so btnSignClose
        // dismisses it. The 0.4 s wait lets the car switch complete before the checks.
        Run("click btnPlay; click btnSignClose; click btnNextCar; wait 0.4");
        Assert.Equal(1, CarManager.Instance.currentCar.id);
        Transform carPos = Obj("CarPos").transform;
        // CarPos holds exactly one child, so showing a new car replaces the previous model rather
        // than adding to it.
        Assert.Equal(1, carPos.childCount);
        Assert.Equal("Car1", carPos.GetChild(0).name);
        // A y angle of at least 1 shows the car stand has turned during the wait.
        Assert.InRange(carPos.localEulerAngles.y, 1f, 360f);
        Assert.Equal("Car1", Text("txtCarName"));
        Assert.Equal("10000", Text("txtCarCoin"));
        Assert.Equal(new[] { "142", "3500", "4200", "9" }, new[] { Text("txtMaxSpeed"), Text("txtAcc"), Text("txtBrake"), Text("txtMaxFuel") });
        // The bars are fractions of fixed maxima: speed 142/300 ≈ 0.473 and fuel 9/30 = 0.3.
        Assert.Equal(142 / 300f, Obj("imgSpeed").GetComponent<Image>().fillAmount);
        Assert.Equal(9 / 30f, Obj("imgFuel").GetComponent<Image>().fillAmount);
        Assert.True(Shown("Lock"));
        Assert.False(On("btnNext"));
        // Going back twice from Car1 reaches Car0 and then wraps around to the last car, Car16.
        Run("click btnPreCar; wait 0.4; click btnPreCar; wait 0.4");
        Assert.Equal("Car16", Text("txtCarName"));
        Assert.Equal("600000", Text("txtCarCoin"));
        Assert.Equal("Car16", carPos.GetChild(0).name);
    }

    [Fact]
    public void J04_UnlockACar()
    {
        Start();
        Me.Coins = 25000;
        Run("click btnPlay; click btnSignClose; click btnNextCar; wait 0.4; click btnBuyCar");
        Car car = CarManager.Instance.currentCar;
        // 25000 less Car1's price of 10000 leaves 15000.
        Assert.Equal(15000, Me.Coins);
        Assert.False(car.Locked);
        // GetBool with a default of true returning false shows the unlock was saved under
        // STR_CARACTIVE plus the car id.
        Assert.False(PreviewLabs.PlayerPrefs.GetBool(Car.STR_CARACTIVE + 1, true));
        Assert.Equal("Unlock Success", Text("txtMessage"));
        Assert.Equal("15000", Text("CarsView/txtPlayerCoins"));
        Assert.False(Shown("Lock"));
        Assert.True(On("btnNext"));
        Run("click btnBuyCar");
        // Buying a car that is already unlocked charges nothing.
        Assert.Equal(15000, Me.Coins);
        Run("click btnNextCar; wait 0.4; click btnNextCar; wait 0.4; click btnBuyCar");
        // Two more steps reach Car3. Its purchase fails with 15000 coins, leaving the coins, the
        // lock and the disabled btnNext as they were.
        Assert.Equal("NOT Enough Coins", Text("txtMessage"));
        Assert.Equal(15000, Me.Coins);
        Assert.True(CarManager.Instance.currentCar.Locked);
        Assert.False(On("btnNext"));
    }

    [Fact]
    public void J05_FreeCoins()
    {
        Start();
        Run("click btnPlay; click btnSignClose");
        Assert.Contains("SDK: rewarded ad played to the end, reward 500", Run("click btnGetFreeCoins"));
        // 1000 starting coins plus the 500 reward gives 1500, and both the car view and the map
        // view refresh their coin labels.
        Assert.Equal(1500, Me.Coins);
        Assert.Equal("Got 500 Coins.", Text("txtMessage"));
        Assert.Equal("1500", Text("CarsView/txtPlayerCoins"));
        Assert.Equal("1500", Text("MapView/txtPlayerCoins"));
    }

    [Fact]
    public void J06_DailySignIn()
    {
        Start();
        Run("click btnPlay");
        Assert.True(Shown("imgSign"));
        // With no saved sign-in, only the day-0 button is offered.
        Assert.True(Shown("btnSign0"));
        Assert.False(Shown("btnSign1"));
        Run("click btnSign0");
        Assert.Equal(1, Me.SignDay);
        Assert.Equal(System.DateTime.Now.Day, Me.Day);
        // Signing day 0 records today and sets SignDay to 1 but adds no coins, leaving 1000.
        Assert.Equal(1000, Me.Coins);
        Run("click btnSignClose; click btnBack; click btnPlay");
        // Re-entering the garage on the same day does not show the dialog again.
        Assert.False(Shown("imgSign"));

        Start();
        // A sign-in of one day, last made 25 hours ago, makes day 1 due. Claiming it adds 2000
        // coins (1000 to 3000) and raises SignDay to 2.
        SignedAgo(25 * 3600, 1);
        Run("click btnPlay");
        Assert.True(Shown("imgGetSign0"));
        Run("click btnSign1");
        Assert.Equal(3000, Me.Coins);
        Assert.Equal(2, Me.SignDay);
        Assert.Equal("3000", Text("CarsView/txtPlayerCoins"));
        Assert.True(Shown("imgGetSign1"));
        Assert.False(Shown("btnSign2"));
        Run("wait 2");
        // After claiming, day 2 counts down from 24 hours. Two seconds of waiting shows 23:59:58,
        // or 23:59:57 if a second boundary falls between the claim and the read.
        Assert.Contains(Text("txtSign2"), new[] { "23:59:58", "23:59:57" });
        Run("click btnSignClose");
        Assert.False(Shown("imgSign"));
        Assert.True(Shown("CarPos"));
    }

    [Fact]
    public void J07_GarageLinks()
    {
        Start();
        TheMap.MaxLevel = 3;
        Run("click btnPlay; click btnSignClose");
        string sdk = Run("click btnRate; click btnShare; click btnRank; click btnLevel; click btnGame1; click btnGame2");
        Assert.Contains("SDK: open store page " + Own + " to rate", sdk);
        Assert.Contains("SDK: share store page " + Own, sdk);
        // With MaxLevel set to 3, the leaderboard score and the achievement level both report 3.
        Assert.Contains("SDK: show leaderboard 1 with score 3", sdk);
        Assert.Contains("SDK: show achievements for level 3", sdk);
        // As in the menu, the garage's two game buttons share one store page, but it is a
        // different page from the menu's.
        Assert.Equal(2, Count(sdk, "SDK: open store page com.highway.fast.race.car"));
        Run("click btnBack");
        Assert.True(Shown("MenuPanel"));
        Assert.False(Shown("CarsPanel"));
    }

    [Fact]
    public void J08_Settings()
    {
        Start();
        Run("click btnPlay; click btnSignClose; click btnSet");
        Assert.True(Shown("imgSet"));
        Assert.True(Shown("imgSound"));
        Assert.False(Shown("imgBlur"));
        Run("click btnSound; click btnBlur; pick dropCamera 2; pick dropControl 1; slide musicSlider 0.3; slide soundSlider 0.4");
        Assert.True(SetManager.Instance.Mute);
        Assert.True(SoundManager.Instance.musicAudioSource.mute);
        Assert.False(Shown("imgSound"));
        Assert.True(SetManager.Instance.Blur);
        Assert.True(Shown("imgBlur"));
        Assert.Equal(2, SetManager.Instance.CameraPoint);
        Assert.Equal(1, SetManager.Instance.ControlType);
        Assert.Equal(0.3f, SoundManager.Instance.musicAudioSource.volume);
        Assert.Equal(0.4f, SoundManager.Instance.btnAudioSource.volume);
        Assert.Equal(1f, SetManager.Instance.MusicVolume);
        Run("click btnClose");
        Assert.False(Shown("SetPanel"));
        Assert.Equal(0.3f, SetManager.Instance.MusicVolume);
        Assert.Equal(0.4f, SetManager.Instance.SoundVolume);
        Run("click btnSet");
        Assert.Equal(2, Obj("dropCamera").GetComponent<Dropdown>().value);
        Assert.Equal(1, Obj("dropControl").GetComponent<Dropdown>().value);
        Assert.Equal(0.3f, Obj("musicSlider").GetComponent<Slider>().value);
        Assert.Equal(0.4f, Obj("soundSlider").GetComponent<Slider>().value);
        Assert.False(Shown("imgSound"));
        Assert.True(Shown("imgBlur"));
    }

    [Fact]
    public void J09_LevelSelect()
    {
        Start();
        TheMap.MaxLevel = 3;
        TheMap.CurrentLevel = 3;
        // The helper's sequence: btnBuyCar on the already owned first car, then btnNext to the
        // level list. The promo panel opens on this first entry.
        Run("click btnPlay; click btnSignClose; click btnBuyCar; click btnNext");
        Assert.True(Shown("MapPanel"));
        Assert.False(Shown("CarsPanel"));
        Assert.True(Shown("PopularizePanel"));
        // Level buttons come in pages of ten: btn0 shows level 1, and after btnNextLevel it shows
        // 11.
        Assert.Equal("1", Text("txt0"));
        Assert.True(On("btn2"));
        // With MaxLevel 3, btn0 to btn2 (levels 1 to 3) are enabled and btn3 (level 4) is not. On
        // the next page btn0 (level 11) is disabled too.
        Assert.False(On("btn3"));
        Run("click btnNextLevel");
        Assert.Equal("11", Text("txt0"));
        Assert.False(On("btn0"));
        // btn1 on the first page selects level 2.
        Run("click btnPreLevel; click btn1");
        Assert.Equal(2, TheMap.CurrentLevel);
        Assert.Contains("to rate", Run("click btnRate"));
        Assert.Contains("SDK: share store page", Run("click btnShare"));
        // The loop makes entries 2, 3 and 4 of the level list. The promo panel opens on the first
        // three entries only, so it is missing when shown is 4.
        for (int shown = 2; shown <= 4; shown++)
        {
            Run("click PopularizeView/btnClose; click btnBack");
            Assert.True(Shown("CarsPanel"));
            Assert.False(Shown("MapPanel"));
            Run("click btnNext");
            Assert.Equal(shown <= 3, Shown("PopularizePanel"));
        }
        Assert.Contains("SDK: race loading", Run("click MapView/btnPlay"));
        Assert.True(Shown("MapView/Load"));
        // The race scene, named "0", is not yet active after 0.9 s but is after 1.1 s, which is
        // why Race waits 1.2 s.
        Run("wait 0.9");
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Run("wait 0.2");
        Assert.Equal("0", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void J10_PromoPanel()
    {
        string[] packages = { "com.highway.fast.race.car", "com.criminalschase.police", "com.fast.speed.drift.racer.car" };
        Start();
        Run("click btnPlay; click btnSignClose; click btnBuyCar; click btnNext");
        PopularizeView promo = Obj("PopularizeView").GetComponent<PopularizeView>();
        // The promo picks one index in 0 to 2, and that index selects the name, icon and second
        // sprite from the view's parallel arrays. The packages array above is in the same order.
        int i = promo.index;
        Assert.InRange(i, 0, 2);
        Assert.Equal(promo.tgNane[i], Text("txtTgName"));
        Assert.Same(promo.icons[i], promo.TGIcon.sprite);
        Assert.Same(promo.xcs[i], promo.TGXc.sprite);
        Assert.Contains("SDK: open store page " + packages[i], Run("click btnGame3"));
        Run("click PopularizeView/btnClose");
        Assert.False(Shown("PopularizePanel"));
        Assert.True(Shown("MapPanel"));
    }

    [Fact]
    public void J11_RaceStart()
    {
        Start();
        SetManager.Instance.ControlType = 2;
        SetManager.Instance.CameraPoint = 0;
        // Race(2) selects level 2, with control type 2 and camera point 0 set beforehand.
        Race(2);
        Assert.Equal("0", SceneManager.GetActiveScene().name);
        // Level 2 places the car at (500, 1, 0) and activates only the Level2 object.
        Assert.Equal(new Vector3(500, 1, 0), Rcc.transform.position);
        Assert.True(Shown("Level2"));
        Assert.False(Obj("Level1").activeSelf);
        Assert.Equal(60, TheMap.PassTime);
        // Level 2 allows 60 s, counted down, so a fraction of a second into the race the clock
        // reads 00:59. Level 2 has three checkpoints.
        Assert.Equal(new[] { "00", "59", "0/3" }, new[] { Text("txtMinute"), Text("txtSecond"), Text("txtCheckPoint") });
        Assert.True(Shown("GamePanel"));
        Assert.True(Shown("W"));
        // Control type 2 shows the W layout and hides the default G layout, and camera point 0
        // gives the TPS camera mode.
        Assert.False(Shown("G"));
        Assert.Equal(RCC_Camera.CameraMode.TPS, RCC_Camera.Instance.cameraMode);
        Assert.Same(Rcc.transform, RCC_Camera.Instance.playerCar);
        // The car's minimap marker image is placed under the MiniMap object.
        Assert.Same(MiniMap.Instance.transform, Rcc.GetComponent<MapMarker>().markerImage.transform.parent);
    }

    [Fact]
    public void J12_Driving()
    {
        Start();
        // The original SceneBuilder is kept and called first, so the extra objects are added to an
        // already built race panel, and only for scene "0".
        System.Action<string> build = Engine.SceneBuilder;
        Engine.SceneBuilder = scene =>
        {
            build(scene);
            if (scene != "0")
                return;
            // The A2 layout's gas and brake, and children that share a name, on the race panel.
            foreach (string name in new[] { "btnFullA2", "btnBrakeA2", "btnTwice", "btnTwice", "txtTwice", "txtTwice", "imgTwice", "imgTwice" })
                Scenes.Make(name, Obj("GamePanel"));
        };
        Race();
        Run("press btnFullA2");
        // Pedals act on pointer down and up (press and release) rather than on clicks.
        Assert.Equal(1, Rcc.gasInput);
        Run("release btnFullA2; press btnBrakeA2");
        Assert.Equal((0f, 1f), (Rcc.gasInput, Rcc.brakeInput));
        Run("release btnBrakeA2");
        Run("press btnFullG");
        Assert.Equal(1, Rcc.gasInput);
        Run("release btnFullG; press btnBrakeG");
        Assert.Equal(0, Rcc.gasInput);
        Assert.Equal(1, Rcc.brakeInput);
        Run("release btnBrakeG; press btnSteerLeft");
        Assert.Equal(-1, Rcc.steerInput);
        Run("release btnSteerLeft; press btnSteerRight");
        Assert.Equal(1, Rcc.steerInput);
        // Gear changes take effect only after a short wait, hence the 0.3 s after each one.
        Run("release btnSteerRight; click btnGearUp; wait 0.3");
        Assert.Equal(1, Rcc.currentGear);
        Run("click btnGearDown; wait 0.3");
        Assert.Equal(0, Rcc.currentGear);
        Run("slide gearScrollbar 1; wait 0.3");
        // Moving the gear scrollbar to 1 selects reverse, with gear -1 and direction -1. Moving it
        // to 0 returns to gear 0 driving forward.
        Assert.Equal((-1, -1), (Rcc.currentGear, Rcc.direction));
        Run("slide gearScrollbar 0; wait 0.3");
        Assert.Equal((0, 1), (Rcc.currentGear, Rcc.direction));
        Run("click btnCamera");
        Assert.Equal(RCC_Camera.CameraMode.WHEEL, RCC_Camera.Instance.cameraMode);
        // The control button acts on press and steps through types 0, 1, 2 and back to 0. From the
        // default, one press gives type 1 (layout A1), and two more give 0 (layout G).
        Run("press btnControl");
        Assert.Equal(1, SetManager.Instance.ControlType);
        Assert.True(Shown("A1"));
        Assert.False(Shown("G"));
        Run("release btnControl; press btnControl; release btnControl; press btnControl");
        // The -1 default tells a missing key apart from a saved 0, so this proves the cycled value
        // was written to PlayerPrefs.
        Assert.Equal(0, PreviewLabs.PlayerPrefs.GetInt(Set.STR_CONTROL, -1));
        Assert.True(Shown("G"));
        Run("click btnRes");
        Assert.Equal(new Vector3(0, 3, 0), Rcc.transform.position);
        Run("press btnFullG; wait 0.5; click btnRes");
        // The reset puts the car at (0, 3, 0) even after half a second of gas, so it does not
        // depend on where the car has moved.
        Assert.Equal(new Vector3(0, 3, 0), Rcc.transform.position);
    }

    [Fact]
    public void J13_Nitro()
    {
        Start();
        SetManager.Instance.Blur = true;
        Race();
        RadialBlurEffect2 blur = RCC_Camera.Instance.cam.GetComponent<RadialBlurEffect2>();
        // Holding gas on RoadSurface starts the first nitro stage: rate 1, top speed 160, torque
        // 6000, flame 2, and the radial blur, because Blur is on.
        Run("ground RoadSurface; press btnFullG");
        Assert.Equal(1, Mgr.decliningrate);
        Assert.Equal((160f, 6000f), (Rcc.maxspeed, Rcc.engineTorque));
        Assert.True(Rcc.Flame2.activeSelf);
        Assert.True(blur.enabled);
        // Releasing and pressing again moves to stage 2: 180 and 9000, flame 1, a wider camera
        // view.
        Run("release btnFullG; press btnFullG; wait 0.5");
        Assert.Equal(2, Mgr.decliningrate);
        Assert.Equal((180f, 9000f), (Rcc.maxspeed, Rcc.engineTorque));
        Assert.True(Rcc.Flame1.activeSelf);
        Assert.InRange(RCC_Camera.Instance.maximumFOV, 80, 90);
        // Half a second of stage 2 has used some of the nitro reserve, leaving between 5 and 7.5.
        Assert.InRange(Mgr.fullTime, 5, 7.5f);
        Run("release btnFullG; wait 2.5");
        Assert.Equal(0, Mgr.decliningrate);
        // After 2.5 s off the gas, the car is back at its base 140 top speed, 3000 torque and 4000
        // brake torque, with no flame and no blur.
        Assert.Equal((140f, 3000f, 4000f), (Rcc.maxspeed, Rcc.engineTorque, Rcc.brakeTorque));
        Assert.False(Rcc.Flame1.activeSelf || Rcc.Flame2.activeSelf || blur.enabled);
        float reserve = Mgr.fullTime;
        Run("press btnFullG; press btnSteerLeft; wait 3");
        Assert.True(Rcc.driftingNow);
        // Drifting, from gas and steering held for 3 s, refills the reserve by more than one unit.
        Assert.True(Mgr.fullTime > reserve + 1);
    }

    [Fact]
    public void J14_CheckpointsAndWin()
    {
        Start();
        Race();
        int coins = Me.Coins;
        Run("wait 2");
        // Level 1's clock reads 27 s after about 3.2 s of play (the 1.2 s in Race plus the 2 s
        // wait), so it counts down from about 30.
        Assert.Equal("27", Text("txtSecond"));
        Run("touch CheckPoint1");
        // A checkpoint sets the clock to 29.98 and counts 1 of level 1's two checkpoints. The race
        // is not over yet.
        Assert.Equal(("29", "98", "1/2"), (Text("txtSecond"), Text("txtMilliSecond"), Text("txtCheckPoint")));
        Assert.False(Mgr.over);
        Run("touch CheckPoint2");
        Assert.True(Shown("OverPanel"));
        Assert.False(Shown("GamePanel"));
        Assert.Equal(("Victory", "1000"), (Text("OverView/txtTitle"), Text("txtCoins")));
        Assert.Equal(coins + 1000, Me.Coins);
        // Passing the last checkpoint wins: 1000 coins are paid, and level 2 is both unlocked and
        // selected.
        Assert.Equal(2, TheMap.MaxLevel);
        Assert.Equal(2, TheMap.CurrentLevel);
    }

    [Fact]
    public void J15_Defeat()
    {
        // Three ways to lose: the 30 s clock running out, 0.6 s on Grass, or touching Water. Each
        // starts a fresh game.
        foreach (string end in new[] { "wait 30.2", "ground Grass; wait 0.6", "touch Water" })
        {
            Start();
            Race();
            int coins = Me.Coins;
            Run(end);
            Assert.True(Shown("OverPanel"), end);
            Assert.Equal(("Defeated", "0"), (Text("OverView/txtTitle"), Text("txtCoins")));
            Assert.True(Shown("txtDef"));
            Assert.False(On("OverView/btnNext"));
            Assert.Equal(coins, Me.Coins);
            Assert.Equal(1, TheMap.MaxLevel);
            // A defeat pays nothing, keeps btnNext disabled, unlocks no level and leaves the best
            // time at zero.
            Assert.Equal((0, 0, 0f), (TheMap.BestMinute, TheMap.BestSecond, TheMap.BestMillisecond));
        }
    }

    [Fact]
    public void J16_Pause()
    {
        Start();
        Race();
        Assert.Contains("SDK: game paused", Run("click btnPause"));
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("GamePanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(SoundManager.Instance.musicAudioSource.enabled);
        string left = Text("txtMilliSecond");
        Run("wait 1");
        // With timeScale at 0 the race clock stands still, so a second of waiting changes nothing.
        Assert.Equal(left, Text("txtMilliSecond"));
        Run("click btnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("GamePanel"));
        Assert.True(SoundManager.Instance.musicAudioSource.enabled && SoundManager.Instance.musicAudioSource.isPlaying);
        string sdk = Run("click btnPause; click btnRank; click btnLevel; click btnGame1; click btnGame2; click btnSound; click btnBlur");
        Assert.Contains("SDK: show leaderboard 1 with score 1", sdk);
        Assert.Contains("SDK: show achievements for level 1", sdk);
        // The pause panel's btnGame1 and btnGame2 open two different pages, each printed once.
        Assert.Equal(1, Count(sdk, "SDK: open store page com.highway.speed.fast.car.race"));
        Assert.Contains("SDK: open store page com.fast.racer.cars", sdk);
        Assert.True(SetManager.Instance.Mute && SoundManager.Instance.musicAudioSource.mute);
        Assert.True(SetManager.Instance.Blur);
        GamePlay play = GamePlay.Instance;
        Assert.Contains("SDK: interstitial ad shown", Run("click btnRestart"));
        Assert.True(Shown("PauseView/Load"));
        Run("wait 1.1");
        // Restart shows an interstitial ad, then rebuilds the race, so a new GamePlay exists 1.1 s
        // later. Unity's bool conversion checks that it is alive.
        Assert.True(GamePlay.Instance && GamePlay.Instance != play);
        Assert.True(Shown("GamePanel"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("SDK: back to the menu", Run("click btnPause; click btnMenu"));
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        // The pause menu returns to the garage with the car list shown, not the main menu.
        Assert.True(Shown("CarsPanel"));
        Assert.False(Shown("MenuPanel"));
    }

    [Fact]
    public void J17_Results()
    {
        Start();
        Race();
        Run("touch CheckPoint1; touch CheckPoint2");
        Assert.True(Shown("imgRate"));
        string sdk = Run("click btnRate2; click imgRate/btnClose; click btnRank; click btnLevel; click btnRate; click btnShare; click btnGame1; click btnGame2");
        // The rate dialog's btnRate2 and the over panel's btnRate both open the rate page, making
        // two.
        Assert.Equal(2, Count(sdk, "SDK: open store page " + Own + " to rate"));
        Assert.Contains("SDK: share store page " + Own, sdk);
        Assert.Contains("SDK: show leaderboard 1 with score 2", sdk);
        Assert.Contains("SDK: show achievements for level 2", sdk);
        Assert.Equal(1, Count(sdk, "SDK: open store page com.fast.speed.drift.racer.car"));
        Assert.Contains("SDK: open store page com.highway.speed.fast.car.race", sdk);
        Assert.False(Shown("imgRate"));
        Run("click OverView/btnNext");
        Assert.True(Shown("GamePanel"));
        Assert.True(Shown("Level2"));
        // btnNext on the results goes straight to level 2, where the count starts at 0 of 3.
        Assert.Equal("0/3", Text("txtCheckPoint"));
        Run("touch Water");
        Assert.True(Shown("imgRate"));
        Run("click OverView/btnRestart");
        Assert.True(Shown("GamePanel"));
        Run("touch Water");
        Assert.True(Shown("OverPanel"));
        // The rate dialog appears after the first win and after the following defeat, but not
        // after the defeat that follows a restart.
        Assert.False(Shown("imgRate"));
        Run("click OverView/btnMenu");
        Assert.Equal("Garage", SceneManager.GetActiveScene().name);
        Assert.True(Shown("CarsPanel"));
    }

    [Fact]
    public void J18_ProgressSurvivesARestart()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        // The first run signs day 0 (no coins), takes the 500 free coins and wins level 1 for
        // 1000, ending with 2500 coins, sound muted and level 2 unlocked.
        Play(dir, "click btnPlay; click btnSign0; click btnGetFreeCoins; click btnBuyCar; click btnSet; click btnSound; click btnClose; "
            + "click btnNext; click btnPlay; wait 1.2; touch CheckPoint1; touch CheckPoint2");
        // The second run prints each view with its show command, and the lines are split so each
        // view can be found by its prefix.
        string[] shown = Play(dir, "click btnPlay; show; click btnNext; show").Split('\n');
        string garage = System.Array.Find(shown, l => l.StartsWith("CarsView:"));
        string levels = System.Array.Find(shown, l => l.StartsWith("MapView:"));
        Assert.Contains("music BGM0 muted", System.Array.Find(shown, l => l.StartsWith("scene Garage")));
        Assert.Contains("txtPlayerCoins=\"2500\"", garage);
        Assert.Contains("[btnNext]", garage);
        Assert.Contains("(imgGetSign0)", garage);
        // The second run is the same day as the first, so the dialog marks day 0 as claimed and
        // offers no sign buttons.
        Assert.DoesNotContain("[btnSign0]", garage);
        Assert.DoesNotContain("[btnSign1]", garage);
        Assert.Contains("[btn1]", levels);
        // btn1 (level 2) is listed plainly and btn2 (level 3) with an x, matching a MaxLevel of 2
        // after one win.
        Assert.Contains("[btn2 x]", levels);
    }
}
