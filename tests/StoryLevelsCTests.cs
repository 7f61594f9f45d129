// Story levels 17 to 19, 31 and 37 to 39: each opened as the menu leaves it, its intro run with the
// host's part (StoryLevelsC's step for the level: clips and physics) until choosing opens, a pick, Play,
// and the first recorded death judged against the pick.
using UnityEngine;
using Xunit;

public class StoryLevelsCTests : LevelTest
{
    static Uimanager Play(string scene, string pick)
    {
        Uimanager ui = Open(scene, 1);
        Assert.True(LevelPlay.RunIntro());
        Assert.Null(ui.dieObject);
        Choice(pick).OnMouseChoose();
        ui.OnClickStart();
        Assert.True(LevelPlay.RunScenario(40f));
        return ui;
    }

    static void Judged(Uimanager ui, string died, bool won)
    {
        Assert.Same(GameObject.Find(died), ui.dieObject);
        Assert.Equal(won, Shown(ui.panelResult, 0));
        Assert.Equal(!won, Shown(ui.panelResult, 1));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Story17_TheFelledTreeKillsTheFirstWoodcutter()
    {
        Judged(Play("StoryLv17", "Woodcutter1"), "Woodcutter1", true);
    }

    [Fact]
    public void Story31_TheFelledTreeKillsTheFirstWoodcutter()
    {
        Judged(Play("StoryLv31", "Woodcutter2"), "Woodcutter1", false);
    }

    [Fact]
    public void Story18_TheGirlFollowsTheRichSuitorOverTheEdge()
    {
        Judged(Play("StoryLv18", "Girl"), "Girl", true);
    }

    [Fact]
    public void Story19_TheGirlStrikesTheLastSuitor()
    {
        Judged(Play("StoryLv19", "Girl"), "Suitor8", false);
    }

    [Fact]
    public void Story37_TheLastDuelDownsTheBlackFighterAndTheBrawlersFallBelow()
    {
        Uimanager ui = Play("StoryLv37", "Black2");
        foreach (string brawler in new[] { "Brawler", "BatBrawler", "Coward" }) Assert.Null(GameObject.Find(brawler));
        Judged(ui, "Black2", true);
    }

    [Fact]
    public void Story38_TheBoyBeatsTheBoxer()
    {
        Judged(Play("StoryLv38", "Boy"), "Boxer", false);
    }

    [Fact]
    public void Story39_ThePulledPinDropsTheGunmanIntoTheWater()
    {
        Judged(Play("StoryLv39", "Gunman"), "Gunman", true);
    }
}
