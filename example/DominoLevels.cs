// The host's part for domino levels 1 to 40: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
// Every level holds the same scene (Domino): the crane(s) with a ball on a rope, a line of dominoes
// under maps/M<map>/Phz ending at the Soccer-Ball, and Boy and Girl to choose from; each level adds the
// bodies its LevelScript sets and its props. Once every crane has let go (trigger "nha"), the host
// plays the fall, one contact a frame: the crane's ball topples the dominoes, the last one sets the
// Soccer-Ball rolling (or a level's props in between) and the ball hits Boy.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelScenes;

public static class DominoLevels
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        for (int n = 1; n <= 40; n++)
        {
            int level = n;
            levels["Level" + n] = () => Level(level);
            scenarios["Level" + n] = Fall;
        }
    }

    // Levels whose LevelScript lets go of every "crane"-tagged object: two cranes.
    static readonly int[] twoCranes = { 12, 13, 15, 19, 20, 21, 32, 33, 34, 35 };

    static void Level(int level)
    {
        int cranes = Array.IndexOf(twoCranes, level) >= 0 ? 2 : 1;
        switch (level)
        {
            case 1:
                // The first-run tutorial's hand animation.
                Domino(1, 1);
                Root("dm", typeof(Animator)).GetComponent<Animator>().enabled = false;
                break;
            case 2:
                Body(Domino(7, 1), "WheelMain");
                break;
            case 3:
                // The last domino starts the fan, whose wind rolls the ball.
                Domino(3, 1, "Domino2>Fan", "Soccer-Ball>Boy");
                GameObject fan = Root("Fan", typeof(BoxCollider2D), typeof(AreaEffector2D), typeof(AudioSource), typeof(Fan));
                Fan f = fan.GetComponent<Fan>();
                f.fanRotay = Child(fan, "Blades").transform;
                f.windEffct = Child(fan, "Wind");
                f.sp = Child(fan, "Light", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
                f.speed = 360f;
                break;
            case 4:
                // The ball rings an axe on its way.
                Domino(4, 1, "Domino2>Soccer-Ball", "Soccer-Ball>Ax", "Soccer-Ball>Boy");
                Root("Ax", typeof(BoxCollider2D), typeof(AudioSource)).tag = "ax";
                break;
            case 5:
                // The ball starts the saw and Boy falls on its blade.
                Domino(5, 1, "Domino2>Soccer-Ball", "Soccer-Ball>Saw", "Boy>Blade");
                GameObject saw = Root("Saw", typeof(Animator), typeof(AudioSource), typeof(CircleCollider2D), typeof(Saw));
                saw.GetComponent<Saw>().saw = Child(saw, "Blade", typeof(CircleCollider2D), typeof(AudioSource), typeof(SawChild));
                saw.GetComponent<Saw>().speed = 360f;
                break;
            case 6:
                // The last domino pushes the car through the balloon's string into the ball.
                Domino(6, 1, "Domino2>Car", "Car:Balloon", "Car>Soccer-Ball", "Soccer-Ball>Boy");
                Root("Car", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CarSound)).tag = "car";
                GameObject balloon = Zone("Balloon", typeof(Balloons), new Vector3(-0.5f, 0f, 0f));
                balloon.AddComponent<Rigidbody2D>().gravityScale = 0f;
                balloon.AddComponent<Animator>().enabled = false;
                break;
            case 7:
                // The camera follows the ball, which stops spinning and leaves the view.
                Domino(7, 1, "Domino2>Soccer-Ball", "Soccer-Ball:CheckCamMove", "Soccer-Ball>Boy", "Soccer-Ball:CheckBallStop", "Soccer-Ball:CamCheck");
                Root("CamMoveMain", typeof(CamMoveMain)).GetComponent<CamMoveMain>().speed = 5f;
                Child(Zone("CheckCamMove", typeof(CheckCamMove), new Vector3(-0.5f, 0f, 0f)), "CamPoint").transform.position = new Vector3(1f, 2f, 0f);
                Zone("CheckBallStop", typeof(CheckBallStop), new Vector3(2f, -1f, 0f));
                Zone("CamCheck", typeof(CamCheck), new Vector3(2f, -8f, 0f));
                break;
            case 8:
                // A motorbike flies to its spot; a cloud drifts over a scrolling belt.
                Domino(8, 1);
                GameObject moto = Root("Moto", typeof(MotoTaget));
                moto.transform.position = new Vector3(-6f, 3f, 0f);
                moto.GetComponent<MotoTaget>().taget = Point("MotoSpot", -3f);
                Root("Cloud", typeof(MOVE)).GetComponent<MOVE>().speed = 2f;
                Root("Belt", typeof(MeshRenderer), typeof(ScrollingUVs_PDS));
                break;
            case 9:
                // The last domino tips the seesaw, its rider pinned to the seat; the plank hits the ball.
                Domino(9, 1, "Domino2>Plank", "Plank>Soccer-Ball", "Soccer-Ball>Boy");
                GameObject plank = Root("Plank", typeof(Rigidbody2D), typeof(BoxCollider2D));
                plank.transform.position = new Vector3(-1f, -1f, 0f);
                Transform seat = Child(plank, "Seat").transform, end = Child(plank, "End").transform;
                seat.localPosition = new Vector3(-1.5f, 0.2f, 0f);
                end.localPosition = new Vector3(1.5f, 0f, 0f);
                ThangBang line = Root("ThangBang", typeof(LineRenderer), typeof(AudioSource), typeof(ThangBang)).GetComponent<ThangBang>();
                line.line = line.GetComponent<LineRenderer>();
                line.postSt = seat;
                line.postEn = end;
                line.checkSound = plank;
                Bapbenh seesaw = Root("Bapbenh", typeof(Bapbenh)).GetComponent<Bapbenh>();
                seesaw.tagetMove = seat;
                seesaw.obMove = Root("Rider");
                break;
            case 10:
                // An info card; Boy drops through a gap; the ball sends a watcher running; a walker loops.
                Domino(10, 1, "Domino2>Soccer-Ball", "Soccer-Ball:BallCheck", "Boy:Gap", "Soccer-Ball>Boy");
                Root("Info", typeof(ObjectShowInfor));
                Zone("Gap", typeof(TriggerCheck), new Vector3(1.5f, -1f, 0f));
                Zone("BallCheck", typeof(BollCheckOnMain), new Vector3(0f, -0.5f, 0f)).GetComponent<BollCheckOnMain>().playerr = Root("Watcher", typeof(Animator));
                Playerlv3 walker = Character("Walker", new Vector3(6f, 0f, 0f));
                BackTaget loop = walker.gameObject.AddComponent<BackTaget>();
                loop.postTaget = Point("WalkEnd", 9f);
                loop.postBack = Point("WalkStart", 5f);
                break;
            case 12:
                Body(Domino(16, cranes), "Phz/aXX16");
                break;
            case 22:
            case 23:
                Body(Domino(28, cranes), "Phz/Soccer-Ball (1)");
                break;
            case 24:
                GameObject map = Domino(28, cranes);
                Body(map, "Phz/blist/Block0");
                Body(map, "Phz/blist/Block1");
                Host.Register("Phz", new PhysicsMaterial2D("Phz"));
                break;
            case 25:
            case 26:
                Body(Domino(24, cranes), "Phz/Wheel");
                break;
            case 29:
                GameObject wheels = Domino(24, cranes);
                Body(wheels, "Phz/Wheel");
                Body(wheels, "Phz/Wheel (1)");
                break;
            default:
                Domino(level, cranes);
                break;
        }
    }

    // The domino scene, under maps/M<map> (returned): the cranes, each with its ball on a rope (RobAB);
    // Phz with three dominoes and the Soccer-Ball; Boy and Girl with their choice markers. The fall
    // goes ball, dominoes, then the level's end ("A>B" A hits B, "A:B" A passes B's trigger), by
    // default the last domino into the Soccer-Ball and the ball into Boy.
    static GameObject Domino(int map, int cranes, params string[] end)
    {
        fall.Clear();
        fallen = 0;
        fall.AddRange(new[] { "Cranes/Ball>Domino0", "Domino0>Domino1", "Domino1>Domino2" });
        fall.AddRange(end.Length > 0 ? end : new[] { "Domino2>Soccer-Ball", "Soccer-Ball>Boy" });
        for (int i = 0; i < cranes; i++)
        {
            GameObject crane = Root(i == 0 ? "Cranes" : "Cranes (" + i + ")", typeof(Animator), typeof(LineRenderer), typeof(Cranes), typeof(RobAB));
            crane.tag = "crane";
            crane.transform.position = new Vector3(-6f - 3f * i, 6f, 0f);
            GameObject ball = Child(crane, "Ball", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(ballSound));
            ball.tag = "ball";
            ball.transform.localPosition = new Vector3(0f, -3f, 0f);
            RobAB rope = crane.GetComponent<RobAB>();
            rope.line = crane.GetComponent<LineRenderer>();
            rope.a = crane.transform;
            rope.b = ball.transform;
        }
        GameObject m = Child(Root("maps"), "M" + map);
        GameObject phz = Child(m, "Phz");
        for (int i = 0; i < 3; i++)
        {
            GameObject domino = Child(phz, "Domino" + i, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Dominosond));
            domino.tag = "domino";
            domino.transform.position = new Vector3(-4f + i, 0f, 0f);
        }
        GameObject soccer = Child(phz, "Soccer-Ball", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(SoccorSound));
        soccer.tag = "ball";
        soccer.transform.position = new Vector3(-1f, 0f, 0f);
        Marker(Character("Boy", new Vector3(1.5f, 0f, 0f)).transform);
        Marker(Character("Girl", new Vector3(4f, 0f, 0f)).transform);
        return m;
    }

    // A body (Rigidbody2D) at a path under the map, made with the children on the way.
    static GameObject Body(GameObject map, string path)
    {
        GameObject go = map;
        foreach (string name in path.Split('/'))
        {
            Transform t = go.transform.Find(name);
            go = t != null ? t.gameObject : Child(go, name);
        }
        go.AddComponent<Rigidbody2D>();
        return go;
    }

    // A trigger zone holding a prop script.
    static GameObject Zone(string name, Type script, Vector3 position)
    {
        GameObject zone = Root(name, typeof(BoxCollider2D), script);
        zone.GetComponent<BoxCollider2D>().isTrigger = true;
        zone.transform.position = position;
        return zone;
    }

    static readonly List<string> fall = new List<string>();
    static int fallen;

    // After Play: once every crane has let go, one contact of the fall a frame. A hit sets both bodies
    // moving (the mover spinning) and carries the mover onto what it hits, both get the collision
    // (LevelPlay.Hit); a pass carries the mover into the zone, both get the trigger (LevelPlay.Enter).
    // Public for tests that watch the fall.
    public static void Fall()
    {
        if (fallen == 0 && Array.Exists(GameObject.FindGameObjectsWithTag("crane"), c => !c.GetComponent<Animator>().IsTriggerSet("nha"))) return;
        if (fallen == fall.Count) return;
        string step = fall[fallen++];
        int at = step.IndexOfAny(new[] { '>', ':' });
        GameObject a = GameObject.Find(step.Substring(0, at)), b = GameObject.Find(step.Substring(at + 1));
        if (step[at] == ':')
        {
            LevelPlay.Enter(a, b);
            return;
        }
        foreach (GameObject body in new[] { a, b })
            if (body.GetComponent<Rigidbody2D>()) body.GetComponent<Rigidbody2D>().velocity = new Vector2(3f, -1f);
        a.GetComponent<Rigidbody2D>().angularVelocity = -360f;
        LevelPlay.Hit(a, b);
    }
}
