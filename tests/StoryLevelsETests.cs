// Story levels 56 to 60 (jobs S56 to S60): each scene opened as the menu leaves it, its intro run with
// the host's part to the choice, a pick, Play, and the first death and the result.
using UnityEngine;
using Xunit;

public class StoryLevelsETests : LevelTest
{
    [Fact]
    public void Story56_TheTrainHitsTheManOnTheTrack()
    {
        Plays("StoryLv56", 0, "PlayerDown", "PlayerDown", intro: 6f, result: 20f);
    }

    [Fact]
    public void Story57_TheMotorbikeBoyPushesTheGirlDown()
    {
        Plays("StoryLv57", 0, "PlayerBoyMoto", "PlayerGirl", intro: 45f, result: 20f);
    }

    [Fact]
    public void Story58_TheBicycleBoyPushesTheMotorbikeBoyFirst()
    {
        Plays("StoryLv58", 0, "PlayerBoyMoto", "PlayerBoyMoto", intro: 50f, result: 40f);
        // Then the walking boy kicks the bicycle boy away and the girl leaves on the boat.
        Assert.Contains("die", GameObject.Find("PlayerBoyByke").GetComponent<Playerlv3>().amin.triggersSet);
        Assert.Equal("Tau", GameObject.Find("PlayerGirl").GetComponent<Playerlv3>().amin.transform.parent.name);
    }

    [Fact]
    public void Story59_TheLastBlueFighterKicksTheBlackOneDown()
    {
        Plays("StoryLv59", 0, "PlayerBlue2", "PlayerBlack1", intro: 10f, result: 20f);
    }

    [Fact]
    public void Story60_TheVehicleGunnerShootsTheBlackGunman()
    {
        Uimanager ui = Plays("StoryLv60", 0, "PlayerBlack1", "PlayerBlack1", intro: 15f, result: 30f);
        Assert.Equal(18f, ui.timedelay);
    }
}
