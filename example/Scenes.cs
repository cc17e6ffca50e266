// Builds the game's scenes ("Garage" and "0") and its car prefabs in code, as Unity loads them
// from its scene and prefab files: the objects, components and inspector values that the scripts
// look up. There is no art: sprites are blank placeholders.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// The car prefabs are made the first time Cars is read and are then kept, across every scene
    /// build.
    /// </summary>
    private static GameObject[] cars;
    /// <summary>
    /// Build sets this flag. Host.Frame clears it before an engine step and reads it afterwards to
    /// learn whether a scene was built during that step.
    /// </summary>
    internal static bool built;

    /// <summary>Engine.SceneBuilder: builds the named scene.</summary>
    public static void Build(string scene)
    {
        built = true;
        // Any name other than "Garage" builds the race objects, so "0" and every other name give
        // the same race scene.
        if (scene == "Garage")
            Garage();
        else
            Race();
    }

    /// <summary>The car prefabs, one for each row of GameData, built once as assets.</summary>
    public static GameObject[] Cars
    {
        get
        {
            if (cars == null)
            {
                // There is one prefab per entry of GameData.price, so car ids run from 0 to that
                // length minus one. GamePlay indexes GameContext's prefabs by the chosen car's id.
                cars = new GameObject[GameData.price.Length];
                for (int i = 0; i < cars.Length; i++)
                {
                    // The copy gives each lambda its own id. A for loop's variable is a single
                    // variable shared by all iterations, so capturing i would give every lambda
                    // the final value.
                    int id = i;
                    cars[i] = Engine.Asset(() => Car(id));
                }
            }
            return cars;
        }
    }

    /// <summary>
    /// Builds one car prefab: the controller, body and collider, plus the child objects that the
    /// controller's fields point at. id only names it, for example Car2.
    /// </summary>
    private static GameObject Car(int id)
    {
        GameObject car = new GameObject("Car" + id) { tag = Tag.Player };
        var rcc = car.AddComponent<RCC_CarControllerV3>();
        rcc.rigid = car.AddComponent<Rigidbody>();
        car.AddComponent<Collider>();
        var view = car.AddComponent<AngleOfView>();
        view.dis = 6;
        view.hig = 2;
        car.AddComponent<MapMarker>();
        rcc.carHead = Obj("Head", car).transform;
        // Both flames start inactive. Host.Show reports their activeSelf in the race line.
        rcc.Flame1 = Obj("Flame1", car, false);
        rcc.Flame2 = Obj("Flame2", car, false);
        rcc.NOSSound = Obj("NOSSound", car).AddComponent<AudioSource>();
        rcc.engineSoundOn = Obj("EngineSound", car).AddComponent<AudioSource>();
        rcc.engineSoundOn.loop = true;
        // The order matters. Index 2 is RearLeftWheel, which RearLeftWheelCollider takes below.
        // Host's ground command sets HitGameObject on all four wheels.
        string[] wheels = { "FrontLeftWheel", "FrontRightWheel", "RearLeftWheel", "RearRightWheel" };
        rcc.allWheelColliders = new RCC_WheelCollider[wheels.Length];
        for (int i = 0; i < wheels.Length; i++)
            rcc.allWheelColliders[i] = Obj(wheels[i], car).AddComponent<RCC_WheelCollider>();
        rcc.RearLeftWheelCollider = rcc.allWheelColliders[2];
        return car;
    }

    private static void Garage()
    {
        // GameContext holds the shared prefab array. GamePlay instantiates the race car from it,
        // using CarManager's current car id.
        GameObject context = Obj("GameContext");
        context.AddComponent<GameContext>().prefabs = Cars;
        context.AddComponent<LoadLevelUnDestroy>();
        context.AddComponent<SoundManager>();
        context.AddComponent<UIAnimation>();

        // CarPos carries a CarContainerRotate with speed 30, and Pos1 and Pos2 sit 10 units to its
        // left and right. CarsView gets all three through reflection below; MapView gets the whole
        // container.
        GameObject container = Obj("CarContainer");
        Transform carPos = Obj("CarPos", container).transform;
        carPos.gameObject.AddComponent<CarContainerRotate>().speed = 30;
        Transform pos1 = Obj("Pos1", container).transform;
        Transform pos2 = Obj("Pos2", container).transform;
        pos1.localPosition = new Vector3(-10, 0, 0);
        pos2.localPosition = new Vector3(10, 0, 0);

        // btnPlay/txtPlay nests the label under the button. Make gives the label the text "Play",
        // its name without the txt prefix.
        MenuView menu = View<MenuView>("MenuView", "btnPlay/txtPlay btnMore btnExit btnRate btnShare btnGame1 btnGame2");
        // Child also searches inactive objects, which matters here because every panel is built
        // inactive.
        menu.txt = Child(menu.ViewObject, "txtPlay").GetComponent<Text>();

        // Several strings together form one path list. N expands the numbered names, so
        // N("imgSign/btnSign#", 7) adds btnSign0 through btnSign6 under one shared imgSign.
        CarsView garage = View<CarsView>("CarsView",
            "txtPlayerCoins txtCarName txtCarCoin imgLevel imgCarInfoToPos imgBonus Lock/btnBuyCar btnPreCar btnNextCar",
            "imgCarInfo/txtMaxSpeed imgCarInfo/imgSpeed imgCarInfo/txtAcc imgCarInfo/imgAcc imgCarInfo/txtBrake",
            "imgCarInfo/imgBrake imgCarInfo/txtMaxFuel imgCarInfo/imgFuel",
            "btnNext btnBack btnGetFreeCoins btnSet btnRate btnShare btnRank btnLevel btnGame1 btnGame2",
            N("imgSign/btnSign#", 7), N("imgSign/txtSign#", 7), N("imgSign/imgGetSign#", 7), "imgSign/btnSignClose");
        // Hide looks each name up anywhere under the panel. That covers imgGetSign0 to imgGetSign6
        // inside imgSign as well as imgSign itself.
        Hide(garage.ViewObject, "imgBonus imgSign Lock " + N("imgGetSign#", 7));
        // CarPos, Pos1, Pos2 and objLock are non-public fields of CarsView, so they are filled
        // through reflection by their exact names.
        Set(garage, "CarPos", carPos);
        Set(garage, "Pos1", pos1);
        Set(garage, "Pos2", pos2);
        Set(garage, "objLock", Child(garage.ViewObject, "Lock").transform);

        // N replaces every # in the pattern, giving imgSelectGameLevel/btn0/txt0 up to
        // imgSelectGameLevel/btn9/txt9. Load has no known prefix, so Make gives it no component.
        MapView map = View<MapView>("MapView", "txtPlayerCoins imgSelectGameLevel",
            N("imgSelectGameLevel/btn#/txt#", 10), "imgMapbg btnPreLevel btnNextLevel imgMap txtBestTime",
            "btnBack btnPlay btnRate btnShare Load");
        map.carContatiner = container;
        map.Load = Child(map.ViewObject, "Load");
        map.Load.SetActive(false);

        SetView settings = View<SetView>("SetView", "imgSet/txtSound imgSet/imgSound imgSet/btnSound",
            "imgSet/txtBlur imgSet/imgBlur imgSet/btnBlur imgSet/txtMirrors imgSet/dropCamera imgSet/dropControl",
            "imgSet/musicSlider imgSet/soundSlider imgSet/btnClose");
        // Make adds nothing for names starting with drop or for names with no prefix, so the
        // dropdowns and sliders are added here.
        settings.dropCamera = Child(settings.ViewObject, "dropCamera").AddComponent<Dropdown>();
        settings.dropControl = Child(settings.ViewObject, "dropControl").AddComponent<Dropdown>();
        settings.musicSlider = Child(settings.ViewObject, "musicSlider").AddComponent<Slider>();
        settings.soundSlider = Child(settings.ViewObject, "soundSlider").AddComponent<Slider>();

        View<TipView>("TipView", "txtMessage");
        View<ShareView>("ShareView", "txtTitle btnLeft btnRight btnYes btnNo btnClose");

        // The promotion panel gets three names, three icons and three second sprites. The sprites
        // are blank and named icon0 to icon2 and xc0 to xc2.
        PopularizeView promo = View<PopularizeView>("PopularizeView", "imgTGIcon imgTGXc txtTgName btnGame3 btnClose");
        promo.TGIcon = Child(promo.ViewObject, "imgTGIcon").GetComponent<Image>();
        promo.TGXc = Child(promo.ViewObject, "imgTGXc").GetComponent<Image>();
        promo.tgNane = new[] { "Highway Race", "Police Chase", "Drift Racer" };
        promo.icons = new Sprite[3];
        promo.xcs = new Sprite[3];
        for (int i = 0; i < 3; i++)
        {
            promo.icons[i] = new Sprite { name = "icon" + i };
            promo.xcs[i] = new Sprite { name = "xc" + i };
        }
    }

    private static void Race()
    {
        // Groups G, A1 and W each hold a full button and a brake button. InputSystem.controllers
        // below lists them in that order, so layout 0 is G, 1 is A1 and 2 is W.
        GameView game = View<GameView>("GameView", "txtMinute txtSecond txtMilliSecond txtCheckPoint",
            "btnSteerLeft btnSteerRight G/btnFullG G/btnBrakeG A1/btnFullA1 A1/btnBrakeA1 W/btnFullW W/btnBrakeW",
            "btnGearUp btnGearDown gearScrollbar btnCamera btnControl btnRes btnPause");
        game.gearScrollbar = Child(game.ViewObject, "gearScrollbar").AddComponent<Scrollbar>();

        PauseView pause = View<PauseView>("PauseView", "btnResume btnRestart btnMenu btnSound btnBlur",
            "btnRank btnLevel btnGame1 btnGame2 Load");
        pause.Load = Child(pause.ViewObject, "Load");
        pause.Load.SetActive(false);

        OverView over = View<OverView>("OverView", "txtTitle txtCoins txtDef btnNext btnRestart btnMenu",
            "btnRank btnLevel btnRate btnShare btnGame1 btnGame2 imgRate/btnClose imgRate/btnRate2");
        // imgRate starts hidden inside the results panel.
        Hide(over.ViewObject, "imgRate");

        GamePlay play = Obj("GamePlay").AddComponent<GamePlay>();
        // RoadSurface, with its Collider, is built as a child of the object that GamePlay holds as
        // RoadGameObject.
        play.RoadGameObject = Obj("Road");
        Obj("RoadSurface", play.RoadGameObject).AddComponent<Collider>();
        // There are three levels, 500 units apart on x. Level i, counted from 0, gets a passTime
        // of 30 × (i + 1), so 30, 60 and 90. Each also gets a SpawnPoint one unit up and i + 2
        // checkpoints 100 units apart along z, so Level3 has four, the last at z 400.
        play.levels = new Level[3];
        for (int i = 0; i < play.levels.Length; i++)
        {
            Level level = play.levels[i] = Obj("Level" + (i + 1), play.gameObject).AddComponent<Level>();
            level.transform.localPosition = new Vector3(500 * i, 0, 0);
            level.passTime = 30 * (i + 1);
            Obj("SpawnPoint", level.gameObject).transform.localPosition = new Vector3(0, 1, 0);
            GameObject points = Obj("CheckPoints", level.gameObject);
            for (int j = 1; j <= i + 2; j++)
            {
                GameObject point = Obj("CheckPoint" + j, points);
                point.transform.localPosition = new Vector3(0, 0, 100 * j);
                point.AddComponent<CheckPoint>();
                point.AddComponent<Collider>();
            }
        }
        // Grass and Water both have colliders, and only Water carries WaterCollision.
        GameObject terrain = Obj("Terrain");
        Obj("Grass", terrain).AddComponent<Collider>();
        GameObject water = Obj("Water", terrain);
        water.AddComponent<Collider>();
        water.AddComponent<WaterCollision>();

        // The Camera sits on a child of the chase object. Its RadialBlurEffect2 starts disabled,
        // and Host.Show prints that flag as blur.
        RCC_Camera chase = Obj("RCC_Camera").AddComponent<RCC_Camera>();
        GameObject cam = Obj("Camera", chase.gameObject);
        chase.cam = cam.AddComponent<Camera>();
        cam.AddComponent<RadialBlurEffect2>().enabled = false;

        InputSystem input = Obj("InputSystem").AddComponent<InputSystem>();
        input.controllers = new[] { Child(game.ViewObject, "G"), Child(game.ViewObject, "A1"), Child(game.ViewObject, "W") };

        // Nos1 and Nos2 are the pool's children, so PoolManager.InitAllPool deactivates them.
        GameObject pool = Obj("PoolManager");
        pool.AddComponent<PoolManager>();
        Obj("Nos1", pool);
        Obj("Nos2", pool);

        GameObject mini = Obj("MiniMap");
        mini.AddComponent<Image>();
        MiniMap miniMap = mini.AddComponent<MiniMap>();
        // imgMap gets its Image from Make's prefix rule, and that Image becomes the minimap's map.
        miniMap.map = Make("imgMap", mini).GetComponent<Image>();
        miniMap.Centre = Obj("Centre").transform;
        miniMap.maps = new[] { new Sprite { name = "map0" } };
        miniMap.fs = new[] { 0.1f };
        miniMap.f = 0.1f;
    }

    /// <summary>
    /// A view's GameObject and its ViewObject panel (hidden until a script shows it), holding a
    /// child for each space-separated path ("imgSign/btnSign0" nests).
    /// </summary>
    private static T View<T>(string name, params string[] paths) where T : ViewMono
    {
        GameObject go = Obj(name);
        T view = go.AddComponent<T>();
        // The panel's name swaps View for Panel, so MenuView's panel is MenuPanel. It is built
        // inactive under the view's object.
        view.ViewObject = Obj(name.Replace("View", "Panel"), go, false);
        foreach (string line in paths)
        {
            foreach (string path in line.Split(' '))
            {
                Transform at = view.ViewObject.transform;
                foreach (string part in path.Split('/'))
                    at = at.FindChild(part) ?? Make(part, at.gameObject).transform;
            }
        }
        return view;
    }

    /// <summary>The prefix names the component: btn a Button, txt a Text, img an Image.</summary>
    public static GameObject Make(string name, GameObject parent)
    {
        GameObject go = Obj(name, parent);
        // Only the first matching prefix counts. A text reads as its name without txt, so
        // txtPlayerCoins shows "PlayerCoins".
        if (name.StartsWith("btn"))
            go.AddComponent<Button>();
        else if (name.StartsWith("txt"))
            go.AddComponent<Text>().text = name.Substring(3);
        else if (name.StartsWith("img"))
            go.AddComponent<Image>();
        return go;
    }

    private static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        // With active false the object is created inactive, as the panels and flames are.
        go.SetActive(active);
        return go;
    }

    /// <summary>Numbered paths: each # becomes 0 .. n-1.</summary>
    private static string N(string pattern, int n)
    {
        var names = new string[n];
        for (int i = 0; i < n; i++)
            names[i] = pattern.Replace("#", i.ToString());
        return string.Join(" ", names);
    }

    private static GameObject Child(GameObject root, string name)
    {
        // Searches root and all its descendants, inactive ones included. The first object with
        // exactly that name is returned, or null when none has it.
        foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
        {
            if (t.name == name)
                return t.gameObject;
        }
        return null;
    }

    private static void Hide(GameObject root, string names)
    {
        // Each space-separated name is found anywhere under root with Child and then deactivated.
        foreach (string name in names.Split(' '))
            Child(root, name).SetActive(false);
    }

    /// <summary>Sets a private [SerializeField] inspector field.</summary>
    private static void Set(object target, string field, object value)
    {
        // Looks the field up by exact name among the non-public instance fields of the target's
        // type, then assigns value to it.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
