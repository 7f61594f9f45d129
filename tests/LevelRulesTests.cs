// The rules the level flow rests on (LevelTests' second part): the queue per mode and its slots, the
// results per mode, and what the buttons after the result do per mode.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class LevelTests
{
    [Fact]
    public void FirstDominoRunQueuesItsOrderFromLevel1AndShowsTheTutorial()
    {
        Uimanager ui = Open("Level1", 2, isNew: true);
        // A first domino run queues a fixed order; 39 entries are the 40 levels minus level 1,
        // which is being played.
        Assert.Equal(new[] { 4, 9, 10, 6, 14, 37, 11, 33, 32, 2, 3, 5 }, Uimanager.lvStory.Take(12));
        Assert.Equal(39, Uimanager.lvStory.Count);
        // The slots keep the order with the played level zeroed: slot 0 was level 1 and now holds
        // 0, slot 1 holds 4 (the first queued), slot 39 holds 40.
        Assert.Equal(new[] { 0, 4, 40 }, new[] { 0, 1, 39 }.Select(i => PlayerPrefs.GetInt("DATADOMINO" + i)));
        Assert.Equal(1, PlayerPrefs.GetInt("Domino_mod_played"));
        Assert.True(ui.isChoose);
        Assert.Equal("谁会先被球砸到？ \n 点击选择 ", ui.howPlay.transform.GetChild(0).GetComponent<Text>().text);
        Assert.True(ui.howPlay.GetComponent<Animator>().enabled);
        GameObject dm = GameObject.Find("dm");
        // The dm hint's animator is expected to be running 3.1 s after opening.
        Host.Run(3.1f);
        Assert.True(dm.GetComponent<Animator>().enabled);
        Choice("Boy").OnMouseChoose();
        // Choosing lights the Play button's third child and hides the dm hint.
        Assert.True(ui.playBtn.transform.GetChild(2).gameObject.activeSelf);
        Assert.False(dm.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ReturningPlayersQueueComesBackFromTheSlotsWithoutThePlayedLevel()
    {
        PlayerPrefs.SetInt("DATA3", 7);
        PlayerPrefs.SetInt("DATA5", 12);
        PlayerPrefs.SetInt("DATA9", 40);
        Open("StoryLv12", 1);
        // Only nonzero slots are queued; 12 is the level being played, so it is left out and its
        // slot 5 is zeroed, while slots 3 and 9 keep 7 and 40.
        Assert.Equal(new[] { 7, 40 }, Uimanager.lvStory);
        Assert.Equal(new[] { 7, 0, 40 }, new[] { 3, 5, 9 }.Select(i => PlayerPrefs.GetInt("DATA" + i)));

        // Every slot played: the cycle starts again with all the levels.
        Uimanager.lvStory.Clear();
        Open("Level5", 2);
        // No DATADOMINO slot is set, so every slot reads as played and the queue refills with
        // levels 1 to 40 minus 5; the slots then hold each level in order (slot 0 is 1, slot 39 is
        // 40), with slot 4 zeroed for level 5.
        Assert.Equal(Enumerable.Range(1, 40).Where(i => i != 5), Uimanager.lvStory);
        Assert.Equal(new[] { 1, 0, 40 }, new[] { 0, 4, 39 }.Select(i => PlayerPrefs.GetInt("DATADOMINO" + i)));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ALossTakesFiveCoinsNeverBelowZeroAndEndsTheStreak()
    {
        PlayerPrefs.SetInt("COIN", 3);
        Uimanager.combo = 4;
        Open("TrollLv1", 3);
        // Scenario 1 follows from the seed GameTest passes to Random.InitState.
        Assert.Equal(1, Managerlv.instance.script); // the test seed draws scenario 1: the shot
        Uimanager ui = PlayPicking("PlayerShoot");
        Assert.Same(GameObject.Find("PlayerIdie"), ui.dieObject);
        Assert.True(Shown(ui.panelResult, 1));
        Assert.False(Shown(ui.panelResult, 0));
        Assert.Equal(0, Uimanager.combo);
        Host.Run(1f);
        // Five coins are taken from 3, which would give -2, but the balance stops at 0; the label
        // still shows the full -5.
        Assert.Equal(0, PlayerPrefs.GetInt("COIN"));
        Assert.Equal("-5", ui.txtCoins.transform.GetChild(1).GetComponent<Text>().text);
        // The lost streak of 4 is not stored as a best record.
        Assert.Equal(0, PlayerPrefs.GetInt("MAX_COMBO_TROLL"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PracticeShowsOnlyTheThirdPanelAndChangesNothing()
    {
        PlayerPrefs.SetInt("COIN", 20);
        Uimanager.combo = 2;
        Open("Level1", 2, practice: true);
        Uimanager ui = PlayPicking("Boy");
        Assert.Same(GameObject.Find("Boy"), ui.dieObject);
        // Practice shows only panel 2, whoever dies.
        Assert.Equal(new[] { false, false, true }, new[] { 0, 1, 2 }.Select(i => Shown(ui.panelResult, i)));
        Assert.Equal("漂亮 !", ui.panelResult.transform.GetChild(2).GetChild(0).GetComponent<Text>().text);
        Assert.False(ui.heart.activeSelf);
        Host.Run(5f);
        // Five seconds on, practice has left coins, streak and best record exactly as they were.
        Assert.Equal(20, PlayerPrefs.GetInt("COIN"));
        Assert.Equal(2, Uimanager.combo);
        Assert.Equal(0, PlayerPrefs.GetInt("MAX_COMBO_DOMINO"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AWinRaisesTheStreakAndKeepsTheBestRecordOfItsMode()
    {
        PlayerPrefs.SetInt("MAX_COMBO_DOMINO", 5);
        Uimanager.combo = 2;
        Open("Level1", 2);
        Uimanager ui = PlayPicking("Boy");
        Assert.Equal(3, Uimanager.combo);
        Host.Run(5f);
        Assert.Equal("X 3", ui.panelResult.transform.GetChild(0).GetChild(1).GetComponent<Text>().text);
        // The new streak of 3 is below the stored best of 5, so the best text and record both stay
        // at 5, and the story record is untouched.
        Assert.Equal("最佳纪录: 5", ui.txtMaxCombo.text);
        Assert.Equal(5, PlayerPrefs.GetInt("MAX_COMBO_DOMINO"));
        Assert.Equal(0, PlayerPrefs.GetInt("MAX_COMBO_STORY"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void NextNeckAndReplayGoToAnotherQueuedLevelPerMode()
    {
        Open("StoryLv5", 1);
        PlayerPrefs.SetInt("COIN", 3);
        Uimanager.instance.OnNeckLevel();
        Host.Frame();
        // With only 3 coins, Next leaves the scene on StoryLv5 and takes nothing.
        Assert.Equal("StoryLv5", Scene());
        Assert.Equal(3, PlayerPrefs.GetInt("COIN"));
        PlayerPrefs.SetInt("COIN", 8);
        Uimanager.instance.OnNeckLevel();
        // With 8 coins the label shows 3, so Next costs 5 (8 - 5 = 3).
        Assert.Equal("3", Uimanager.instance.txtCoins.transform.GetChild(2).GetComponent<Text>().text);
        Host.Frame();
        Assert.Equal(3, PlayerPrefs.GetInt("COIN"));
        // "StoryLv" is 7 characters, so Substring(7) leaves the level number, which must come from
        // the queue and differ from 5.
        int next = int.Parse(Scene().Substring(7));
        Assert.Contains(next, Uimanager.lvStory);
        Assert.NotEqual(5, next);
        Host.Frame();
        Uimanager.instance.ReplayPratice();
        Host.Frame();
        // The practice replay reloads the level just reached, not another queued one.
        Assert.Equal("StoryLv" + next, Scene());

        Open("Level4", 2);
        PlayerPrefs.SetInt("HEART", 0);
        Uimanager.instance.OnReplay();
        Host.Frame();
        // In domino mode Replay puts HEART at 2 from 0; Substring(5) strips "Level" to get the
        // number to look up in the queue.
        Assert.Equal(2, PlayerPrefs.GetInt("HEART"));
        Assert.Contains(int.Parse(Scene().Substring(5)), Uimanager.lvStory);

        // Troll: no practice replay; Replay draws from levels 1 to 11 but the current one.
        Open("TrollLv5", 3);
        Uimanager.instance.ReplayPratice();
        Host.Frame();
        Assert.Equal("TrollLv5", Scene());
        Uimanager.instance.OnReplay();
        // Troll Replay rebuilds the queue as levels 1 to 11 without the current 5 before it loads
        // the next level.
        Assert.Equal(new[] { 1, 2, 3, 4, 6, 7, 8, 9, 10, 11 }, Uimanager.lvStory);
        Host.Frame();
        Assert.NotEqual("TrollLv5", Scene());
        Assert.StartsWith("TrollLv", Scene());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void PauseMenuAdsAndSkipSetTheTimeAddKeyAddsCoins()
    {
        Uimanager ui = Open("StoryLv33", 1);
        ui.Pause(true);
        Assert.Equal(0f, Time.timeScale);
        ui.Pause(false);
        Assert.Equal(1f, Time.timeScale);
        ui.OnOpenMainmenuPanel(true);
        Assert.True(ui.mainmenuPanel.activeSelf);
        // Opening the main menu pauses time as Pause does, and closing it resumes.
        Assert.Equal(0f, Time.timeScale);
        ui.OnOpenMainmenuPanel(false);
        Assert.False(ui.mainmenuPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        ui.ADStime(false);
        Assert.Equal(0f, Time.timeScale);
        ui.ADStime(true);
        Assert.Equal(1f, Time.timeScale);

        ui.AddKey(30);
        // Coins start at 0 after the reset, so adding 30 gives 30, shown on the label's third
        // child.
        Assert.Equal(30, PlayerPrefs.GetInt("COIN"));
        Assert.Equal("30", ui.txtCoins.transform.GetChild(2).GetComponent<Text>().text);
        Transform done = ui.panelAds.transform.GetChild(1);
        ui.ADSgameMain(false);
        // A failed ad shows the done panel with its second child and hides its first.
        Assert.True(done.gameObject.activeSelf && done.GetChild(1).gameObject.activeSelf && !done.GetChild(0).gameObject.activeSelf);
        ui.ADSgameMain(true);
        Assert.True(done.GetChild(0).gameObject.activeSelf && !done.GetChild(1).gameObject.activeSelf);
        Assert.False(ui.panelAds.transform.GetChild(0).gameObject.activeSelf);
        // A watched ad swaps to the first child, closes panel 0 and stores REMOVEADS as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("REMOVEADS"));

        ui.skipBtn.SetActive(true);
        ui.Skip();
        // Skip speeds time to 10 and hides its own button.
        Assert.Equal(10f, Time.timeScale);
        Assert.False(ui.skipBtn.activeSelf);
        Open("StoryLv33", 1);
        // Reopening a level brings time back to 1, even though the previous open had left it at
        // 10.
        Assert.Equal(1f, Time.timeScale);
        Assert.Empty(Host.Errors);
    }
}
