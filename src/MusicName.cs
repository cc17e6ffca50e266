/*
 * String constants that name the game's music and sounds, grouped by the comments into menu,
 * button and in-game sounds; each value equals its constant name except BGMName0, whose value is
 * BGM0.
 */
using UnityEngine;

public class MusicName
{
    public const string BGMName0 = "BGM0";
    //界面选择
    public const string menu_play = "menu_play";
	public const string menu_scroll_car = "menu_scroll_car";
	public const string TapLightly = "TapLightly";
	public const string TapOK = "TapOK";
	public const string TapList = "TapList";
    public const string CarUnlock = "CarUnlock";
    //按钮点击
    public const string click = "click";

    //游戏声音
    public const string Collsion = "Collsion";
    public const string MoneyCounter = "MoneyCounter";
    public const string ClockTicking = "ClockTicking";
    public const string PickupNos = "PickupNos";
    public const string Nos1 = "Nos1";
    public const string Nos2 = "Nos2";
    public const string Painting = "Painting";
    public const string UpSucced = "UpSucced";
    public const string lap_count = "lap_count";
    public const string RaceStart = "RaceStart";
}
