// Story levels 56 to 60 (jobs S56 to S60): each scene opened as the menu leaves it, its intro run with
// the host's part to the choice, a pick, Play, and the first death and the result.
using UnityEngine;
using Xunit;

public class StoryLevelsETests : LevelTest
{
    // Runs the intro with the host's part until choosing opens, taps the character and Play, and runs
    // the scenario to the result.
    static Uimanager Pick(string name, float intro, float result = 20f)
    {
        Assert.True(LevelPlay.RunIntro(intro));
        Choice(name).OnMouseChoose();
        Uimanager.instance.OnClickStart();
        Assert.True(LevelPlay.RunScenario(result));
        return Uimanager.instance;
    }

    [Fact]
    public void Story56_TheTrainHitsTheManOnTheTrack()
    {
        Open("StoryLv56", 1);
        Uimanager ui = Pick("PlayerDown", 6f);
        Assert.Same(GameObject.Find("PlayerDown"), ui.dieObject);
        Assert.True(Shown(ui.panelResult, 0));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Story57_TheMotorbikeBoyPushesTheGirlDown()
    {
        Open("StoryLv57", 1);
        Uimanager ui = Pick("PlayerBoyMoto", 45f);
        Assert.Same(GameObject.Find("PlayerGirl"), ui.dieObject);
        Assert.True(Shown(ui.panelResult, 1));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Story58_TheBicycleBoyPushesTheMotorbikeBoyFirst()
    {
        Open("StoryLv58", 1);
        Uimanager ui = Pick("PlayerBoyMoto", 50f, 40f);
        Assert.Same(GameObject.Find("PlayerBoyMoto"), ui.dieObject);
        Assert.True(Shown(ui.panelResult, 0));
        // Then the walking boy kicks the bicycle boy away and the girl leaves on the boat.
        Assert.Contains("die", GameObject.Find("PlayerBoyByke").GetComponent<Playerlv3>().amin.triggersSet);
        Assert.Equal("Tau", GameObject.Find("PlayerGirl").GetComponent<Playerlv3>().amin.transform.parent.name);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Story59_TheLastBlueFighterKicksTheBlackOneDown()
    {
        Open("StoryLv59", 1);
        Uimanager ui = Pick("PlayerBlue2", 10f);
        Assert.Same(GameObject.Find("PlayerBlack1"), ui.dieObject);
        Assert.True(Shown(ui.panelResult, 1));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void Story60_TheVehicleGunnerShootsTheBlackGunman()
    {
        Open("StoryLv60", 1);
        Uimanager ui = Pick("PlayerBlack1", 15f, 30f);
        Assert.Same(GameObject.Find("PlayerBlack1"), ui.dieObject);
        Assert.Equal(18f, ui.timedelay);
        Assert.True(Shown(ui.panelResult, 0));
        Assert.Empty(Host.Errors);
    }
}
