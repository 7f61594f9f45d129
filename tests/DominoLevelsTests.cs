// Domino levels 1 to 40 (job D): each level opened as the menu leaves it, a pick, Play, what
// DominoLevelManager.LevelScript sets for that level and the result the fall gives; then the domino
// props' jobs, in the levels that hold them.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests that open domino levels as the menu leaves them, pick a character and play through
/// LevelTest, then read the bodies, animators and sound counters the level changed; each test
/// finishes by requiring that the host logged no errors.
/// </summary>
public class DominoLevelsTests : LevelTest
{
    static Rigidbody2D Rb(string path) { return GameObject.Find(path).GetComponent<Rigidbody2D>(); }
    /// <summary>
    /// Compares with exact float equality, so the expected numbers must match the assigned
    /// constants; gravity defaults to 1, so Is(path, 3f) also requires unit gravity.
    /// </summary>
    static void Is(string path, float mass, float gravity = 1f)
    {
        Assert.Equal(mass, Rb(path).mass);
        Assert.Equal(gravity, Rb(path).gravityScale);
    }
    // Frames with the host's fall until the condition holds.
    static bool Falls(System.Func<bool> condition, float seconds)
    {
        // DominoLevels.Fall runs before the condition on every frame, so the check sees that
        // frame's fall; the result is whatever RunUntil returns, which callers either assert or
        // ignore to just spend time.
        return Host.RunUntil(() => { DominoLevels.Fall(); return condition(); }, seconds);
    }

    [Fact]
    public void EveryLevelLetsItsCranesGoSetsItsBodiesAndTheBallDecides()
    {
        // Levels alternate picks: an even level picks Boy and an odd level picks Girl, e.g. level
        // 7 gives 7 % 2 = 1, Girl. Since Boy is always the one hit, even levels must show panel 0
        // (won) and odd levels panel 1 (lost).
        for (int level = 1; level <= 40; level++)
        {
            Open("Level" + level, 2);
            string pick = level % 2 == 0 ? "Boy" : "Girl";
            Uimanager ui = PlayPicking(pick);
            GameObject[] cranes = GameObject.FindGameObjectsWithTag("crane");
            // Assert.All passes on an empty array, so this makes sure at least one crane exists
            // before each is checked for the "nha" trigger.
            Assert.NotEmpty(cranes);
            Assert.All(cranes, c => Assert.True(c.GetComponent<Animator>().IsTriggerSet("nha")));
            Assert.Same(GameObject.Find("Boy"), ui.dieObject);
            Assert.True(Shown(ui.panelResult, pick == "Boy" ? 0 : 1));
            // Only levels with tuned bodies get extra checks; every other level is covered just by
            // the shared assertions above.
            switch (level)
            {
                case 2:
                    Is("maps/M7/WheelMain", 3f);
                    Assert.Equal((0.7f, 0.6f), (Rb("maps/M7/WheelMain").drag, Rb("maps/M7/WheelMain").angularDrag));
                    break;
                case 12: Is("maps/M16/Phz/aXX16", 30f); break;
                // Levels 22 and 23 share one check through the empty case label; level 24 adds the
                // same ball check plus its blocks.
                case 22:
                case 23:
                    Is("maps/M28/Phz/Soccer-Ball", 3f, 6f);
                    Is("maps/M28/Phz/Soccer-Ball (1)", 1.5f);
                    break;
                case 24:
                    Is("maps/M28/Phz/Soccer-Ball", 3f, 6f);
                    // Iterates the children of blist; each must weigh 0.1 and share the one
                    // material loaded from Resources as "Phz". IsType fails if Load returns null
                    // or another type, and Same needs the very same instance.
                    foreach (Transform block in GameObject.Find("maps/M28/Phz/blist").transform)
                    {
                        Assert.Equal(0.1f, block.GetComponent<Rigidbody2D>().mass);
                        Assert.Same(Assert.IsType<PhysicsMaterial2D>(Resources.Load("Phz")), block.GetComponent<Rigidbody2D>().sharedMaterial);
                    }
                    break;
                case 25:
                    Is("maps/M24/Phz/Soccer-Ball", 10f, 2.2f);
                    Is("maps/M24/Phz/Wheel", 3f);
                    break;
                case 26:
                    Is("maps/M24/Phz/Soccer-Ball", 10f, 2.2f);
                    Is("maps/M24/Phz/Wheel", 8f, 2f);
                    // Read after the result, so the ball must still move at exactly (-5, 0) once
                    // the scenario has run.
                    Assert.Equal(new Vector2(-5f, 0f), Rb("maps/M24/Phz/Soccer-Ball").velocity);
                    break;
                case 29:
                    Is("maps/M24/Phz/Wheel", 0.5f);
                    Is("maps/M24/Phz/Soccer-Ball", 2f);
                    Is("maps/M24/Phz/Wheel (1)", 0.61f);
                    break;
            }
        }
        // Errors from all 40 levels accumulate and are checked once, after the loop.
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void DominoesSoundOnceOnAFastHitAndTheBallRingsEachAxeOnce()
    {
        Open("Level4", 2);
        // A slow nudge plays nothing and spends that domino's one sound.
        GameObject domino = GameObject.Find("Domino2");
        // Set before Play: a speed of (0.15, 0.15) is the slow case, so this collision from
        // Domino1 must stay silent and use up Domino2's single sound.
        domino.GetComponent<Rigidbody2D>().velocity = new Vector2(0.15f, 0.15f);
        domino.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Domino1")));
        PlayPicking("Boy");
        // Counts plays summed over every hitDomino source after the run; Domino2 contributes none
        // because its sound was spent by the nudge.
        Assert.Equal(2, SoundManager.instance.hitDomino.Sum(s => s.timesPlayed));
        AudioSource ax = GameObject.Find("Ax").GetComponent<AudioSource>();
        Assert.Equal(1, ax.timesPlayed);
        // A second hit from the ball after the result must not replay the axe, so its count stays
        // at 1.
        GameObject.Find("Soccer-Ball").SendMessage("OnCollisionEnter2D", new Collision2D(ax.gameObject));
        Assert.Equal(1, ax.timesPlayed);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void AHitTurnsTheFanOn()
    {
        Open("Level3", 2);
        Fan fan = GameObject.Find("Fan").GetComponent<Fan>();
        // One False over the OR requires both the wind effect and the collider to be off before
        // Play.
        Assert.False(fan.windEffct.activeSelf || fan.GetComponent<BoxCollider2D>().enabled);
        Assert.True(fan.sp.color == Color.green);
        Assert.Equal(50f, fan.GetComponent<AreaEffector2D>().forceMagnitude);
        PlayPicking("Boy");
        Assert.True(fan.windEffct.activeSelf && fan.GetComponent<BoxCollider2D>().enabled);
        Assert.True(fan.sp.color == Color.red);
        Assert.Equal(1, fan.GetComponent<AudioSource>().timesPlayed);
        Assert.NotEqual(0f, fan.fanRotay.eulerAngles.z);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheSawSpinsAndItsBladeKillsAPlayerSoundingOnce()
    {
        Open("Level5", 2);
        Saw saw = GameObject.Find("Saw").GetComponent<Saw>();
        float turned = saw.saw.transform.eulerAngles.z;
        Host.Run(0.5f);
        // Half a second turns the blade 180 degrees, i.e. 360 degrees per second, compared to 2
        // decimals.
        Assert.Equal(turned + 180f, saw.saw.transform.eulerAngles.z, 2);
        Uimanager ui = PlayPicking("Boy");
        GameObject boy = GameObject.Find("Boy");
        Assert.Same(boy, ui.dieObject);
        Assert.False(boy.transform.GetChild(0).gameObject.activeSelf);
        Assert.Contains("kill", saw.GetComponent<Animator>().triggersSet);
        Assert.Equal(0.5f, saw.GetComponent<Animator>().speed);
        saw.SendMessage("OnCollisionEnter2D", new Collision2D(GameObject.Find("Soccer-Ball")));
        // After the extra hit from the ball the trigger total must be exactly 2 and the saw's own
        // sound played once.
        Assert.Equal(2, saw.GetComponent<Animator>().triggersSet.Count);
        Assert.Equal(1, saw.GetComponent<AudioSource>().timesPlayed);
        GameObject girl = GameObject.Find("Girl");
        // The blade itself, not the saw body, is what hits the girl; she gets the "die" trigger
        // and the blade's separate source plays once.
        saw.saw.SendMessage("OnCollisionEnter2D", new Collision2D(girl));
        Assert.Contains("die", girl.GetComponent<Playerlv3>().amin.triggersSet);
        Assert.Equal(1, saw.saw.GetComponent<AudioSource>().timesPlayed);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheCarSoundsOnceAndSendsTheBalloonUp()
    {
        Uimanager ui = Open("Level6", 2);
        Rigidbody2D balloon = Rb("Balloon");
        Choice("Boy").OnMouseChoose();
        // Picks and starts by hand rather than through PlayPicking, so Falls can time the balloon
        // from the moment Play is pressed.
        ui.OnClickStart();
        Assert.True(Falls(() => balloon.gravityScale == -0.9f, 1f));
        Assert.True(balloon.GetComponent<Animator>().enabled);
        Assert.True(SoundManager.instance.balloon.isPlaying);
        // The balloon's gravity follows a timed schedule: -0.9 within 1 s, unchanged for 2.4 s,
        // -0.8 within the next 0.2 s, unchanged for 0.9 s, then 0 within 0.2 s. A false RunUntil
        // means the condition never held in that time.
        Assert.False(Host.RunUntil(() => balloon.gravityScale != -0.9f, 2.4f));
        Assert.True(Host.RunUntil(() => balloon.gravityScale == -0.8f, 0.2f));
        Assert.False(Host.RunUntil(() => balloon.gravityScale != -0.8f, 0.9f));
        Assert.True(Host.RunUntil(() => balloon.gravityScale == 0f, 0.2f));
        Assert.Equal(1, SoundManager.instance.carList.Sum(s => s.timesPlayed));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheCameraFollowsTheBallWhichStopsSpinningAndLeavesTheView()
    {
        Open("Level7", 2);
        GameObject ball = GameObject.Find("Soccer-Ball");
        PlayPicking("Boy");
        Transform point = GameObject.Find("CheckCamMove/CamPoint").transform;
        Assert.Same(point, CamMoveMain.instance.taget);
        // The camera must sit exactly on CamPoint, not merely be heading there.
        Assert.True(CamMoveMain.instance.transform.position == point.position);
        Assert.Equal(0f, ball.GetComponent<Rigidbody2D>().angularVelocity);
        Assert.False(ball.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheMotoFliesToItsSpotTheCloudDriftsAndTheBeltScrolls()
    {
        Open("Level8", 2);
        GameObject moto = GameObject.Find("Moto");
        Transform cloud = GameObject.Find("Cloud").transform;
        Material belt = GameObject.Find("Belt").GetComponent<MeshRenderer>().materials[0];
        (float x, float offset) = (cloud.position.x, belt.GetTextureOffset("_MainTex").x);
        Host.Run(1f);
        // After one second the cloud has moved 2 units in x and the belt's texture offset 1 unit,
        // each to 3 decimals.
        Assert.Equal(x + 2f, cloud.position.x, 3);
        Assert.Equal(offset + 1f, belt.GetTextureOffset("_MainTex").x, 3);
        // The moto must vanish within a further 2 s, and it must then sit exactly on MotoSpot.
        Assert.True(Host.RunUntil(() => !moto.activeSelf, 2f));
        Assert.True(moto.transform.position == GameObject.Find("MotoSpot").transform.position);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void RopeAndSeesawLinesFollowTheirEndsTheRiderSitsAndTheSeesawSoundsOnce()
    {
        Open("Level9", 2);
        PlayPicking("Boy");
        LineRenderer rope = GameObject.Find("Cranes").GetComponent<LineRenderer>();
        // Each line's index 0 and 1 track the two ends: the crane and its ball, then the seat and
        // the plank's end.
        Assert.True(rope.GetPosition(1) == GameObject.Find("Cranes/Ball").transform.position);
        Assert.True(rope.GetPosition(0) == GameObject.Find("Cranes").transform.position);
        Transform seat = GameObject.Find("Plank/Seat").transform;
        GameObject seesaw = GameObject.Find("ThangBang");
        Assert.True(seesaw.GetComponent<LineRenderer>().GetPosition(0) == seat.position);
        Assert.True(seesaw.GetComponent<LineRenderer>().GetPosition(1) == GameObject.Find("Plank/End").transform.position);
        Assert.True(GameObject.Find("Rider").transform.position == seat.position);
        Assert.Equal(1, seesaw.GetComponent<AudioSource>().timesPlayed);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void TheGapTheWatcherTheWalkerAndTheInfoCard()
    {
        Uimanager ui = Open("Level10", 2);
        Assert.Same(GameObject.Find("Info").GetComponent<ObjectShowInfor>(), ObjectShowInfor.instance);
        // The walk clip carries the walker past the end: he comes back to the start.
        Transform walker = GameObject.Find("Walker").GetComponent<Playerlv3>().amin.transform;
        // Placed past the walk's end at x 9.5, the walker must be back at x 5 after a single
        // frame.
        walker.position = new Vector3(9.5f, 0f, 0f);
        Host.Frame();
        Assert.Equal(5f, walker.position.x);

        Choice("Boy").OnMouseChoose();
        ui.OnClickStart();
        CapsuleCollider2D boy = GameObject.Find("Boy").GetComponent<CapsuleCollider2D>();
        // The boy's collider goes off within a second of Play and is on again after 0.22 s more of
        // falling frames; Falls is used here only to spend that time.
        Assert.True(Falls(() => !boy.enabled, 1f));
        Falls(() => false, 0.22f);
        Assert.True(boy.enabled);
        GameObject watcher = GameObject.Find("Watcher");
        Assert.Contains("run", watcher.GetComponent<Animator>().triggersSet);
        Assert.Equal(270f, watcher.transform.eulerAngles.y, 2);
        Assert.True(LevelPlay.RunScenario());
        // Compared with == rather than Assert.Null: the variable still holds its reference, so the
        // object's own equality decides whether it counts as gone.
        Assert.True(watcher == null);
        Assert.NotNull(GameObject.Find("Info"));
        // The info card outlives the scenario and must be gone after 3 more seconds.
        Host.Run(3f);
        Assert.Null(GameObject.Find("Info"));
        Assert.Empty(Host.Errors);
    }
}
