// Story levels 42 to 46 and 51 to 55 (Story42 to Story46, Story51, Story52): each level opened as the
// menu leaves it, its intro played with the host's part until choosing opens (within the seconds given),
// a pick, Play, the first death recorded and the result.
using Xunit;

public class StoryLevelsDTests : LevelTest
{
    [Fact]
    public void Story42_CutRopesDropTheBallOnThePuller()
    {
        Plays("StoryLv42", 0, "PlayerRope1", "PlayerRope", intro: 2f);
    }

    [Fact]
    public void Story43_AfterTheBrawlBlueFallsBeforeBlack()
    {
        Plays("StoryLv43", 0, "Blue", "Blue", intro: 60f);
    }

    [Fact]
    public void Story44_TheSneakingAttackerKicksBoyMainDown()
    {
        Plays("StoryLv44", 0, "BoyMain", "BoyMain", intro: 90f);
    }

    [Fact]
    public void Story45_TheTankShellsTheDriver()
    {
        Plays("StoryLv45", 0, "PlayerBlack2", "PlayerBlue3", intro: 90f);
    }

    [Fact]
    public void Story46_BlueJumpsInAndIsKickedDown()
    {
        Plays("StoryLv46", 0, "Blue", "Blue", intro: 60f);
    }

    [Fact]
    public void Story51_ZombiesCatchPlayerUp()
    {
        Plays("StoryLv51", 0, "PlayerUp", "PlayerUp", intro: 20f);
    }

    [Theory]
    [InlineData(52, "PlayerRight")]
    [InlineData(53, "PlayerLeft")]
    [InlineData(54, "PlayerLeft")]
    [InlineData(55, "PlayerRight")]
    public void Story52_TheLevelNumberChoosesWhoIsHit(int level, string dies)
    {
        Plays("StoryLv" + level, 0, dies, dies, intro: 5f);
    }
}
