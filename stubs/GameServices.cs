// Stand-in for the game-services SDK (ads, achievements, leaderboard, rating, sharing, privacy page, exit
// dialog and payment). No service is reached: each call prints one line with what it was given.
using System;

public abstract class GameInterface
{
    static GameInterface callback;

    public void SetInterface(GameInterface gameInterface)
    {
        callback = gameInterface;
    }

    /// <summary>Called by the SDK when a rewarded ad has been watched to the end.</summary>
    public abstract void RewardAdsFinished();

    internal static void Rewarded()
    {
        callback?.RewardAdsFinished();
    }
}

public static class GameManager
{
    static void Say(string line) { Console.WriteLine("[services] " + line); }

    public static void SetPackage(string package) { Say("SetPackage " + package); }
    public static void CheckPackage() { Say("CheckPackage"); }
    public static void SetTestMode(bool test) { Say("SetTestMode " + test); }
    public static void unlockAchievement(string id) { Say("unlockAchievement " + id); }
    public static void submitScore(string board, int score) { Say("submitScore " + board + " " + score); }
    public static void ShowAchievementsRequested() { Say("ShowAchievementsRequested"); }
    public static void ShowLeaderboardsRequested() { Say("ShowLeaderboardsRequested"); }
    public static void RateGame() { Say("RateGame"); }
    public static void ShareOther() { Say("ShareOther"); }
    public static void OpenPrivateURL() { Say("OpenPrivateURL"); }

    // The exit dialog is over at once; the game is told through the callback.
    public static void ExitGame(Action callback)
    {
        Say("ExitGame");
        callback();
    }

    // No purchase can be made here: every product stays unpaid.
    public static void OpenPay(string productId) { Say("OpenPay " + productId + ": not paid"); }
}

public static class AdsManager
{
    /// <summary>Whether a rewarded ad is ready; only a test sets it otherwise.</summary>
    public static bool rewardAdsReady = true;

    static void Say(string line) { Console.WriteLine("[ads] " + line); }

    public static void ShowBanner() { Say("ShowBanner"); }
    public static void HideBanner() { Say("HideBanner"); }

    public static void ShowFullAds(Action callback)
    {
        Say("full-screen ad shown");
        callback();
    }

    public static bool HasRewardAds()
    {
        Say("HasRewardAds " + rewardAdsReady);
        return rewardAdsReady;
    }

    public static void ShowRewardAds()
    {
        if (!rewardAdsReady)
        {
            Say("no rewarded ad ready");
            return;
        }
        Say("rewarded ad watched");
        GameInterface.Rewarded();
    }
}
