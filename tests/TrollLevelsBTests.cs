// Troll levels 6 to 11 with every scenario Managerlv draws for them, and the story levels that reuse their managers with a
// fixed scenario: the level opens, the pick, Play, the first death and the result.
using UnityEngine;
using Xunit;

/// <summary>
/// Drives troll levels 6 to 11 through the shared Plays helper, which takes the scene, a scenario
/// number, the pick and the name expected to die first. Each theory row pins one scenario. Story
/// rows pass 0 for the scenario. A last fact compares the driver's facing in a troll scene with the
/// story scene that reuses it.
/// </summary>
public class TrollLevelsBTests : LevelTest
{
    [Theory]
    [InlineData(1, "PlayerRight")]
    [InlineData(2, "PlayerLeft")]
    [InlineData(3, "PlayerRight")]
    [InlineData(4, "PlayerLeft")]
    [InlineData(5, "PlayerRight")]
    public void Troll6_TheCutRopeSwingsTheBallIntoAManNotBehindTheChop(int script, string dies)
    {
        // The pick is the one who dies in every row here. Odd scenarios hit PlayerRight and even
        // ones hit PlayerLeft.
        Plays("TrollLv6", script, dies, dies);
    }

    [Theory]
    [InlineData(1, "Kicker")]
    [InlineData(2, "Player")]
    public void Troll7_ThePushedBallKillsTheKickerUnlessHeKicksItBack(int script, string dies)
    {
        Plays("TrollLv7", script, "Kicker", dies);
    }

    [Theory]
    [InlineData(1, "PlayerGun")]
    [InlineData(2, "Player")]
    [InlineData(3, "PlayerGun")]
    public void Troll8_TheShotCarRunsOverTheGunmanOrItsDriverDies(int script, string dies)
    {
        Plays("TrollLv8", script, "Player", dies);
    }

    [Theory]
    [InlineData(1, "PlayerRope")]
    [InlineData(2, "PlayerGun")]
    [InlineData(3, "PlayerGun")]
    [InlineData(4, "PlayerRope")]
    public void Troll9_TheGunmanShootsTheRopeManOrDropsTheBallOnHimself(int script, string dies)
    {
        Plays("TrollLv9", script, "PlayerRope", dies);
    }

    [Theory]
    [InlineData(1, "PlayerRun")]
    [InlineData(2, "Player")]
    [InlineData(3, "Player")]
    public void Troll10_ThePushedBallHitsTheRunnerOrComesBack(int script, string dies)
    {
        Plays("TrollLv10", script, "PlayerRun", dies);
    }

    [Theory]
    [InlineData(1, "PlayerGun")]
    [InlineData(2, "PlayerGun")]
    [InlineData(3, "Player")]
    [InlineData(4, "PlayerGun")]
    [InlineData(5, "PlayerGun")]
    [InlineData(6, "PlayerGun")]
    public void Troll11_TheAxeOrTheBallHitsTheGunmanUnlessAShotTurnsTheAxeBack(int script, string dies)
    {
        // Scenario 3 is the only row where Player, not the picked gunman, dies first.
        Plays("TrollLv11", script, "PlayerGun", dies);
    }

    [Theory]
    [InlineData("StoryLv20", "PlayerGun", "PlayerGun")]
    [InlineData("StoryLv22", "PlayerGun", "Player")]
    [InlineData("StoryLv24", "PlayerGun", "PlayerGun")]
    [InlineData("StoryLv25", "PlayerRope", "PlayerRope")]
    [InlineData("StoryLv29", "PlayerRight", "PlayerRight")]
    [InlineData("StoryLv30", "PlayerRun", "Player")]
    [InlineData("StoryLv32", "PlayerGun", "PlayerGun")]
    [InlineData("StoryLv40", "PlayerRight", "PlayerLeft")]
    [InlineData("StoryLv41", "PlayerRight", "PlayerRight")]
    public void StoryLevelsReuseATrollManagerWithTheirScenario(string scene, string dies, string pick)
    {
        // The columns are the scene, then who dies, then the pick, while Plays takes the pick
        // first. For StoryLv22, the pick Player is judged against PlayerGun dying.
        Plays(scene, 0, pick, dies);
    }

    [Fact]
    public void Story24TurnsTheDriverTheOtherWay()
    {
        // The driver's model faces y 270 in TrollLv8 and y 90 in StoryLv24, half a turn apart.
        // Neither opening may log a host error.
        Open("TrollLv8", 3);
        Assert.Equal(270f, GameObject.Find("Player").GetComponent<Playerlv3>().amin.transform.localEulerAngles.y, 3);
        Open("StoryLv24", 1);
        Assert.Equal(90f, GameObject.Find("Player").GetComponent<Playerlv3>().amin.transform.localEulerAngles.y, 3);
        Assert.Empty(Host.Errors);
    }
}
