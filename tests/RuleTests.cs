/*
 * These tests check the game's rules through the GameTest helpers. Each test seeds PlayerPrefs
 * before calling Start, drives play with StartRun and scripted Run commands, and reads results
 * back through Pref, the UI fields, or the log lines captured by Said.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules that the player's actions rest on.</summary>
public class RuleTests : GameTest
{
    [Fact]
    public void AchievementTiersUnlockAtTheirLimits()
    {
        // One below each tier-1 limit unlocks nothing, while reaching 25, 25, 2, 3 and 3 unlocks
        // all five tier-1 achievements.
        Assert.Equal("", Said(() => AddAchievement.GetAchievement(24, 24, 1, 2, 2)));
        string first = Said(() => AddAchievement.GetAchievement(25, 25, 2, 3, 3));
        foreach (var id in new[] { "POINTS_1", "GAMES_1", "DAYS_1", "SPACESHIP_1", "TRAILS_1" })
            Assert.Contains("[services] unlockAchievement ACHIEVEMENT_ID_" + id, first);
        // Exactly five unlock lines appear, so no higher tier is reached yet.
        Assert.Equal(5, first.Split('\n').Count(l => l.Contains("unlockAchievement")));
        string all = Said(() => AddAchievement.GetAchievement(500, 1000, 7, 23, 15));
        // Values far past every limit unlock all 24 achievements in one call.
        Assert.Equal(24, all.Split('\n').Count(l => l.Contains("unlockAchievement")));
    }

    [Fact]
    public void EXPastTheLimitRaisesTheLevelAndLevel15IsHeld()
    {
        PlayerPrefs.SetInt("LV", 3);
        Start();
        // At level 3, setting 320 EX raises the level to 4, saves EX as 0 and shows level 4's
        // limit of 400.
        Game.myEx = 320;
        Assert.Equal(4, Game.LV);
        Assert.Equal(0, Pref("myEx"));
        Assert.Equal("0/400", UI.EXUI.text);

        // At level 15 the level stays put and the saved EX stops at 2000.
        PlayerPrefs.SetInt("LV", 15);
        Start();
        Game.myEx = 2500;
        Assert.Equal(15, Game.LV);
        Assert.Equal(2000, Pref("myEx"));
    }

    [Fact]
    public void TheGiftWaitGrowsWithItsLevel()
    {
        Start();
        // Levels 4 and 5 share a 60 wait, and level 0 falls back to 3.
        var waits = new Dictionary<int, int> { { 1, 10 }, { 2, 20 }, { 3, 30 }, { 4, 60 }, { 5, 60 }, { 0, 3 } };
        foreach (var w in waits)
        {
            UI.giftLV = w.Key;
            Assert.Equal(w.Value, UI.giftNeedTime);
        }
    }

    [Fact]
    public void TheScoreHistoryKeepsTheLastTen()
    {
        AdsManager.rewardAdsReady = false;
        // All ten slots start full with 1 to 10. After one run, the oldest value (1) drops, the
        // others shift down one slot, and the new score lands in slot 9.
        for (int i = 0; i < 10; i++) PlayerPrefs.SetInt("ScoreList" + i, i + 1);
        Start();
        StartRun(4);
        int score = Game.score;
        Run("hit Barrier", "wait 1.1");
        Assert.Equal(2, Pref("ScoreList0"));
        Assert.Equal(10, Pref("ScoreList8"));
        Assert.Equal(score, Pref("ScoreList9"));
        Assert.Equal(10, UI.ScoreList.Count);
    }

    [Fact]
    public void TheGraphPlotsTheSavedScores()
    {
        PlayerPrefs.SetInt("ScoreList0", 5);
        PlayerPrefs.SetInt("ScoreList1", 30);
        Start();
        var series = UI.LineGraph.lineSeries.Single();
        // Each point uses its 1-based slot number as x and the saved score as y. The y axis tops
        // out at the highest score, 30.
        Assert.Equal(new[] { new Vector3(1, 5), new Vector3(2, 30) }, series.pointValues.Select(p => (Vector3)p));
        Assert.Equal(30, UI.LineGraph.yAxis.AxisMaxValue);
    }

    [Fact]
    public void AboveStage6TheGroundSetIsNeverOneOfTheLastTwo()
    {
        PlayerPrefs.SetInt("customsLV", 7);
        Start();
        var sets = new List<int>();
        for (int i = 0; i < 40; i++)
        {
            // Moving EX from 141 below the maximum to 140 below crosses the threshold once per
            // loop, so each pass picks a new ground set.
            Game.customsEX = Game.maxCustomsEX - 141;
            Game.customsEX = Game.maxCustomsEX - 140;
            sets.Add(Game.theGroundNum);
        }
        for (int i = 2; i < sets.Count; i++)
        {
            Assert.NotEqual(sets[i - 1], sets[i]);
            Assert.NotEqual(sets[i - 2], sets[i]);
        }
        // Sets are multiples of 10 up to 50. createList keeps ten of them, newest first.
        Assert.All(sets, s => Assert.Contains(s, new[] { 0, 10, 20, 30, 40, 50 }));
        Assert.Equal(10, TheGround.createList.Count);
        Assert.Equal(sets.Last(), TheGround.createList[0]);
    }

    [Fact]
    public void ThePoolHandsOutByIndexOnceAndNullWhenNone()
    {
        Start();
        var ground = TheGround.theGroundlist[1];
        int index = ground.GetIndex();
        ground.DesTheGround();
        Assert.False(ground.gameObject.activeInHierarchy);
        // An index the pool does not hold returns null. The right index returns the same object,
        // reparented, and only once.
        Assert.Null(MemoryPool.OutMemoryPool<TheGround>(index + 100, Game.theGroundController));
        Assert.Same(ground, MemoryPool.OutMemoryPool<TheGround>(index, Game.theGroundController));
        Assert.Same(Game.theGroundController, ground.transform.parent);
        Assert.Null(MemoryPool.OutMemoryPool<TheGround>(index, Game.theGroundController));
    }

    [Fact]
    public void NoReviveUnderTheMeanOrWithoutAnAd()
    {
        // A mean of 100 over 2 games is 50. The run ends without a revive, and the game is
        // counted.
        PlayerPrefs.SetInt("totalScore", 100);
        PlayerPrefs.SetInt("gameNum", 2);
        Start();
        StartRun(3);
        Run("hit Barrier", "wait 1.1");
        Assert.Equal(3, Pref("gameNum"));

        AdsManager.rewardAdsReady = false;
        PlayerPrefs.UseFile(null);
        Start();
        StartRun(3);
        // With fresh prefs and no ad ready, the crash logs the missing ad and gameNum is 1.
        Assert.Contains("[ads] HasRewardAds False", Run("hit Barrier", "wait 1.1"));
        Assert.Equal(1, Pref("gameNum"));
    }

    [Fact]
    public void ASkinIsNotBoughtWhenTheGoldIsShort()
    {
        // With 99 gold, skin 4 is too expensive, so gold, ownership and the selected skin stay
        // unchanged.
        PlayerPrefs.SetInt("gold", 99);
        Start();
        Run("click UIController.SelectSkin 4");
        Assert.Equal(99, Pref("gold"));
        Assert.Equal(0, Pref("ShopSkincanuse4"));
        Assert.Equal(0, Pref("mySkinNum"));
    }
}
