/*
 * Drives the game end to end on top of GameTest: a test sets the saved values it needs, calls
 * Start to build the scene, then issues host commands (clicks, waits, frames, hits, drags, keys,
 * sliders) and checks what show prints, the saved prefs or the live objects. Start resets only the
 * game's static lists, not PlayerPrefs, so a test that starts twice carries its saved values into
 * the second start. Clearing them needs PlayerPrefs.UseFile(null), as the language test does.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the player does, as the player sees it or as it is saved.</summary>
public class PlayTests : GameTest
{
    [Fact]
    public void MenuShowsSavedProgress()
    {
        PlayerPrefs.SetInt("gold", 250);
        PlayerPrefs.SetInt("maxScore", 40);
        PlayerPrefs.SetInt("gameNum", 4);
        PlayerPrefs.SetInt("totalScore", 100);
        PlayerPrefs.SetInt("LV", 3);
        PlayerPrefs.SetInt("myEx", 50);
        PlayerPrefs.SetInt("customsLV", 5);
        Start();
        Assert.Equal("250", Shown("Canvas/Start/ShopGold"));
        Assert.Equal("40", Shown("Canvas/Start/Windows/Home/Best"));
        Assert.Equal("4", Shown("Canvas/Start/Windows/Statistics/Games"));
        Assert.Equal("100", Shown("Canvas/Start/Windows/Statistics/Total"));
        // The mean is total score over games played: 100 / 4 = 25, printed with two decimals.
        Assert.Equal("25.00", Shown("Canvas/Start/Windows/Statistics/Mean"));
        Assert.Equal("LV 3", Shown("Canvas/Start/Level/LV"));
        Assert.Equal("50/300", Shown("Canvas/Start/Level/EX"));
        Assert.Equal("5", Shown("Canvas/Stage/LV"));
        // The next stage shown is the saved stage plus one: 5 + 1 = 6.
        Assert.Equal("6", Shown("Canvas/Stage/NextLV"));
    }

    [Fact]
    public void StartGameScrollsTheGroundAndCountsTheScore()
    {
        Start();
        StartRun(5);
        // Null means show no longer prints the menu's gold line, so starting the run has left the
        // menu.
        Assert.Null(Shown("Canvas/Start/ShopGold"));
        Assert.True(int.Parse(Shown("Canvas/Game/Score")) >= 3);
        Assert.True(Game.theGroundController.position.z < -90);
    }

    [Fact]
    public void AStageEndsWithTheNextGroundSetAndItsColours()
    {
        Start();
        StartRun(20);
        // Twenty seconds finish stage 1: the saved stage becomes 2, and the sky, ground and fog
        // colours take the second entry of their tables.
        Assert.Equal("2", Shown("Canvas/Stage/LV"));
        Assert.Equal(2, Pref("customsLV"));
        Assert.Equal(10, Pref("theGroundNum"));
        Assert.True(Game.skyMaterial.color == ResManage.skyMaterials[1].color);
        Assert.True(Game.theGroundMaterial.color == ResManage.theGroundMaterial[1].color);
        Assert.True(RenderSettings.fogColor == ResManage.skyMaterials[1].color);
    }

    [Fact]
    public void GroundsSpawnAheadArePooledBehindAndTakenBack()
    {
        Start();
        float farthest = TheGround.theGroundlist.Max(g => g.transform.localPosition.z);
        StartRun(8);
        Assert.True(TheGround.theGroundlist.Max(g => g.transform.localPosition.z) > farthest);
        // The first pooled ground is one that scrolled behind the ship and was put away inactive.
        var pooled = (TheGround)MemoryPool.PoolList[0];
        Assert.False(pooled.gameObject.activeInHierarchy);
        // The revive rebuilds the front ground with the saved ground set: the pooled one comes back.
        Run("hit Barrier", "wait 1.1", "click GameController.Resurgence true");
        Assert.Same(Game.theGroundController, pooled.transform.parent);
        Assert.True(pooled.gameObject.activeInHierarchy);
        Assert.DoesNotContain(pooled, MemoryPool.PoolList);
    }

    [Fact]
    public void ADragSteersTheShipFurtherWithAHigherSensitivity()
    {
        Start();
        StartRun(0.5f);
        // This first drag runs at the default sensitivity 0.5 and gives the baseline offset low.
        Run("drag 40 5");
        float low = Player.instance.point.position.x;
        Assert.True(Player.instance.transform.position.x > 0);
        Run("slide sensitivitySlider 1", "drag 40 5");
        // At sensitivity 1 the same drag adds twice the first offset: with low = 4 the point ends
        // at 4 + 8 = 12, so the difference is 2 × low within three decimals.
        Assert.Equal(2 * low, Player.instance.point.position.x - low, 3);
    }

    [Fact]
    public void ACrashOffersTheReviveWhichRevivesOrGoesHome()
    {
        Start();
        StartRun(3);
        // Waiting 1.1 seconds after the crash gives the revive window time to open.
        Run("hit Barrier", "wait 1.1");
        Assert.True(UI.reStartWindows.gameObject.activeSelf);
        // Accepting plays the stub's rewarded ad, whose callback brings the ship back at the start
        // position with its collider on.
        string said = Run("click GameController.Resurgence true");
        Assert.Contains("[ads] rewarded ad watched", said);
        Assert.False(UI.reStartWindows.gameObject.activeSelf);
        Assert.True(Player.instance.GetComponent<CapsuleCollider>().enabled);
        Assert.Equal(new Vector3(0, Player.playerHight, 0), Player.instance.transform.position);
        Run("wait 4");
        Assert.Equal("1", Shown("Canvas/Game/Countdown"));
        Assert.True(Game.isGaming);

        // Second part: a fresh start whose revive is declined; one frame later the home screen has
        // counted the game.
        Start();
        StartRun(3);
        Run("hit Barrier", "wait 1.1", "click GameController.Resurgence false", "frames 1");
        Assert.Equal("1", Shown("Canvas/Start/Windows/Statistics/Games"));
    }

    [Fact]
    public void HomeCountsTheRunAndTurnsItsScoreIntoEX()
    {
        // With no rewarded ad ready the crash skips the revive offer and goes straight home, so
        // the run is counted without any click.
        AdsManager.rewardAdsReady = false;
        PlayerPrefs.SetInt("myEx", 118);
        Start();
        StartRun(6);
        int score = Game.score;
        Run("hit Barrier", "wait 1.1");
        Assert.Equal("1", Shown("Canvas/Start/Windows/Statistics/Games"));
        Assert.Equal(score.ToString(), Shown("Canvas/Start/Windows/Statistics/Total"));
        Assert.Equal(score, Pref("ScoreList0"));
        Run("wait 2");
        Assert.Equal("LV 2", Shown("Canvas/Start/Level/LV"));
        // The check expects 118 + score − 120 = score − 2 EX left after reaching LV 2, where only
        // the first trail is unlocked.
        Assert.Equal(score - 2, Pref("myEx"));
        Assert.Equal(1, Pref("ShopTrailcanuse1"));
        Assert.Equal(0, Pref("ShopTrailcanuse2"));
    }

    [Fact]
    public void TheShipShopSelectsBuysAndPicksAtRandom()
    {
        PlayerPrefs.SetInt("gold", 300);
        Start();
        Run("click UIController.SelectSkin 3");
        // Ship 3 costs 100: 300 − 100 = 200 gold left, and the saved ship price becomes 130.
        Assert.Equal(200, Pref("gold"));
        Assert.Equal(130, Pref("skinPrice"));
        Assert.Equal(1, Pref("ShopSkincanuse3"));
        Assert.Equal(3, Pref("mySkinNum"));
        Assert.Contains("Player/Player/Trail/Trail (0.00, 2.00, 0.00) inactive Trail0", Run("frames 3", "show Player"));
        Run("click UIController.SelectSkin 5");
        // Ship 5 costs the 130 now saved: 200 − 130 = 70.
        Assert.Equal("70", Shown("Canvas/Start/ShopGold"));
        Run("click UIController.SelectSkin 0");
        Assert.Equal(0, Pref("mySkinNum"));
        Assert.Equal(70, Pref("gold"));
        Run("click UIController.OpenRandomSkin");
        Assert.Equal(1, Pref("randomSkin"));
        // The random pick turns randomSkin on and lands on one of the owned ships 0, 3 or 5.
        Assert.Contains(Pref("mySkinNum"), new[] { 0, 3, 5 });
    }

    [Fact]
    public void TheTrailShopSelectsOnlyUnlockedTrails()
    {
        PlayerPrefs.SetInt("LV", 3);
        Start();
        Run("click UIController.SelectTrail 2");
        Assert.Equal(2, Pref("myTrailNum"));
        // Selecting trail 2 swaps its shop image to entry 1 of the in-use trail sprites.
        Assert.Same(ResManage.trailuse[1], UI.TrailArray[2].GetComponent<UnityEngine.UI.Image>().sprite);
        Run("click UIController.SelectTrail 5");
        // Saved LV 3 unlocks trails 0 to 2 only, so trail 5 is refused and the selection stays at
        // 2.
        Assert.Equal(2, Pref("myTrailNum"));
        Run("click UIController.OpenRandomTrail");
        Assert.Equal(1, Pref("randomTrail"));
        Assert.Contains(Pref("myTrailNum"), new[] { 0, 1, 2 });
    }

    [Fact]
    public void TheLanguageChangesTheLabelsAndTheMark()
    {
        Start();
        Assert.Equal("Random", Shown("Canvas/Start/Labels/Label13"));
        // Language 12 switches the labels and the graph label to Chinese and moves the tick mark
        // from entry 0 to entry 12.
        Run("click UIController.ChangeLanguage 12");
        Assert.Equal("随机", Shown("Canvas/Start/Labels/Label13"));
        Assert.Equal("记录", Shown("Canvas/Start/Windows/Statistics/LineGraph/Label"));
        Assert.True(UI.LanguageGrid.transform.GetChild(12).FindChild("Confirm").gameObject.activeSelf);
        Assert.False(UI.LanguageGrid.transform.GetChild(0).FindChild("Confirm").gameObject.activeSelf);

        // Clearing the prefs forgets the chosen language, so the next start takes it from the
        // system language and saves it.
        PlayerPrefs.UseFile(null);
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Start();
        Assert.Equal("最高分", Shown("Canvas/Start/Labels/Label0"));
        Assert.Equal("Chinese", PlayerPrefs.GetString("myLanguage"));
    }

    [Fact]
    public void SoundAndMusicMuteAndRestoreTheirLevel()
    {
        Start();
        // Mute takes the slider level 0.8 to zero and shows the mute icon; unmuting brings back
        // 0.8 and saves it under mute.
        Run("slide muteSlider 0.8", "click UIController.Mute");
        Assert.Equal(0, AudioController.instance.audioSource.volume);
        Assert.True(UI.muteButton.transform.FindChild("mute").gameObject.activeSelf);
        Run("click UIController.Mute");
        Assert.Equal(0.8f, AudioController.instance.audioSource.volume);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("mute"));
        Run("slide BGMMuteSlider 0.3", "click UIController.MuteBGM");
        // While the music is muted its saved level reads 0; unmuting restores 0.3 to both the
        // music source and its slider.
        Assert.Equal(0, PlayerPrefs.GetFloat("BGMMute"));
        Assert.True(UI.BGMMuteButton.transform.FindChild("mute").gameObject.activeSelf);
        Run("click UIController.MuteBGM");
        Assert.Equal(0.3f, AudioController.instance.BGMaudioSource.volume);
        Assert.Equal(0.3f, UI.BGMMuteSlider.value);
    }

    [Fact]
    public void SensitivityIsSavedAndReadBackAtStart()
    {
        Start();
        Assert.Equal(0.5f, UI.sensitivity);
        Run("slide sensitivitySlider 0.9", "key S");
        // The second Start keeps PlayerPrefs, so the 0.9 saved in the first part is read back into
        // the field and the slider.
        Start();
        Assert.Equal(0.9f, UI.sensitivity);
        Assert.Equal(0.9f, UI.sensitivitySlider.value);
    }

    [Fact]
    public void TheGiftCountsDownOpensAndWaitsLonger()
    {
        Start();
        Assert.Equal("2:58", Shown("Canvas/Start/Windows/Home/Gift/GiftCountDown/Time"));
        Run("key Q 180");
        Assert.True(UI.getGift.gameObject.activeSelf);
        Assert.False(UI.GiftCountDown.gameObject.activeSelf);
        Run("click UIController.OpenGift", "wait 1.5");
        // Opening the gift gives 100 gold, raises giftLV to 1 and starts a wait shown in the
        // 9-minute range.
        Assert.Equal(100, Pref("gold"));
        Assert.Equal(1, Pref("giftLV"));
        Assert.StartsWith("9:", Shown("Canvas/Start/Windows/Home/Gift/GiftCountDown/Time"));

        // A level-2 gift restored on the same day still waits its 20 minutes, a level-5 one 60; on a new day it starts over.
        PlayerPrefs.SetInt("giftLV", 2);
        // 400 seconds already waited, restored with today's date code, month × 100 + day.
        PlayerPrefs.SetInt("giftTime", 400);
        PlayerPrefs.SetInt("Date", DateTime.Now.Month * 100 + DateTime.Now.Day);
        Start();
        Assert.True(UI.GiftCountDown.gameObject.activeSelf);
        Assert.False(UI.getGift.gameObject.activeSelf);
        // 20 minutes less 400 seconds: 1200 − 400 = 800 seconds, shown as 13:20.
        Assert.StartsWith("13:", Shown("Canvas/Start/Windows/Home/Gift/GiftCountDown/Time"));
        PlayerPrefs.SetInt("giftLV", 5);
        Start();
        Assert.False(UI.getGift.gameObject.activeSelf);
        // 60 minutes less 400 seconds: 3600 − 400 = 3200 seconds, shown as 53:20.
        Assert.StartsWith("53:", Shown("Canvas/Start/Windows/Home/Gift/GiftCountDown/Time"));
        // Next month's code, never today's: for December 5, 12 % 12 × 100 + 100 + 5 = 105, the
        // code for January 5.
        PlayerPrefs.SetInt("Date", DateTime.Now.Month % 12 * 100 + 100 + DateTime.Now.Day);
        Start();
        Assert.StartsWith("2:", Shown("Canvas/Start/Windows/Home/Gift/GiftCountDown/Time"));
    }

    [Fact]
    public void GetGoldsAdGivesAHundredGold()
    {
        Start();
        Assert.Contains("[ads] rewarded ad watched", Run("click UIController.GetGold"));
        Assert.Equal("100", Shown("Canvas/Start/ShopGold"));
    }

    [Fact]
    public void ServicesGetWhatTheTotalsReach()
    {
        PlayerPrefs.SetInt("totalScore", 60);
        PlayerPrefs.SetInt("gameNum", 25);
        PlayerPrefs.SetInt("maxScore", 33);
        Start();
        string said = Run("click UIController.Achievement");
        // A total score of 60 reaches the second points achievement but not the third; 25 games
        // reach only the first games achievement.
        Assert.Contains("unlockAchievement ACHIEVEMENT_ID_POINTS_2", said);
        Assert.DoesNotContain("POINTS_3", said);
        Assert.Contains("unlockAchievement ACHIEVEMENT_ID_GAMES_1", said);
        Assert.DoesNotContain("GAMES_2", said);
        // The leaderboard receives the saved best score, 33.
        Assert.Contains("[services] submitScore YOUR_LEADERBOARD_ID 33", Run("click UIController.Rank"));
        Assert.Contains("OpenPay remove.ads: not paid", Run("click UIController.NoADS"));
    }

    [Fact]
    public void WindowTabsSwitchAndScroll()
    {
        Start();
        // Fourteen frames let the tab switch finish: tab 0 leaves the window grid at x 0 and the
        // ship 5 units back, tab 2 moves the grid to −1600 and the ship to z 0.
        Run("click UIController.ChangeWindows 0", "frames 14");
        Assert.Equal("UI/default/2", UI.changeUI[1].sprite.name);
        Assert.Equal(0, UI.windowsGrid.transform.localPosition.x, 3);
        Assert.Equal(new Vector3(0, Player.playerHight, -5), Player.instance.transform.position);
        Run("click UIController.ChangeWindows 2", "frames 14");
        Assert.Equal("UI/default/36", UI.changeUI[5].sprite.name);
        Assert.Equal(-1600, UI.windowsGrid.transform.localPosition.x, 3);
        Assert.Equal(new Vector3(0, Player.playerHight, 0), Player.instance.transform.position);
        // Clicking the tab already shown, 2, starts the game and hides the menu.
        Run("click UIController.ChangeWindows 2");
        Assert.False(UI.startWindows.gameObject.activeSelf);
        Assert.True(Game.isGameStart);
    }

    [Fact]
    public void TheBackKeyOpensAndClosesTheExitWindowAndDeclinesTheRevive()
    {
        Start();
        // On the menu the back key calls the exit service, whose stub runs its callback at once,
        // and the exit window opens; a second press closes it.
        Assert.Contains("[services] ExitGame", Run("key Escape"));
        Assert.True(UI.exitWindows.gameObject.activeSelf);
        Run("key Escape");
        Assert.False(UI.exitWindows.gameObject.activeSelf);
        Assert.True(UI.startWindows.gameObject.activeSelf);
        Run("key Escape", "click UIController.IsExitGame false");
        Assert.False(UI.exitWindows.gameObject.activeSelf);

        StartRun(3);
        // During the revive offer the back key declines it, so the run is counted as a game.
        Run("hit Barrier", "wait 1.1", "key Escape", "frames 1");
        Assert.Equal(1, Pref("gameNum"));
    }

    [Fact]
    public void TheGiftAnimationEvents()
    {
        Start();
        var anim = Engine.sceneObjects.First(o => o.name == "GiftAnim");
        var image = anim.GetComponent<UnityEngine.UI.Image>();
        image.color = new Color(1, 1, 1, 0);
        image.raycastTarget = false;
        // Each event calls the named method on the object: restore the colour, re-enable raycasts,
        // show the gold, add 10 gold, then stop the animator.
        Run("event GiftAnim RestoreColor", "event GiftAnim OpenRayCast", "event GiftAnim GetGold", "event GiftAnim GetGift");
        Assert.True(image.color == Color.white);
        Assert.True(image.raycastTarget);
        Assert.True(anim.transform.FindChild("Gold").gameObject.activeSelf);
        Assert.Equal(10, Pref("gold"));
        Assert.False(anim.GetComponent<Animator>().enabled);
    }

    [Fact]
    public void ACoinGivesGoldAndBursts()
    {
        Start();
        StartRun(1);
        // Hitting a coin adds 1 gold, raises maxGold to 1 and spawns a GoldBoom copy.
        Run("hit Gold");
        Assert.Equal(1, Pref("gold"));
        Assert.Equal(1, Pref("maxGold"));
        Assert.StartsWith("GoldBoom(Clone) (", Run("show GoldBoom(Clone)"));
        Run("frames 35");
        // After 35 frames the burst is gone, so show reports an error for that name.
        Assert.StartsWith("error", Run("show GoldBoom(Clone)"));

        // Gold held in a run raises the most gold, not the record.
        Run("key A 5");
        Assert.Equal(6, Pref("maxGold"));
        Assert.Equal(0, Pref("maxScore"));
    }
}
