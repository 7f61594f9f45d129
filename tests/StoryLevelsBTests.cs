// Story levels 6 and 8 to 16 (jobs S6, S8 to S16): each level opened as the menu leaves it, its intro
// played to the choice, a pick, Play, the host's part (StoryLevelsB) and the result.
using Xunit;

public class StoryLevelsBTests : LevelTest
{
    // The scenario number Managerlv draws for levels 6 to 12 is read by none of these scripts: one path each.
    [Theory]
    [InlineData("StoryLv6", "WcBoy", "WcBoy")]
    [InlineData("StoryLv8", "Girl1", "Boy2")]
    [InlineData("StoryLv9", "SlayerIdie", "SlayerIdie")]
    [InlineData("StoryLv10", "PlayerSmoke", "PlayerSmoke")]
    [InlineData("StoryLv11", "EnamyMain", "EnamyMain")]
    [InlineData("StoryLv12", "BoyMain", "Girl")]
    [InlineData("StoryLv13", "Woodcutter1", "Woodcutter1")]
    [InlineData("StoryLv14", "PlayerGun", "Player")]
    [InlineData("StoryLv15", "Trom", "Trom")]
    [InlineData("StoryLv16", "Boy", "Boy")]
    public void TheIntroOpensTheChoiceAndTheFirstDeathDecides(string scene, string dies, string pick)
    {
        Plays(scene, 0, pick, dies, intro: 30f);
    }
}
