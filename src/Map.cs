/*
 * Keeps one map's progress in memory and saves most changes into PreviewLabs.PlayerPrefs under
 * keys built from a prefix plus the map id. The constructor loads each saved value with a default
 * and starts currentLevel at maxLevel. The best-time properties work as a group through the shared
 * bestOrder field, so a new time is written only when it is lower than the stored one, and minutes
 * must be set first. StarNum only grows; PassTime, CurrentLevel and checkNum stay in memory.
 */
using UnityEngine;

public class Map
{
    public int Id
    {
        get { return id; }
    }    
    public bool Locked
    {
        get
        {
            return locked;
        }
        set
        {
            // An unchanged value returns before the write, so repeated sets make no storage call.
            if (locked == value)
                return;
            locked = value;
            PreviewLabs.PlayerPrefs.SetBool(STR_MAPLOCKED + Id, value);
        }
    }
    public int BestMinute
    {
        get
        {
            return bestMinute;
        }
        set
        {
            // Must be set first, since it resets bestOrder. With 1 min, 30 s, 500 ms stored:
            // minute 1 gives 0, second 25 gives -1 and stores 25, millisecond 700 then stores 700,
            // leaving 1:25.700; a minute of 2 gives 1 and nothing is stored.
            bestOrder = bestMinute == 0 && bestSecond == 0 && bestMillisecond == 0 ? -1 : value.CompareTo(bestMinute);
            if (bestOrder < 0)
            {
                bestMinute = value;
                PreviewLabs.PlayerPrefs.SetInt(STR_BESTMIN + id, value);
            }

        }
    }
    public int BestSecond
    {
        get
        {
            return bestSecond;
        }
        set
        {
            // Only refines the order when the minutes tied; a -1 or 1 from BestMinute passes
            // through unchanged.
            if (bestOrder == 0)
                bestOrder = value.CompareTo(bestSecond);
            if (bestOrder < 0)
            {
                bestSecond = value;
                PreviewLabs.PlayerPrefs.SetInt(STR_BESTSECOND + id, value);
            }

        }
    }
    public float BestMillisecond
    {
        get
        {
            return bestMillisecond;
        }
        set
        {
            if (bestOrder == 0)
                bestOrder = value.CompareTo(bestMillisecond);
            if (bestOrder < 0)
            {
                bestMillisecond = value;
                PreviewLabs.PlayerPrefs.SetFloat(STR_BESTMILLISECOND + id, value);
            }
        }
    }
    public int StarNum
    {
        get
        {
            return starNum;
        }
        set
        {
            // Only a higher count is kept: with 2 stored, setting 1 leaves 2.
            if (value > starNum)
            {
                starNum = value;
                PreviewLabs.PlayerPrefs.SetInt(STR_STAR + id, value);
            }
        }
    }
    public float PassTime
    {
        get
        {
            return passTime;
        }
        set
        {
            passTime = value;
        }
    }
    public int CurrentLevel
    {
        get
        {
            return currentLevel;
        }
        set
        {
            currentLevel = value;
        }
    }
    public int MaxLevel
    {
        get
        {
            return maxLevel;
        }
        set
        {
            // Writes on every set, with no comparison against the stored value.
            maxLevel = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_MAXLEVEL + id, value);
        }
    }


    //获取存储键值
    public const string STR_MAPLOCKED = "STR_MAPLOCKED";    //是否上锁
    /// <summary>
    /// Each key is a prefix plus the map id, e.g. STR_STAR with id 3 becomes STR_STAR3; data saved
    /// under a string is found again only while that string stays the same.
    /// </summary>
    public const string STR_MAXLEVEL = "STR_MAXXLEVEL";    //地图最大等级
    public const string STR_BESTMIN = "STR_BESTMIN";    //最佳时间
    public const string STR_BESTSECOND = "STR_BESTSECOND";
    public const string STR_BESTMILLISECOND = "STR_BESTMILLISECOND";
    public const string STR_STAR = "STR_STAR";  //星级

    private int id; //地图ID
    private bool locked; //是否解锁
    private float passTime; //已经经过的时间
    public int checkNum;    //通过的检查点
    private int bestMinute; //最佳时间分钟
    private int bestSecond; //最佳时间秒
    private float bestMillisecond; //最佳时间毫秒
    // A best time is kept whole, the lowest: set minutes, seconds, then milliseconds, and
    // bestOrder carries whether the new time is lower (-1), equal so far (0) or higher (1); an
    // empty record (all 0) takes any time.
    private int bestOrder;
    private int starNum;//星级数
    private int currentLevel;   //当前等级
    private int maxLevel;   //最大等级

    public Map(int id)
    {
        this.id = id;
        //配置信息 默认值
        locked = PreviewLabs.PlayerPrefs.GetBool(STR_MAPLOCKED + id, true);
        starNum = PreviewLabs.PlayerPrefs.GetInt(STR_STAR + id, 0);
        maxLevel = PreviewLabs.PlayerPrefs.GetInt(STR_MAXLEVEL + id, 1);
        bestMinute = PreviewLabs.PlayerPrefs.GetInt(STR_BESTMIN + id, 0);
        bestSecond = PreviewLabs.PlayerPrefs.GetInt(STR_BESTSECOND + id, 0);
        bestMillisecond = PreviewLabs.PlayerPrefs.GetFloat(STR_BESTMILLISECOND + id, 0);

        currentLevel = maxLevel;
    }
}
