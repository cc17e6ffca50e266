/*
 * Describes one car's upgrade state: stats and upgrade prices come from GameData tables indexed by
 * the car id and the current level of each of four upgrades. The lock flag and the levels are
 * saved to PlayerPrefs under a key prefix joined with the id.
 */
using PreviewLabs;

public class Car
{
    public const string STR_CARACTIVE = "C.active";
    public const string INT_SPEEDLEVEL = "INT_SPEEDLEVEL";
    public const string INT_BRAKELEVEL = "INT_BRAKELEVEL";
    public const string INT_FUELLEVEL = "INT_FUELLEVEL";
    public const string INT_ACCLEVEL = "INT_ACCLEVEL";

    public float currentFuel;

    public float brakePower;

    public float enginePower;

    public int id;

    private bool locked;

    private int fuelLevel;

    private int speedLevel;

    private int brakeLevel;

    private int accLevel;

    public float maxSteerAngle;

    public string name;

    public int price;

    private bool coinsOrDia = true;

    /// <summary>
    /// Reads the prefab name from GameContext, so the context must exist first. Only the lock state
    /// and price are restored here, and the four levels start at 0; a car with no saved entry
    /// counts as locked.
    /// </summary>
    public Car(int id)
    {
        this.id = id;
        name = GameContext.gameContext.prefabs[id].name;
        locked = PlayerPrefs.GetBool(STR_CARACTIVE + id, true);
        price = GameData.price[id];
    }


    public bool Locked
    {
        get { return locked; }
        // Saves and flushes at once, while the level setters below save without calling Flush.
        set
        {
            locked = value;
            PlayerPrefs.SetBool(STR_CARACTIVE + id, value);
            PlayerPrefs.Flush();
        }
    }

    public int SpeedLevel
    {
        get { return speedLevel; }
        // Keys join prefix and id, e.g. INT_SPEEDLEVEL with id 3 gives INT_SPEEDLEVEL3.
        set
        {
            speedLevel = value;
            PlayerPrefs.SetInt(INT_SPEEDLEVEL + id, value);
        }
    }

    public int BrakeLevel
    {
        get { return brakeLevel; }
        set
        {
            brakeLevel = value;
            PlayerPrefs.SetInt(INT_BRAKELEVEL + id, value);
        }
    }

    public int FuelLevel
    {
        get { return fuelLevel; }
        set
        {
            fuelLevel = value;
            PlayerPrefs.SetInt(INT_FUELLEVEL + id, value);
        }
    }

    public int AccLevel
    {
        get { return accLevel; }
        set
        {
            accLevel = value;
            PlayerPrefs.SetInt(INT_ACCLEVEL + id, value);
        }
    }

    /// <summary>
    /// Upgrade price read at the current level's index, so at level 0 it is the first entry in the
    /// car's row.
    /// </summary>
    public int NextSpeedCoins
    {
        get
        {
            return GameData.upMaxSpeed[id][speedLevel];
        }
    }

    public int NextBrakeCoins
    {
        get { return GameData.upBrake[id][brakeLevel]; }
    }

    public int NextFuelCoins
    {
        get { return GameData.upFuel[id][fuelLevel]; }
    }

    public int NextAccCoins
    {
        get { return GameData.upAcc[id][accLevel]; }
    }

    public float CurrentMaxSpeed
    {
        get { return GameData.carSpeed[id][speedLevel]; }
    }
    /// <summary>
    /// Reads one index past the current level, so callers must check that a next level exists in
    /// the table; at the last level the index is out of range.
    /// </summary>
    public float NextMaxSpeed
    {
        get { return GameData.carSpeed[id][speedLevel+1]; }
    }

    public float CurrentBrake
    {
        get { return GameData.carBrake[id][brakeLevel]; }
    }

    public float NextBrake
    {
        get { return GameData.carBrake[id][brakeLevel+1]; }
    }

    public float CurrentFuel
    {
        get { return GameData.carFuel[id][fuelLevel]; }
    }

    public float NextFuel
    {
        get { return GameData.carFuel[id][fuelLevel + 1]; }
    }

    public float CurrentAcc
    {
        get { return GameData.carAcc[id][accLevel]; }
    }
    public float NextAcc
    {
        get { return GameData.carAcc[id][accLevel + 1]; }
    }

    public bool CoinsOrDia
    {
        get
        {
            return coinsOrDia;
        }
    }
}
