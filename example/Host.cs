// The engine's input and screen: runs one typed command against the live scene (each command that
// acts also runs a frame) and prints what the screen shows.
using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Numbers are parsed and printed with the invariant culture, so "0.5" is read and written with
    /// a dot whatever the machine's locale is.
    /// </summary>
    private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
    /// <summary>
    /// These are the commands that name an object. Of them, only pick and slide take a third word.
    /// wait and show are handled before this list is checked, so they are left out of it.
    /// </summary>
    private static readonly string[] Verbs = { "click", "press", "release", "pick", "slide", "touch", "ground" };

    /// <summary>Sets the scene builder and loads "Garage", ready for input.</summary>
    public static void Start()
    {
        Engine.SceneBuilder = Scenes.Build;
        SceneManager.LoadScene("Garage");
        Frame();
    }

    /// <summary>
    /// click NAME, press NAME, release NAME, pick NAME N, slide NAME V, wait SECONDS, touch NAME,
    /// ground NAME|none, show. NAME is an object active in the hierarchy, or Parent/NAME.
    /// </summary>
    public static void Run(string line)
    {
        // Empty entries are removed, so extra spaces do no harm: "click  btnPlay" still gives two
        // words.
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // A blank line, or one whose first word starts with #, does nothing and runs no frame.
        if (w.Length == 0 || w[0].StartsWith("#"))
            return;
        // show followed by any extra word falls through to the unknown-command message, since show
        // is not in Verbs.
        if (w[0] == "show" && w.Length == 1)
        {
            Show();
            return;
        }
        // A wait whose number does not parse also falls through to the unknown-command message.
        if (w[0] == "wait" && w.Length == 2 && float.TryParse(w[1], NumberStyles.Float, Inv, out float seconds))
        {
            // The frame count is seconds divided by Engine.FrameStep, rounded to a whole number.
            // Math.Round sends exact halves to the even number, so 2.5 steps runs 2 frames and 3.5
            // runs 4. Zero, a negative value or less than half a step runs no frame.
            for (int i = (int)Math.Round(seconds / Engine.FrameStep); i > 0; i--)
                Frame();
            return;
        }
        bool valued = w[0] == "pick" || w[0] == "slide";
        // A known verb needs exactly two words, or three for pick and slide, so "click btnPlay
        // now" and "pick dropCamera" are both rejected.
        if (Array.IndexOf(Verbs, w[0]) < 0 || w.Length != (valued ? 3 : 2))
        {
            Console.WriteLine("unknown command: " + line);
            return;
        }
        // ground none is the only command that runs with no object. go stays null, and Act sets
        // every wheel's hit object to null.
        bool none = w[0] == "ground" && w[1] == "none";
        // Find prints its own message when the name is missing or hidden, so a null here just ends
        // the command.
        GameObject go = none ? null : Find(w[1]);
        // A frame runs only when Act reports success. Each refusal prints a message and leaves the
        // scene as it was.
        if ((none || go != null) && Act(w[0], go, w.Length == 3 ? w[2] : null))
            Frame();
    }

    /// <summary>
    /// Carries out one verb on go and returns true when something was done. Each refusal goes
    /// through Say, which prints the message and returns false. arg is the third word, or null for
    /// a two-word command.
    /// </summary>
    private static bool Act(string verb, GameObject go, string arg)
    {
        Button button = go == null ? null : go.GetComponent<Button>();
        // A button that is not interactable refuses every verb except touch and ground, which act
        // on the world through the car rather than on the UI.
        if (button != null && !button.interactable && verb != "touch" && verb != "ground")
            return Say(go.name + " is not interactable");
        RCC_CarControllerV3 car = Car();
        switch (verb)
        {
            case "click":
                if (button == null)
                    return Say(go.name + " is not a button");
                // onClick is invoked directly, with no pointer event. Find's activeInHierarchy
                // check is the only test that the button is shown.
                button.onClick.Invoke();
                return true;
            case "press":
            case "release":
                bool found = false;
                // The true argument includes inactive components, and children's components are
                // listed as well. The check below keeps only the components on go itself.
                foreach (Component c in go.GetComponentsInChildren<Component>(true))
                {
                    if (c.gameObject != go)
                        continue;
                    // A component that handles both down and up gets only the handler that matches
                    // the verb. A component that handles neither is skipped and does not set
                    // found.
                    if (c is IPointerDownHandler down && verb == "press")
                        down.OnPointerDown(new PointerEventData());
                    else if (c is IPointerUpHandler up && verb == "release")
                        up.OnPointerUp(new PointerEventData());
                    else
                        continue;
                    found = true;
                }
                // When no component on go handles the event, the message is printed and the
                // command counts as failed.
                return found || Say(go.name + " takes no " + verb);
            case "pick":
                Dropdown drop = go.GetComponent<Dropdown>();
                // n is handed to drop.value as it is, without a check against the dropdown's
                // options.
                if (drop == null || !int.TryParse(arg, NumberStyles.Integer, Inv, out int n))
                    return Say("cannot pick " + arg + " on " + go.name);
                drop.value = n;
                return true;
            case "slide":
                Slider slider = go.GetComponent<Slider>();
                Scrollbar bar = go.GetComponent<Scrollbar>();
                // && binds tighter than ||. So this refuses when go has neither a Slider nor a
                // Scrollbar, or when the value does not parse.
                if (slider == null && bar == null || !float.TryParse(arg, NumberStyles.Float, Inv, out float v))
                    return Say("cannot slide " + go.name + " to " + arg);
                // When go has both a Slider and a Scrollbar, the Slider takes the value.
                if (slider != null)
                    slider.value = v;
                else
                    bar.value = v;
                return true;
            case "touch":
            case "ground":
                if (car == null)
                    return Say("no car in the race");
                // touch sends OnTriggerEnter to go with the car's collider, as if the car had
                // entered that trigger. ground sets every wheel's HitGameObject to go, or to null
                // for ground none.
                if (verb == "touch")
                    go.SendMessage("OnTriggerEnter", car.GetComponent<Collider>());
                else
                    foreach (RCC_WheelCollider wheel in car.allWheelColliders)
                        wheel.HitGameObject = go;
                break;
        }
        return true;
    }

    /// <summary>One frame; after a scene load, two more so that its Start calls have run.</summary>
    private static void Frame()
    {
        // The flag is cleared first. Only a scene built during this step, which sets it through
        // Scenes.Build, brings the two extra steps.
        Scenes.built = false;
        Engine.Step();
        if (Scenes.built)
        {
            Engine.Step();
            Engine.Step();
        }
    }

    private static bool Say(string message)
    {
        Console.WriteLine(message);
        return false;
    }

    /// <summary>
    /// Returns the first object in Engine.Objects order that has the path's last part as its name,
    /// ancestors matching the rest of the path, and is active in the hierarchy. If only inactive
    /// matches exist it prints "PATH is hidden"; if there are none it prints "no PATH". Either way
    /// it returns null.
    /// </summary>
    private static GameObject Find(string path)
    {
        string[] parts = path.Split('/');
        GameObject hidden = null;
        foreach (GameObject go in Engine.Objects)
        {
            if (go.name != parts[parts.Length - 1] || !Under(go.transform.parent, parts))
                continue;
            if (go.activeInHierarchy)
                return go;
            hidden = go;
        }
        Say(hidden != null ? path + " is hidden" : "no " + path);
        return null;
    }

    /// <summary>The path's parents appear in this order among t and its ancestors.</summary>
    private static bool Under(Transform t, string[] parts)
    {
        // i walks the parent names from last to first while t climbs the hierarchy, and ancestors
        // that don't match are passed over. So "Lock/btnBuyCar" matches a btnBuyCar with Lock any
        // number of levels above it. A one-part path starts at i = -1 and passes at once. Reaching
        // the top with names still left fails.
        for (int i = parts.Length - 2; i >= 0; t = t.parent)
        {
            if (t == null)
                return false;
            if (t.name == parts[i])
                i--;
        }
        return true;
    }

    private static RCC_CarControllerV3 Car()
    {
        // This is null when GameMgr has no instance or its playerCarController is unset.
        RCC_CarControllerV3 car = GameMgr.Instance == null ? null : GameMgr.Instance.playerCarController;
        return car != null ? car : null;
    }

    /// <summary>
    /// The scene, time and music; each shown panel with its shown texts, [buttons] ("x" when not
    /// interactable), controls' values and other shown items; during a race the car.
    /// </summary>
    public static void Show()
    {
        var line = new StringBuilder("scene " + SceneManager.GetActiveScene().name);
        // The time scale is printed only when it differs from 1, for example ", time x0.5".
        if (Time.timeScale != 1)
            line.Append(", time x" + F(Time.timeScale));
        SoundManager sound = SoundManager.Instance;
        if (sound != null && sound.musicAudioSource != null)
        {
            AudioSource music = sound.musicAudioSource;
            // The checks run in order. A disabled or idle source reads stopped even when it is
            // muted, so muted is reported only for a source that is playing.
            string state = !music.enabled || !music.isPlaying ? "stopped" : music.mute ? "muted" : "playing";
            line.Append(", music " + (music.clip != null ? music.clip.name : "none") + " " + state + " vol " + F(music.volume));
        }
        Console.WriteLine(line);
        // Each object whose ViewMono panel is active in the hierarchy gets one line: its name,
        // then the panel's contents.
        foreach (GameObject go in Engine.Objects)
        {
            ViewMono view = go.GetComponent<ViewMono>();
            if (view == null || !view.ViewObject.activeInHierarchy)
                continue;
            line = new StringBuilder(go.name + ":");
            Describe(view.ViewObject.transform, line);
            Console.WriteLine(line);
            // The cars panel is followed by each car stand's local Y rotation, for example "car
            // stand turned 90°".
            if (view is CarsView)
            {
                foreach (CarContainerRotate stand in GameObject.FindObjectsOfType<CarContainerRotate>())
                    Console.WriteLine("car stand turned " + F(stand.transform.localEulerAngles.y) + "°");
            }
        }
        RCC_CarControllerV3 car = Car();
        // The car line is printed only when both the player car and the chase camera exist.
        if (car == null || RCC_Camera.Instance == null)
            return;
        RCC_Camera chase = RCC_Camera.Instance;
        MapMarker mapMarker = car.GetComponent<MapMarker>();
        // Without a marker image, the minimap part is left off the line.
        Transform marker = mapMarker.markerImage != null ? mapMarker.markerImage.transform : null;
        Console.WriteLine("car " + car.name + ": speed " + F(car.CurrentSpeed) + ", gas " + F(car.gasInput)
            + ", brake " + F(car.brakeInput) + ", steer " + F(car.steerInput) + ", gear " + car.currentGear
            + ", boost " + F(GameMgr.Instance.decliningrate) + ", reserve " + F(GameMgr.Instance.fullTime)
            + ", camera " + chase.cameraMode + ", fov " + F(chase.maximumFOV)
            + ", flames " + OnOff(car.Flame1.activeSelf) + "/" + OnOff(car.Flame2.activeSelf)
            + ", blur " + OnOff(chase.cam.GetComponent<RadialBlurEffect2>().enabled)
            + ", at (" + F(car.transform.position.x) + ", " + F(car.transform.position.y) + ", " + F(car.transform.position.z) + ")"
            + (marker == null ? "" : ", minimap (" + F(marker.localPosition.x) + ", " + F(marker.localPosition.y) + ")"));
    }

    /// <summary>
    /// Walks depth first through the children that are active themselves. Inactive children are
    /// skipped along with everything under them.
    /// </summary>
    private static void Describe(Transform t, StringBuilder line)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
                continue;
            Button button = child.GetComponent<Button>();
            Text text = child.GetComponent<Text>();
            Image image = child.GetComponent<Image>();
            Dropdown drop = child.GetComponent<Dropdown>();
            Slider slider = child.GetComponent<Slider>();
            Scrollbar bar = child.GetComponent<Scrollbar>();
            // Only the first matching kind is printed: [name] or [name x] for a button,
            // name="text" for a text, name=value for a dropdown, slider or scrollbar. Any other
            // child is printed only when it has no active children, as (name), with the image fill
            // added when it is below 1, for example (imgSpeed 0.5). The recursion that follows
            // puts a button's label after it: [btnPlay] txtPlay="Play".
            if (button != null)
                line.Append(" [" + child.name + (button.interactable ? "]" : " x]"));
            else if (text != null)
                line.Append(" " + child.name + "=\"" + text.text + "\"");
            else if (drop != null || slider != null || bar != null)
                line.Append(" " + child.name + "=" + (drop != null ? drop.value.ToString() : F(slider != null ? slider.value : bar.value)));
            else if (!HasShownChild(child))
                line.Append(" (" + child.name + (image != null && image.fillAmount < 1 ? " " + F(image.fillAmount) : "") + ")");
            Describe(child, line);
        }
    }

    /// <summary>
    /// True when any direct child is active itself. Describe uses this to leave out plain
    /// containers whose visible contents are listed anyway.
    /// </summary>
    private static bool HasShownChild(Transform t)
    {
        for (int i = 0; i < t.childCount; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Prints up to two decimals, drops trailing zeros and uses a dot, so 30 prints "30" and 0.5
    /// prints "0.5".
    /// </summary>
    private static string F(float f)
    {
        return f.ToString("0.##", Inv);
    }

    private static string OnOff(bool b)
    {
        return b ? "on" : "off";
    }
}
