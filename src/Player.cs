/*
 * Holds the player's coins and a saved sign-in counter and timestamp split into year, month, day,
 * hour, minute and second, each backed by a PreviewLabs.PlayerPrefs key. The constructor loads
 * them with fallback values, and every setter updates its field and writes its key at once. Only
 * Coins also calls Flush. car, curLevel and life are plain fields that are not saved here.
 */
using UnityEngine;

public class Player
{
    public const string STR_COINS = "STR_COINS";    //金币
    public const string STR_SIGN = "STR_SGIN";      //签到天数
    public const string STR_YEAR = "STR_YEAR";      //签到年
    public const string STR_MOU = "STR_MOU";        //签到月
    public const string STR_DAY = "STR_DAY";        //签到日
    public const string STR_HOU = "STR_HOU";        //签到时
    public const string STR_MIN = "STR_MIN";        //签到分
    public const string STR_SEC = "STR_SCE";        //签到秒

    public Car car;     //当前汽车的属性
    public int curLevel = 1;      //当前关卡
    public int life;    //生命


    private int coins;  //金币
    private int signDay;    //签到天数
    private int year;   //年
    private int month;  //月
    private int day;    //日
    private int hour;   //时
    private int minute; //分
    private int second; //秒

    /// <summary>
    /// New players start with 1000 coins and a sign-in count of 0; the six timestamp parts fall
    /// back to a fixed built-in moment when nothing is saved.
    /// </summary>
    public Player()
    {
        //读取保存的金币及签到时间
        coins = PreviewLabs.PlayerPrefs.GetInt(STR_COINS, 1000);
        signDay = PreviewLabs.PlayerPrefs.GetInt(STR_SIGN, 0);
        // The timestamp parts are stored as six separate ints, so a reader sees a mix of old and
        // new parts if only some of the setters have run.
        year = PreviewLabs.PlayerPrefs.GetInt(STR_YEAR, 2017);
        month = PreviewLabs.PlayerPrefs.GetInt(STR_MOU, 7);
        day = PreviewLabs.PlayerPrefs.GetInt(STR_DAY, 31);
        hour = PreviewLabs.PlayerPrefs.GetInt(STR_HOU, 15);
        minute = PreviewLabs.PlayerPrefs.GetInt(STR_MIN, 17);
        second = PreviewLabs.PlayerPrefs.GetInt(STR_SEC, 0);
    }

    public int SignDay
    {
        get
        {
            return signDay;
        }

        set
        {
            // Writes without a Flush, as do the timestamp setters below.
            signDay = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_SIGN, value);
        }
    }
    public int Year
    {
        get
        {

            return year;
        }
        set
        {
            year = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_YEAR, year);
        }
    }
    public int Month
    {
        get
        {

            return month;
        }
        set
        {
            month = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_MOU, month);
        }
    }
    public int Day
    {
        get
        {

            return day;
        }
        set
        {
            day = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_DAY, day);
        }
    }
    public int Hour
    {
        get
        {

            return hour;
        }
        set
        {
            hour = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_HOU, hour);
        }
    }
    public int Minute
    {
        get
        {

            return minute;
        }
        set
        {
            minute = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_MIN, minute);
        }
    }
    public int Second
    {
        get
        {

            return second;
        }
        set
        {
            second = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_SEC, second);
        }
    }
    public int Coins
    {
        get
        {
            return coins;
        }
        set
        {
            // The only setter here followed by Flush; the value is not checked, so a negative
            // total is saved as given.
            coins = value;
            PreviewLabs.PlayerPrefs.SetInt(STR_COINS, value);
            //持久化
            PreviewLabs.PlayerPrefs.Flush();
        }
    }
}
