// Troll levels 1 to 5 with every scenario Managerlv draws for them, and the story levels that reuse
// their managers with a fixed scenario: the level opens as the menu leaves it, the pick, Play, the
// scenario with the host's part (TrollLevelsA), the first death and the result.
using UnityEngine;
using Xunit;

public class TrollLevelsATests : LevelTest
{
    [Theory]
    [InlineData(1, "PlayerIdie")] // the shot
    [InlineData(2, "PlayerIdie")] // runs off the falling balance into the pit
    [InlineData(3, "PlayerIdie")] // dodges three shots, not the fourth
    [InlineData(4, "PlayerShoot")] // runs down and kicks the gunman
    public void T1_ManagerTroll1(int script, string dies)
    {
        Plays("TrollLv1", script, "PlayerIdie", dies);
        if (script == 3) Assert.Equal(4, PlayerShoot.instance.checkCount);
        if (script == 4) Assert.Equal(new Vector2(3f, 3f), PlayerShoot.instance.GetComponent<Rigidbody2D>().velocity);
    }

    [Theory]
    [InlineData(1, "Gunman")] // his gun, kicked away, falls on him
    [InlineData(2, "PlayerNogun")] // shot
    [InlineData(3, "Gunman")] // the man takes his gun and shoots
    [InlineData(4, "PlayerNogun")] // ducks both shots, hit by the thrown gun
    public void T2_ManagerTroll2(int script, string dies)
    {
        Plays("TrollLv2", script, "Gunman", dies);
        if (script == 2) Assert.NotNull(GameObject.Find("bapbenh").GetComponent<Rigidbody2D>());
        if (script == 3) Assert.True(PlayerNogun.instance.gunActtack.activeSelf);
        if (script == 4) Assert.Contains("walk", GetGun.instance.GetComponent<Enamy>().amin.triggersSet);
    }

    [Theory]
    [InlineData(1, "Player2")] // the pushed ball rolls down
    [InlineData(2, "Player")] // too slow, rolls back
    [InlineData(3, "Player")] // stopped by the box, rolls back
    [InlineData(4, "Player2")] // kicked
    public void T3_ManagerTroll3(int script, string dies)
    {
        Plays("TrollLv3", script, "Player2", dies);
        Assert.Equal(script == 3, ManagerTroll3.instance.boxOnScript3.activeSelf);
    }

    [Theory]
    [InlineData(1, "Sitter")]
    [InlineData(2, "Sitter")]
    [InlineData(3, "Player")] // bounces back off the heavy Ball2
    [InlineData(4, "Sitter")] // the fire box throws Ball2 left
    [InlineData(5, "Player")] // and right
    public void T4_ManagerTroll4(int script, string dies)
    {
        Plays("TrollLv4", script, "Player", dies);
    }

    [Theory]
    [InlineData(1, "Player2")] // the free ball rolls on
    [InlineData(2, "Player")] // the slowed one rolls back
    [InlineData(3, "Player2")] // the wheel kicks Ball2 onto him
    [InlineData(4, "Player")] // he jumps it and it comes back
    [InlineData(5, "Player")] // thrown up past the wheel
    public void T5_ManagerTroll5(int script, string dies)
    {
        Plays("TrollLv5", script, "Player2", dies);
    }

    // Story levels reusing a troll manager with a fixed scenario; the pick loses where it is not the
    // one who dies.
    [Theory]
    [InlineData("StoryLv21", "PlayerNogun", "Gunman")]
    [InlineData("StoryLv23", "PlayerIdie", "PlayerIdie")]
    [InlineData("StoryLv26", "Player2", "Player2")]
    [InlineData("StoryLv27", "Player", "Sitter")]
    [InlineData("StoryLv28", "Player", "Player2")]
    [InlineData("StoryLv34", "Sitter", "Sitter")]
    [InlineData("StoryLv35", "Sitter", "Sitter")]
    public void T6_StoryLevelsReusingTrollManagers(string scene, string pick, string dies)
    {
        Plays(scene, 0, pick, dies);
    }

    // ManagerTroll4 poses its props after 0.2 s by the drawn scenario, except for levels 34 and 35.
    [Fact]
    public void T7_ManagerTroll4PosesBallAndSitterByScenarioAndLevel()
    {
        Open("TrollLv4", 3);
        Managerlv.instance.script = 5;
        Host.Run(0.3f);
        Assert.Equal(35f, ManagerTroll4.instance.ball.transform.GetChild(0).localEulerAngles.z, 3);
        Assert.Equal(-5.3f, GameObject.Find("Sitter").transform.position.x, 3);
        Assert.Contains("sit", ManagerTroll4.instance.aminsit.triggersSet);

        Open("StoryLv34", 1);
        Host.Run(0.3f);
        Assert.DoesNotContain("sit", ManagerTroll4.instance.aminsit.triggersSet);
        Open("StoryLv35", 1);
        Managerlv.instance.script = 5;
        Host.Run(0.3f);
        Assert.Contains("sit", ManagerTroll4.instance.aminsit.triggersSet);
        Assert.Equal(0f, ManagerTroll4.instance.ball.transform.GetChild(0).localEulerAngles.z, 3);
        Assert.Empty(Host.Errors);
    }

    // The axe hanging on its rope (RopeAx, RopeAxControll) kills the first Player walking into it, not
    // the next; only the fire box drops it, timess (1 s) after coming in. Scenario 4 turns the fire box on
    // around it: it drops and its rope follows it down.
    [Fact]
    public void T8_TheFireBoxDropsTheRopeAxWhichKillsOnlyTheFirstPlayerItTouches()
    {
        Open("TrollLv4", 3);
        RopeAx ax = GameObject.Find("RopeAx").GetComponent<RopeAx>();
        Playerlv3 player = GameObject.Find("Player").GetComponent<Playerlv3>(), sitter = GameObject.Find("Sitter").GetComponent<Playerlv3>();
        ax.SendMessage("OnTriggerEnter2D", player.GetComponent<Collider2D>());
        ax.SendMessage("OnTriggerEnter2D", sitter.GetComponent<Collider2D>());
        Assert.Same(player.gameObject, Uimanager.instance.dieObject);
        Assert.DoesNotContain("die", sitter.amin.triggersSet);
        ax.SendMessage("OnTriggerEnter2D", ManagerTroll4.instance.boxFireBall.GetComponent<Collider2D>());
        Host.Run(0.9f);
        Assert.True(ax.GetComponent<CircleCollider2D>().isTrigger);
        Host.Run(0.2f);
        Assert.False(ax.GetComponent<CircleCollider2D>().isTrigger);
        Assert.Equal(RigidbodyConstraints2D.None, ax.GetComponent<Rigidbody2D>().constraints);

        Plays("TrollLv4", 4, "Player", "Sitter");
        ax = GameObject.Find("RopeAx").GetComponent<RopeAx>();
        Assert.Equal(-4f, ax.transform.position.y, 3);
        Assert.Equal(ax.start.position, ax.linerd.GetPosition(0));
        Assert.Equal(ax.transform.position, ax.linerd.GetPosition(1));
    }

    // Ball2 (Die2D) rests Kinematic until the ball falls on it; thrown onto the sitter (4), it knocks him
    // down with its velocity.
    [Fact]
    public void T9_Ball2TurnsDynamicOnTheBallsHitAndKnocksWhomItLandsOnWithItsVelocity()
    {
        Open("TrollLv4", 3);
        Assert.Equal(RigidbodyType2D.Kinematic, ManagerTroll4.instance.ball2.GetComponent<Rigidbody2D>().bodyType);
        Plays("TrollLv4", 4, "Player", "Sitter");
        Assert.Equal(RigidbodyType2D.Dynamic, ManagerTroll4.instance.ball2.GetComponent<Rigidbody2D>().bodyType);
        Transform sitter = GameObject.Find("Sitter").transform;
        Assert.False(sitter.GetChild(0).gameObject.activeSelf);
        Assert.Equal(new Vector2(-5f, 10f), sitter.GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity);
    }

    // The man's take clip fires the gun he took (Shoot on his model): a bullet at its muzzle, before the
    // gunman dies.
    [Fact]
    public void T10_TheTakeClipFiresABulletFromTheTakenGunsMuzzle()
    {
        Open("TrollLv2", 3);
        Managerlv.instance.script = 3;
        Assert.True(LevelPlay.RunIntro());
        Choice("Gunman").OnMouseChoose();
        Uimanager.instance.OnClickStart();
        Shoot gun = PlayerNogun.instance.amin.GetComponent<Shoot>();
        while (!GameObject.Find("Bullet(Clone)")) Assert.False(LevelPlay.RunScenario(0.02f));
        Assert.Equal(gun.postBullet.position, GameObject.Find("Bullet(Clone)").transform.position);
        Assert.True(LevelPlay.RunScenario());
        Assert.Same(GameObject.Find("Gunman"), Uimanager.instance.dieObject);
        Assert.Empty(Host.Errors);
    }
}
