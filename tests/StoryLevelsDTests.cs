// Story levels 42 to 46 and 51 to 55 (Story42 to Story46, Story51, Story52): each level opened as the
// menu leaves it, its intro played with the host's part until choosing opens, a pick, Play, the first
// death recorded and the result.
using UnityEngine;
using Xunit;

public class StoryLevelsDTests : LevelTest
{
    // Opens the level and runs its intro, with what its clips do, until choosing opens.
    static void Intro(string scene, float seconds)
    {
        Open(scene, 1);
        Assert.True(LevelPlay.RunIntro(seconds));
    }

    // Picks, plays, and checks who died first and the panel the pick earns.
    static void Result(string pick, string dies)
    {
        Uimanager ui = PlayPicking(pick);
        Assert.Equal(dies, ui.dieObject.name);
        Assert.True(Shown(ui.panelResult, pick == dies ? 0 : 1));
        Assert.False(Shown(ui.panelResult, pick == dies ? 1 : 0));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Story42_CutRopesDropTheBallOnThePuller()
    {
        Intro("StoryLv42", 2f);
        Result("PlayerRope1", "PlayerRope");
    }

    [Fact]
    public void Story43_AfterTheBrawlBlueFallsBeforeBlack()
    {
        Intro("StoryLv43", 60f);
        Result("Blue", "Blue");
    }

    [Fact]
    public void Story44_TheSneakingAttackerKicksBoyMainDown()
    {
        Intro("StoryLv44", 90f);
        Result("BoyMain", "BoyMain");
    }

    [Fact]
    public void Story45_TheTankShellsTheDriver()
    {
        Intro("StoryLv45", 90f);
        Result("PlayerBlack2", "PlayerBlue3");
    }

    [Fact]
    public void Story46_BlueJumpsInAndIsKickedDown()
    {
        Intro("StoryLv46", 60f);
        Result("Blue", "Blue");
    }

    [Fact]
    public void Story51_ZombiesCatchPlayerUp()
    {
        Intro("StoryLv51", 20f);
        Result("PlayerUp", "PlayerUp");
    }

    [Theory]
    [InlineData(52, "PlayerRight")]
    [InlineData(53, "PlayerLeft")]
    [InlineData(54, "PlayerLeft")]
    [InlineData(55, "PlayerRight")]
    public void Story52_TheLevelNumberChoosesWhoIsHit(int level, string dies)
    {
        Intro("StoryLv" + level, 5f);
        Result(dies, dies);
    }
}
