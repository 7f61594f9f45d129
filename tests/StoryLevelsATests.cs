// Story levels 1 to 5, 7, 36 and 47 to 50 (StoryLevelsA): each opened as the menu leaves it, its intro
// to choosing, a pick, Play with the host's part, the first recorded death and the result.
using UnityEngine;
using Xunit;

public class StoryLevelsATests : LevelTest
{
    [Fact]
    public void StoryLv1_TheTntTheNeighbourBringsKillsTheDancer()
    {
        Plays("StoryLv1", 0, "PlayerDance", "PlayerDance");
        Assert.True(GameObject.Find("Home/Ruin").activeSelf);
    }

    [Fact]
    public void StoryLv2_TheMessengerEndsTheIntroAndTheRocketKillsTheGirl()
    {
        Open("StoryLv2", 1);
        Assert.True(LevelPlay.RunIntro());
        Assert.False(SoundManager.instance.sadLoveStory.isPlaying);
        Uimanager ui = PlayPicking("PlayerGirl");
        Assert.True(GameObject.Find("Nhager/Ruin").activeSelf);
        Judged(ui, "PlayerGirl", "PlayerGirl");
    }

    [Fact]
    public void StoryLv3_TheGirlLeavesWithTheCarAndDiesFirstInItsCrash()
    {
        Open("StoryLv3", 1);
        Assert.True(LevelPlay.RunIntro());
        Assert.Equal("Body", GameObject.Find("PlayerGirl").transform.parent.name);
        Uimanager ui = PlayPicking("PlayerBoyCar");
        Assert.Contains("die", GameObject.Find("PlayerBoyCar").GetComponent<Playerlv3>().amin.triggersSet);
        Judged(ui, "PlayerBoyCar", "PlayerGirl");
    }

    [Fact]
    public void StoryLv4_TheRunnerBlowsUpTheToiletWithTheBoyOnIt()
    {
        Plays("StoryLv4", 0, "WcBoyTuc", "WcBoy");
        Assert.Null(GameObject.Find("Boom(Clone)"));
        Assert.NotNull(GameObject.Find("Door").GetComponent<Rigidbody2D>());
    }

    [Fact]
    public void StoryLv7_TheTntBlowsAndKillsWhoStandsInIt()
    {
        Plays("StoryLv7", 0, "Enamy", "Enamy");
        Assert.DoesNotContain("die", GameObject.Find("Player").GetComponent<Playerlv3>().amin.triggersSet);
    }

    // Story5, 36 and 47 to 50: Play kills the character the scene hands the script (Enamy).
    [Theory]
    [InlineData("StoryLv5", "Enamy")]
    [InlineData("StoryLv36", "Player")]
    [InlineData("StoryLv47", "Enamy")]
    [InlineData("StoryLv48", "Player")]
    [InlineData("StoryLv49", "Enamy")]
    [InlineData("StoryLv50", "Player")]
    public void StoryLvN_PlayKillsTheSceneEnamy(string scene, string pick)
    {
        Plays(scene, 0, pick, "Enamy");
    }
}
