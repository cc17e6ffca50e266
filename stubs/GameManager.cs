// Stand-in for the publisher's ads, store and leaderboard SDK (GameManager, GameInterface, Ads):
// each call prints what it does; the rewarded ad always completes.
using UnityEngine;

public static class GameManager
{
    private const int FreeCoinsReward = 500;

    private static string package;

    public static void SetPackage(string name)
    {
        package = name;
        Debug.Log("SDK: package set to " + name);
    }

    public static void GameStart() { Debug.Log("SDK: game start (menu shown)"); }

    public static void GamePause() { Debug.Log("SDK: game paused"); }

    public static void LoadGame() { Debug.Log("SDK: race loading"); }

    public static void ExitMenu() { Debug.Log("SDK: back to the menu"); }

    public static void ExitGame() { Debug.Log("SDK: exit requested"); }

    public static void RateGame() { Debug.Log("SDK: open store page " + package + " to rate"); }

    public static void ShareOther() { Debug.Log("SDK: share store page " + package); }

    public static void OpenDownload(string name) { Debug.Log("SDK: open store page " + name); }

    public static void ShowLeaderboardsRequested(int score, int board)
    {
        Debug.Log("SDK: show leaderboard " + board + " with score " + score);
    }

    public static void ShowAchievementsRequested(int level)
    {
        Debug.Log("SDK: show achievements for level " + level);
    }

    public static void GetFreeCoint()
    {
        Debug.Log("SDK: rewarded ad played to the end, reward " + FreeCoinsReward);
        GameInterface.current.AddCoins(FreeCoinsReward);
    }
}

public abstract class GameInterface
{
    internal static GameInterface current;

    public void SetInterface(GameInterface gameInterface)
    {
        current = gameInterface;
    }

    public abstract void AddCoins(int num);
}

public class Ads
{
    public static Ads ads = new Ads();

    public void showAdMobInterstitialOnly()
    {
        Debug.Log("SDK: interstitial ad shown");
    }
}
