// Story levels 17 to 19, 31 and 37 to 39: each opened as the menu leaves it, its intro run with the
// host's part (StoryLevelsC's step for the level: clips and physics) until choosing opens, a pick, Play,
// and the first recorded death judged against the pick.
using UnityEngine;
using Xunit;

public class StoryLevelsCTests : LevelTest
{
    [Fact]
    public void Story17_TheFelledTreeKillsTheFirstWoodcutter()
    {
        Plays("StoryLv17", 0, "Woodcutter1", "Woodcutter1");
    }

    [Fact]
    public void Story31_TheFelledTreeKillsTheFirstWoodcutter()
    {
        Plays("StoryLv31", 0, "Woodcutter2", "Woodcutter1");
    }

    [Fact]
    public void Story18_TheGirlFollowsTheRichSuitorOverTheEdge()
    {
        Plays("StoryLv18", 0, "Girl", "Girl");
    }

    [Fact]
    public void Story19_TheGirlStrikesTheLastSuitor()
    {
        Plays("StoryLv19", 0, "Girl", "Suitor8");
    }

    [Fact]
    public void Story37_TheLastDuelDownsTheBlackFighterAndTheBrawlersFallBelow()
    {
        Plays("StoryLv37", 0, "Black2", "Black2");
        foreach (string brawler in new[] { "Brawler", "BatBrawler", "Coward" }) Assert.Null(GameObject.Find(brawler));
    }

    [Fact]
    public void Story38_TheBoyBeatsTheBoxer()
    {
        Plays("StoryLv38", 0, "Boy", "Boxer");
    }

    [Fact]
    public void Story39_ThePulledPinDropsTheGunmanIntoTheWater()
    {
        Plays("StoryLv39", 0, "Gunman", "Gunman");
    }
}
