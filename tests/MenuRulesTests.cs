// The rules the menu's jobs rest on: what is set once and kept across runs, the list's level numbers
// and mode, the queued slots each mode reads, and the remote services' harmless failures.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuRulesTests : MenuTest
{
    /// <summary>
    /// Sixty prices: LOCKLV1 to 30 at indexes 0 to 29, then LOCKLVSTORY1 to 30 at indexes 30 to 59.
    /// </summary>
    static int[] Prices()
    {
        return Enumerable.Range(1, 30).Select(i => Pref("LOCKLV" + i)).Concat(Enumerable.Range(1, 30).Select(i => Pref("LOCKLVSTORY" + i))).ToArray();
    }
    /// <summary>
    /// Opens the list for a mode and then its level buttons, the two calls every list tap in these
    /// tests needs first.
    /// </summary>
    static UImanagerMain List(bool story)
    {
        UImanagerMain menu = Menu();
        menu.OpenList(story);
        menu.ChooseModOpenList();
        return menu;
    }
    // Lets a request that fails at once (a missing file, a closed port) end.
    static void Settle() { Wait(() => false, 0.5); }

    [Fact]
    public void FirstRunKeysAreSetOnceAndKeptAcrossRuns()
    {
        Menu();
        string name = PlayerPrefs.GetString("NAME");
        int[] prices = Prices();
        PlayerPrefs.SetInt("COIN", 5);
        // The host restarts with the saved prefs kept; the scenes are installed again and the
        // random state reseeded before the second menu.
        Host.Restart();
        Scenes.Install();
        Random.InitState(2);
        UImanagerMain menu = Menu();
        Assert.Equal("5", menu.coinsTxt.text);
        Assert.Equal(name, PlayerPrefs.GetString("NAME"));
        // Equal prices after the restart show that the first run's NAME and prices are kept and
        // not drawn again.
        Assert.Equal(prices, Prices());
        Assert.Equal(0, prices[0]);
        Assert.Equal(0, prices[30]);
        // Index 0 is domino level 1 and index 30 story level 1, the only free levels; i % 30 != 0
        // leaves every other price, each above 0.
        Assert.All(prices.Where((p, i) => i % 30 != 0), p => Assert.True(p > 0));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void SaveWithoutRecordsGetsThem()
    {
        PlayerPrefs.SetInt("IS_NEW", 0);
        Menu();
        // A save holding only IS_NEW = 0 is set back to 1 and gets MAX_COMBO_TROLL, but no NAME is
        // written.
        Assert.Equal(1, Pref("IS_NEW"));
        Assert.True(PlayerPrefs.HasKey("MAX_COMBO_TROLL"));
        Assert.False(PlayerPrefs.HasKey("NAME"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void StoryLevels1And19AreSwapped()
    {
        UImanagerMain menu = List(true);
        PlayerPrefs.SetInt("COIN", 5000);
        // List level 1 loads StoryLv19 at once with no charge, as it is free.
        Assert.Equal("StoryLv19", Tap(() => menu.PlayPractice(menu.btnLevelStory[0])));
        menu = List(true);
        menu.PlayPractice(menu.btnLevelStory[18]);
        // Level 19's button loads StoryLv1 only after a purchase, so a second is waited for rather
        // than one frame; LOCKLVSTORY19 then reads 0, and the next tap loads StoryLv1 within a
        // frame.
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "StoryLv1", 1f));
        Assert.Equal(0, Pref("LOCKLVSTORY19"));
        menu = List(true);
        Assert.Equal("StoryLv1", Tap(() => menu.PlayPractice(menu.btnLevelStory[18])));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheListHandsOnItsMode()
    {
        Tap(Menu().LoadLvCrz);
        // Each way in writes MOD: 3 for troll, 1 from the story list, 2 from play now in the
        // domino list.
        Assert.Equal(3, Pref("MOD"));
        UImanagerMain menu = List(true);
        Tap(() => menu.PlayPractice(menu.btnLevelStory[0]));
        Assert.Equal(1, Pref("MOD"));
        menu = Menu();
        menu.OpenList(false);
        Assert.StartsWith("Level", Tap(menu.ChooseModPlayNow));
        Assert.Equal(2, Pref("MOD"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void ModesReadTheirQueuedSlots()
    {
        UImanagerMain menu = Menu();
        // Setting the NEW keys to 0 marks both modes as already played, so the first-run levels
        // are skipped and a queued slot is read.
        PlayerPrefs.SetInt("NEWSTR", 0);
        PlayerPrefs.SetInt("NEWDOMINO", 0);
        PlayerPrefs.SetInt("DATA45", 50);
        PlayerPrefs.SetInt("DATADOMINO35", 36);
        Assert.Equal("StoryLv50", Tap(menu.LoadLvStory));
        // DATA45 holding 50 leads to StoryLv50, and DATADOMINO35 holding 36 to Level36.
        Assert.Equal("Level36", Tap(Menu().LoadLvDomino));
        // Play now reads only the first 30 slots.
        PlayerPrefs.SetInt("DATA10", 3);
        PlayerPrefs.SetInt("DATADOMINO0", 9);
        menu = Menu();
        menu.OpenList(true);
        Assert.Equal("StoryLv3", Tap(menu.ChooseModPlayNow));
        menu = Menu();
        menu.OpenList(false);
        // DATA10 and DATADOMINO0 lie within the first 30 slots and are used, while DATA45 from
        // above does not lead play now.
        Assert.Equal("Level9", Tap(menu.ChooseModPlayNow));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RemoteFailuresChangeNothing()
    {
        // No settings file and no connection.
        PlayerPrefs.SetInt("MAX_COMBO_STORY", 7);
        Menu();
        Settle();
        // With no settings and no network, LOADMAIN stays 0 and no score is posted, even with a
        // best story combo of 7 saved.
        Assert.Equal(0, Pref("LOADMAIN"));
        Assert.Empty(Social.scores);
        Assert.Empty(Host.Errors);

        // Settings for testers only.
        Settings("{\"TESTER\":\"1\",\"MAIN\":{\"ISLOAD\":\"1\",\"LEVEL\":\"1\",\"BTNVIDEO\":\"1\"}}");
        Scenes.Install();
        Menu();
        Settle();
        // Settings marked for testers leave LOADMAIN at 0 as well.
        Assert.Equal(0, Pref("LOADMAIN"));
        Assert.Empty(Host.Errors);

        // Settings that cannot be read: the script's fault is logged and the menu goes on.
        Settings("{\"TESTER\":");
        Scenes.Install();
        Menu();
        Assert.True(Wait(() => Host.Errors.Count > 0));
        // Exactly one error is logged, and it comes from LoadAPIID's coroutine.
        Assert.StartsWith("LoadAPIID.coroutine", Host.Errors.Single());
        Assert.Equal(0, Pref("LOADMAIN"));
    }
}
