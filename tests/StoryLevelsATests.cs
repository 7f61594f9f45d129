// Story levels 1 to 5, 7, 36 and 47 to 50 (StoryLevelsA): each opened as the menu leaves it, its intro
// to choosing, a pick, Play with the host's part, the first recorded death and the result.
using UnityEngine;
using Xunit;

public class StoryLevelsATests : LevelTest
{
    static void Intro() { Assert.True(LevelPlay.RunIntro()); }
    static void Result(Uimanager ui, string died, bool won)
    {
        Assert.Equal(died, ui.dieObject.name);
        Assert.Equal(won, Shown(ui.panelResult, 0));
        Assert.Equal(!won, Shown(ui.panelResult, 1));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void StoryLv1_TheTntTheNeighbourBringsKillsTheDancer()
    {
        Open("StoryLv1", 1);
        Intro();
        Uimanager ui = PlayPicking("PlayerDance");
        Assert.True(GameObject.Find("Home/Ruin").activeSelf);
        Result(ui, "PlayerDance", true);
    }

    [Fact]
    public void StoryLv2_TheMessengerEndsTheIntroAndTheRocketKillsTheGirl()
    {
        Open("StoryLv2", 1);
        Intro();
        Assert.False(SoundManager.instance.sadLoveStory.isPlaying);
        Uimanager ui = PlayPicking("PlayerGirl");
        Assert.True(GameObject.Find("Nhager/Ruin").activeSelf);
        Result(ui, "PlayerGirl", true);
    }

    [Fact]
    public void StoryLv3_TheGirlLeavesWithTheCarAndDiesFirstInItsCrash()
    {
        Open("StoryLv3", 1);
        Intro();
        Assert.Equal("Body", GameObject.Find("PlayerGirl").transform.parent.name);
        Uimanager ui = PlayPicking("PlayerBoyCar");
        Assert.Contains("die", GameObject.Find("PlayerBoyCar").GetComponent<Playerlv3>().amin.triggersSet);
        Result(ui, "PlayerGirl", false);
    }

    [Fact]
    public void StoryLv4_TheRunnerBlowsUpTheToiletWithTheBoyOnIt()
    {
        Open("StoryLv4", 1);
        Intro();
        Uimanager ui = PlayPicking("WcBoyTuc");
        Assert.Null(GameObject.Find("Boom(Clone)"));
        Assert.NotNull(GameObject.Find("Door").GetComponent<Rigidbody2D>());
        Result(ui, "WcBoy", false);
    }

    [Fact]
    public void StoryLv7_TheTntBlowsAndKillsWhoStandsInIt()
    {
        Open("StoryLv7", 1);
        Uimanager ui = PlayPicking("Enamy");
        Assert.DoesNotContain("die", GameObject.Find("Player").GetComponent<Playerlv3>().amin.triggersSet);
        Result(ui, "Enamy", true);
    }

    // Story5, 36 and 47 to 50: Play kills the character the scene hands the script (Enamy).
    [Theory]
    [InlineData("StoryLv5", "Enamy", true)]
    [InlineData("StoryLv36", "Player", false)]
    [InlineData("StoryLv47", "Enamy", true)]
    [InlineData("StoryLv48", "Player", false)]
    [InlineData("StoryLv49", "Enamy", true)]
    [InlineData("StoryLv50", "Player", false)]
    public void StoryLvN_PlayKillsTheSceneEnamy(string scene, string pick, bool won)
    {
        Open(scene, 1);
        Result(PlayPicking(pick), "Enamy", won);
    }
}
