// The level frame (jobs L1 to L8): a level scene opened with the settings the menu leaves (MOD,
// PRACTICE, IS_NEW...), a tap on a choice, Play, the scenario with the host's part (LevelPlay) and the
// result; then the rules the level flow rests on.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public partial class LevelTests : LevelTest
{
    [Fact]
    public void L1_LevelStartTakesModePracticeAndLevel()
    {
        // The menu's first story run.
        Host.Start("Main");
        Host.Frame();
        UImanagerMain.instance.LoadLvStory();
        Host.Run(0.04f);
        // The 0.04 s run lets the load asked for by LoadLvStory take effect, so Scene() and the
        // singletons read below belong to the level rather than to Main.
        Assert.Equal("StoryLv17", Scene());
        Assert.True(Uimanager.instance.isNew);
        Assert.Equal(Mod.story, Managerlv.instance.AdModStyle);
        // ValueLevel carries the number from the scene name, 17 here, while script stays 0 on this
        // first story run.
        Assert.Equal(17, Managerlv.instance.ValueLevel);
        Assert.False(Managerlv.instance.isPractice);
        Assert.Equal(0, Managerlv.instance.script);
        // A story scene carries no DominoLevelManager; the Level1 scene below carries one, and its
        // static instance is that very component.
        Assert.Null(Managerlv.instance.GetComponent<DominoLevelManager>());

        // Mode 2 opens as Mod.domino and practice: true sets isPractice; only a range from 1 to 4
        // is fixed for script, so no single value is expected.
        Open("Level1", 2, practice: true);
        Assert.Equal(Mod.domino, Managerlv.instance.AdModStyle);
        Assert.Equal(1, Managerlv.instance.ValueLevel);
        Assert.True(Managerlv.instance.isPractice);
        Assert.InRange(Managerlv.instance.script, 1, 4);
        Assert.Same(Managerlv.instance.GetComponent<DominoLevelManager>(), DominoLevelManager.instance);

        Open("StoryLv27", 1);
        // StoryLv27 opened outside practice gives script exactly 4, against 0 for the first-run
        // StoryLv17 above.
        Assert.Equal(4, Managerlv.instance.script);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L2_FirstStoryRunQueuesItsOrderCountsTheKeyDownAndSweepsTheChoices()
    {
        // isNew: true opens the level as the menu's first story run, so the queue and the DATA
        // slots below are written by this scene.
        Uimanager ui = Open("StoryLv33", 1, isNew: true);
        Assert.Same(Camera.main, ui.GetComponent<Canvas>().worldCamera);
        // The question is read from the first child of the how-play panel; the exact text is
        // compared, so any edit to it in the scene breaks this line.
        Assert.Equal("谁会先死？", ui.transform.Find("PanelHowPlay").GetChild(0).GetComponent<Text>().text);
        Assert.False(ui.shop.activeSelf);
        Assert.True(ui.showStoryInfo.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("Story_mod_played"));
        // 33 opens the first-run order and is taken out of it; the rest of 1..60 follow, downwards.
        Assert.Equal(new[] { 14, 17, 13, 48, 18, 19, 50, 23, 21, 46, 60, 59 }, Uimanager.lvStory.Take(12));
        // 59 entries are the 60 story levels less level 33, the one being played.
        Assert.Equal(59, Uimanager.lvStory.Count);
        Assert.DoesNotContain(33, Uimanager.lvStory);
        // DATA1 onward mirror the queue in order (DATA1 = 14, DATA2 = 17) and DATA0 reads 0;
        // DATA59 holds 1, the last and lowest level of the downward run.
        Assert.Equal(new[] { 0, 14, 17 }, new[] { 0, 1, 2 }.Select(i => PlayerPrefs.GetInt("DATA" + i)));
        Assert.Equal(1, PlayerPrefs.GetInt("DATA59"));

        Assert.False(ui.isChoose);
        // Choosing opens within the first second; until then a tap records nothing, as L3 shows.
        Assert.True(Host.RunUntil(() => ui.isChoose, 1f));
        Assert.Equal("+10", ui.key.transform.GetChild(2).GetComponent<Text>().text);
        Host.Run(1f);
        // With no pick made, a second later a Dieth clone has appeared, the story info panel has
        // closed and the play sound has started.
        Assert.NotNull(GameObject.Find("Dieth(Clone)"));
        Assert.False(ui.showStoryInfo.activeSelf);
        Assert.True(SoundManager.instance.play.isPlaying);
        Host.Run(3f);
        // Three more seconds take the key count from 10 to 9, and the label follows the field as
        // "+9".
        Assert.Equal(9, ui.keyACount);
        Assert.Equal("+9", ui.key.transform.GetChild(2).GetComponent<Text>().text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L2_TheFirstTrollRunShowsItsTutorialAndEndsTheFirstRun()
    {
        Host.Start("Main");
        Host.Frame();
        UImanagerMain.instance.LoadLvCrz();
        Host.Run(0.04f);
        Assert.Equal("TrollLv1", Scene());
        Uimanager ui = Uimanager.instance;
        Assert.True(ui.isNew);
        Assert.True(ui.howPlay.activeSelf);
        // IS_NEW already reads 0 in the prefs while this scene still reports isNew, so the flag is
        // taken when the scene opens and the saved key is cleared while the first run is still
        // going.
        Assert.Equal(0, PlayerPrefs.GetInt("IS_NEW"));

        ui.OnOpenMainmenuPanel(true);
        // Opening the main-menu panel and going back loads Main; the 0.04 s run lets that load
        // finish before the menu instance is read.
        ui.OnBackTomainmenu();
        Host.Run(0.04f);
        UImanagerMain menu = UImanagerMain.instance;
        menu.OpenList(true);
        menu.ChooseModOpenList();
        menu.PlayPractice(menu.btnLevelStory[0]);
        // The list's level 1 is the scene StoryLv19.
        Assert.True(Host.RunUntil(() => Scene() == "StoryLv19", 1f));
        // One frame after the load so Uimanager.instance is the new scene's; this practice run,
        // started after the troll tutorial, is not new.
        Host.Frame();
        Assert.False(Uimanager.instance.isNew);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L3_ChooseHighlightsTheTapAndRecordsItsCharacter()
    {
        Uimanager ui = Open("StoryLv33", 1, isNew: true);
        Choice("Player").OnMouseChoose();
        // A tap before choosing opens leaves chosedObject null.
        Assert.Null(ui.chosedObject);

        Assert.True(Host.RunUntil(() => ui.isChoose, 1f));
        Host.Run(1f);
        Choice("Player").OnMouseChoose();
        // Of two taps, the last one wins: PlayerGun is recorded, its highlight (child 1 of its
        // first child) turns on and Player's turns off.
        Choice("PlayerGun").OnMouseChoose();
        Assert.Same(GameObject.Find("PlayerGun"), ui.chosedObject);
        Assert.True(Choice("PlayerGun").transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.False(Choice("Player").transform.GetChild(0).GetChild(1).gameObject.activeSelf);
        Assert.True(ui.playBtn.activeSelf);
        // The pick shows Play together with its child 2.
        Assert.True(ui.playBtn.transform.GetChild(2).gameObject.activeSelf);
        // With a pick made there is no Dieth clone, unlike L2, where one has appeared by this
        // point of an untouched run.
        Assert.Null(GameObject.Find("Dieth(Clone)"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L4_PlayNeedsAPickStartsTheScenarioAndStopsTheKeyCountdown()
    {
        // A troll scene holds Play shown: tapped with no pick, the hint for 2 s and nothing starts.
        Uimanager ui = Open("TrollLv1", 3);
        // The intro must report success before Play is checked.
        Assert.True(LevelPlay.RunIntro());
        Assert.True(ui.playBtn.activeInHierarchy);
        ui.OnClickStart();
        Assert.True(ui.notSeleted.activeSelf);
        Assert.False(ui.isStopDiethEffct);
        // With no pick, the tap shows only the notSeleted hint: the key countdown is not stopped
        // and the gun does not move.
        Assert.False(PlayerShoot.instance.moveGun);
        // 2.1 s is just past the hint's 2 s, so it has closed again.
        Host.Run(2.1f);
        Assert.False(ui.notSeleted.activeSelf);

        Choice("PlayerIdie").OnMouseChoose();
        // The countdown has been let tick from 10 to 9 before Play, so the check after 3 s below
        // shows that Play freezes it at its current value.
        Assert.True(Host.RunUntil(() => ui.keyACount == 9, 5f));
        ui.OnClickStart();
        Assert.True(ui.isStopDiethEffct);
        Assert.True(PlayerShoot.instance.moveGun);
        Assert.False(ui.playBtn.activeSelf);
        Assert.False(ui.key.transform.GetChild(3).gameObject.activeSelf);
        // Play hides Play and the key's child 3, stops the picked character's Animator and sounds
        // UIClick1.
        Assert.False(Choice("PlayerIdie").GetComponent<Animator>().enabled);
        Assert.True(SoundManager.instance.UIClick1.isPlaying);
        Host.Run(3f);
        Assert.Equal(9, ui.keyACount);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L5_FirstToDieIsRecordedAndAWinPaysTheKeys()
    {
        Open("StoryLv33", 1, isNew: true);
        // COIN is set to 70 so the payout shows as a difference: 70 + 10 = 80 after the win.
        PlayerPrefs.SetInt("COIN", 70);
        Uimanager ui = PlayPicking("PlayerGun");
        // PlayerGun dies first and is recorded as dieObject, so the pick wins: result child 0 is
        // shown, child 1 hidden, and combo becomes 1.
        Assert.Same(GameObject.Find("PlayerGun"), ui.dieObject);
        Assert.True(Shown(ui.panelResult, 0));
        Assert.False(Shown(ui.panelResult, 1));
        Assert.Equal(1, Uimanager.combo);
        // The best story combo and the coins are written only some time into the result, so 6 s
        // are run before they are read.
        Host.Run(6f);
        Assert.Equal(1, PlayerPrefs.GetInt("MAX_COMBO_STORY"));
        Assert.Equal(80, PlayerPrefs.GetInt("COIN"));
        Assert.Equal("80", ui.txtCoins.transform.GetChild(2).GetComponent<Text>().text);
        Assert.True(ui.bntWin.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L6_AfterTheResultNextGoesOnInTheQueueAndBackEndsTheRun()
    {
        Open("StoryLv33", 1, isNew: true);
        Uimanager ui = PlayPicking("PlayerGun");
        // Next loads the head of the queue written by the first run, level 14, and keeps combo at
        // 1.
        ui.OnNext();
        Host.Run(0.04f);
        Assert.Equal("StoryLv14", Scene());
        Assert.Equal(1, Uimanager.combo);

        Uimanager.instance.OnBackTomainmenu();
        // Going back empties the queue, zeroes combo, clears IS_NEW and sets HEART to 2 before any
        // frame passes; the frame after that loads Main.
        Assert.Empty(Uimanager.lvStory);
        Assert.Equal(0, Uimanager.combo);
        Assert.Equal(0, PlayerPrefs.GetInt("IS_NEW"));
        Assert.Equal(2, PlayerPrefs.GetInt("HEART"));
        Host.Frame();
        Assert.Equal("Main", Scene());
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L7_CameraZoomsPerModeAndLevelOnNarrowScreensAndShakes()
    {
        // 1024×768 is narrower than 1920×1080, and only there does the size depend on the scene:
        // 8.25 for StoryLv5, 6.5 for Level1 and TrollLv4, 5 for the other three.
        Screen.width = 1024;
        Screen.height = 768;
        foreach (var (scene, mod, size) in new[] { ("StoryLv5", 1, 8.25f), ("StoryLv33", 1, 5f), ("Level1", 2, 6.5f), ("Level4", 2, 5f), ("TrollLv4", 3, 6.5f), ("TrollLv1", 3, 5f) })
        {
            Open(scene, mod);
            Assert.Equal(size, Camera.main.orthographicSize);
        }
        Screen.width = 1920;
        Screen.height = 1080;
        Open("StoryLv5", 1);
        // At 1920×1080 the same StoryLv5 keeps the size 5.
        Assert.Equal(5f, Camera.main.orthographicSize);

        CameraManager rig = CameraManager.instance;
        Vector3 seen = Camera.main.transform.position;
        rig.StartCoroutine(rig.Vibrate());
        // Vibrate turns off the rig's Animator as soon as it starts.
        Assert.False(rig.GetComponent<Animator>().enabled);
        Host.Run(0.5f);
        Assert.NotEqual(Vector3.zero, rig.transform.position);
        // The rig ends away from the origin, yet the main camera's x is back at its earlier value
        // to four decimal places; Vibrate1 is checked the same way on y.
        Assert.Equal(seen.x, Camera.main.transform.position.x, 4);
        rig.StartCoroutine(rig.Vibrate1());
        Host.Run(0.5f);
        Assert.Equal(seen.y, Camera.main.transform.position.y, 4);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void L8_SoundFillsItsPoolsFromChildrenAndPlaysThemInTurn()
    {
        Open("StoryLv33", 1);
        SoundManager sound = SoundManager.instance;
        // Four combo calls on a pool of three sources give play counts 2, 1, 1: calls 1 to 4 land
        // on sources 0, 1, 2, then 0 again.
        for (int i = 0; i < 4; i++) sound.OnCombo();
        Assert.Equal(new[] { 2, 1, 1 }, sound.comboList.Select(s => s.timesPlayed));
        sound.OnCar();
        sound.OnHitRock();
        sound.OnHitDomino();
        sound.OnHitSoccor(1f);
        // One call on each of these pools plays only its first source.
        foreach (var pool in new[] { sound.carList, sound.hitRock, sound.hitDomino, sound.hitSoccor })
            Assert.Equal(new[] { true, false, false }, pool.Select(s => s.isPlaying));
        sound.StartCoroutine(sound.OnHooray());
        Host.Run(1.05f);
        // At 1.05 s only the first cheering source plays; by 3.05 s all three do, and OnOffHooray
        // stops them all at once.
        Assert.Equal(new[] { true, false, false }, sound.hooray.Select(s => s.isPlaying));
        Host.Run(2f);
        Assert.All(sound.hooray, s => Assert.True(s.isPlaying));
        sound.OnOffHooray();
        Assert.All(sound.hooray, s => Assert.False(s.isPlaying));
        sound.OnPlayDie();
        Assert.True(sound.die.isPlaying);
        Assert.Empty(Host.Errors);
    }
}
