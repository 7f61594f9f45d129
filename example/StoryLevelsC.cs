// The host's part for story levels 17 to 19, 31 and 37 to 39: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
// These levels' intros are cutscenes that wait on where clips carry the characters, so each level's
// step below reads the stage its script waits in and does the clip's or the physics' part; it is the
// level's scenario after Play, and the host runs the same step through the intro. The woodcutters' scene
// and the ragdoll's fall serve StoryLevelsB's level 13 too (internal).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsC
{
    // Units a second that a run clip, a walk clip and a climb carry a character.
    const float Running = 6f, Walking = 1.5f, Climbing = 3f;
    const float Gravity = 9.81f;

    static readonly Dictionary<string, Action> steps = new Dictionary<string, Action>
    {
        // Story17: once Play frees the chopper's ragdoll, it falls below checkDie.
        ["StoryLv17"] = () => Fall(Story17.instance.enamy1),
        ["StoryLv18"] = Story18Step,
        ["StoryLv19"] = Story19Step,
        ["StoryLv37"] = Story37Step,
        ["StoryLv38"] = Story38Step,
        ["StoryLv39"] = Story39Step,
    };

    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        levels["StoryLv17"] = () => Woodcutters(typeof(Story17));
        levels["StoryLv31"] = () => Woodcutters(typeof(Story31));
        levels["StoryLv18"] = StoryLv18;
        levels["StoryLv19"] = StoryLv19;
        levels["StoryLv37"] = StoryLv37;
        levels["StoryLv38"] = StoryLv38;
        levels["StoryLv39"] = StoryLv39;
        foreach (var step in steps) scenarios[step.Key] = step.Value;
    }

    // In a stage that waits on a walk, the clip carries the characters (LevelPlay.Advance) at the pace of
    // the clip last triggered (a run, else a walk).
    static void Go(params Playerlv3[] characters)
    {
        foreach (Playerlv3 p in characters) Advance(p, p.amin.triggersSet.LastOrDefault() == "run" ? Running : Walking);
    }

    static void Climb(Playerlv3 p, float top)
    {
        Transform model = p.amin.transform;
        model.position = new Vector3(model.position.x, Math.Min(model.position.y + Climbing * Time.deltaTime, top), model.position.z);
    }

    // A freed ragdoll (OnDieFocore3D) falls: its hips go with their body's velocity under gravity.
    internal static void Fall(Playerlv3 p)
    {
        Rigidbody hips = p.body3D[0].GetComponent<Rigidbody>();
        if (hips.constraints != RigidbodyConstraints.None) return;
        hips.velocity += new Vector3(0f, -Gravity * Time.deltaTime, 0f);
        hips.transform.position += hips.velocity * Time.deltaTime;
    }

    // A 2D body goes with its velocity (LevelPlay.Drive), under gravity when thrown unless frozen.
    static void Move(GameObject body, float gravity = 0f)
    {
        Rigidbody2D rb = body.GetComponent<Rigidbody2D>();
        if (rb && rb.constraints != RigidbodyConstraints2D.FreezeAll) rb.velocity += new Vector2(0f, -gravity * Time.deltaTime);
        Drive(rb);
    }

    // A character with the whole ragdoll: ten body3D parts, as OnDieFocore3DTaget(force, 9) reaches.
    // (Serves any level whose script throws part 9.)
    internal static Playerlv3 Ragdoll(Playerlv3 p)
    {
        foreach (string bone in new[] { "LeftLowerLeg", "RightLowerLeg", "LeftUpperArm", "RightUpperArm", "LeftLowerArm" })
        {
            GameObject part = Child(p.amin.gameObject, bone, typeof(Rigidbody), typeof(CapsuleCollider), typeof(CharacterJoint));
            part.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            part.GetComponent<CapsuleCollider>().enabled = false;
            p.body3D.Add(part);
        }
        return p;
    }

    static List<Playerlv3> Characters(string name, int count, float x, float y = 0f)
    {
        return Enumerable.Range(0, count).Select(i => Character(name + i, new Vector3(x, y, 0f))).ToList();
    }

    // Story17, Story31 and Story13 (the same scene): two woodcutters chop a tree; Play fells it on the first.
    internal static void Woodcutters(Type script)
    {
        Playerlv3 cutter1 = Character("Woodcutter1", new Vector3(-2f, 0f, 0f));
        Playerlv3 cutter2 = Character("Woodcutter2", new Vector3(2f, 0f, 0f));
        dynamic story = Root(script.Name, script).GetComponent<MonoBehaviour>();
        story.enamy1 = cutter1;
        story.enamy2 = cutter2;
        story.sword = Root("Axe1");
        story.sword1 = Root("Axe2");
        story.efct = Off("HitEffect");
        story.wood1 = Root("Log1");
        story.wood2 = Root("Log2");
        story.efctP1 = Point("HitPoint1", -1f, 0f);
        story.efctP2 = Point("HitPoint2", 1f, 0f);
        story.checkDie = Point("CheckDie", 0f, -3f);
        Marker(cutter1.transform);
        Marker(cutter2.transform);
    }

    // Story18: suitors come one by one to the girl on the cliff; the last one, by car, wins her, and
    // Play sends her after him over the edge.
    static void StoryLv18()
    {
        Playerlv3 girl = Character("Girl", new Vector3(8f, 0f, 0f));
        Story18 story = Root("Story18", typeof(Story18)).GetComponent<Story18>();
        story.girl = girl;
        story.boy = Characters("Suitor", 8, -8f);
        story.tagetStop = Point("Stop", 4f, 0f);
        story.tagetday = Point("RopeTop", 6f, 6f);
        story.neo = Root("Anchor");
        story.dayIk = Root("Rope", typeof(LineRenderer));
        story.dayIk.GetComponent<LineRenderer>().enabled = false;
        Hidden(Child(story.dayIk, "Top"));
        Hidden(Child(story.dayIk, "End"));
        story.cauCam = Off("HookInHand");
        story.cau = Off("Hook", typeof(Rigidbody2D));
        story.cauGay = Off("BrokenHook");
        story.car = Off("Car");
        Child(story.car, "Body", typeof(Rigidbody2D));
        story.car.transform.position = new Vector3(-15f, 0f, 0f);
        story.sound = Root("Music");
        Marker(girl.transform);
        Marker(story.boy[7].transform);
    }

    // Each suitor walks (or drives) up to the stop.
    static void Story18Step()
    {
        Story18 s = Story18.instance;
        switch (s.check)
        {
            case 1: case 3: Advance(s.boy[0], Running); break;
            case 5: Advance(s.boy[1], Running); break;
            case 7: Advance(s.boy[2], Running); break;
            case 9: Advance(s.boy[3], Running); break;
            case 11: Advance(s.boy[4], Running); break;
            case 15: Advance(s.boy[5], Running); break;
            case 18: Advance(s.boy[6], Running); break;
            case 20: Move(s.car.transform.GetChild(0).gameObject); break;
            case 22: Advance(s.boy[7], Running); break;
        }
    }

    // Story19: suitors try to reach the girl on the balcony (poles, a ladder, a bike, a car...); the
    // last one throws a rock at the one who made it, and Play sends him up, where she strikes him.
    static void StoryLv19()
    {
        Playerlv3 girl = Character("Girl", new Vector3(8f, 3f, 0f));
        Story19 story = Root("Story19", typeof(Story19)).GetComponent<Story19>();
        story.girl = girl;
        story.boy = Characters("Suitor", 9, -8f);
        Ragdoll(story.boy[8]);
        story.tagetStop = Point("Stop", 4f, 0f);
        story.tagetStopClib = Point("Wall", 10f, -2f);
        story.girlStop = Point("Balcony", 8f, 3f);
        story.tagetIK = Point("Hands", 8f, 4f);
        story.gach = Root("Brick");
        story.xaDon = Off("Pole");
        story.xaDu = Off("VaultPole", typeof(Rigidbody2D));
        story.xaDu.transform.position = new Vector3(3f, 0f, 0f);
        Child(story.xaDu, "Grip");
        Hidden(Child(story.xaDu, "PieceA"));
        Hidden(Child(story.xaDu, "PieceB"));
        story.xaCamDai = Off("LongPole");
        story.xaDonDai = Off("LongVaultPole", typeof(Rigidbody2D));
        story.xaDonDai.transform.position = new Vector3(-1f, 0f, 0f);
        Child(story.xaDonDai, "Grip");
        story.bapBenh = Off("Seesaw");
        story.rock = Root("Rock");
        story.byke = Off("Bike");
        GameObject frame = Child(story.byke, "Frame", typeof(Rigidbody2D));
        foreach (string wheel in new[] { "WheelBack", "WheelFront" }) Child(frame, wheel, typeof(Rigidbody2D), typeof(WheelJoint2D));
        story.byke.transform.position = new Vector3(-8f, 0f, 0f);
        story.car = Off("Car");
        GameObject body = Child(story.car, "Body", typeof(Rigidbody2D));
        Child(body, "WheelBack");
        Child(body, "WheelFront");
        GameObject wreck = Hidden(Child(body, "Wreck"));
        for (int i = 0; i < 4; i++) Child(wreck, "Piece" + i, typeof(Rigidbody2D));
        story.car.transform.position = new Vector3(-20f, 0f, 0f);
        story.cau = Off("Ladder");
        story.cauCam = Off("LadderInHand");
        story.love = Off("Love");
        story.sound = Root("Music");
        Marker(girl.transform);
        Marker(story.boy[8].transform);
    }

    static void Story19Step()
    {
        Story19 s = Story19.instance;
        List<Playerlv3> boy = s.boy;
        switch (s.check)
        {
            case 1: case 3: Advance(boy[0], Running); break;
            case 5: Fall(boy[0]); break;
            case 6: Advance(boy[1], Running); break;
            case 8: Move(s.xaDu, Gravity); break;
            case 10: Advance(boy[2], Running); break;
            case 13: Move(s.xaDonDai, Gravity); break;
            case 14: case 15: Advance(boy[3], Running); break;
            case 16: Fall(boy[3]); break;
            case 17: Advance(boy[4], Running); break;
            case 23: Fall(boy[4]); break;
            case 24: Move(s.byke.transform.GetChild(0).gameObject); break;
            case 25: Fall(boy[5]); break;
            case 26: case 27: Move(s.car.transform.GetChild(0).gameObject); break;
            case 28: Advance(boy[7], Running); break;
            case 29: Climb(boy[7], s.girlStop.position.y); break;
            case 32: case 36: Advance(boy[8], Running); break;
            case 34: Move(s.rock, Gravity); break;
            case 37: Climb(boy[8], s.girlStop.position.y); break;
        }
    }

    // Story37: black and blue fighters climb onto the platform from either side to plant their flag;
    // Play ends the last duel with the black one down. Brawlers fight on the ground below.
    static void StoryLv37()
    {
        Story37 story = Root("Story37", typeof(Story37)).GetComponent<Story37>();
        for (int i = 0; i < 3; i++) story.enamyBlack.Add(Character("Black" + i, new Vector3(-6f - 2f * i, 0f, 0f)));
        for (int i = 0; i < 4; i++) story.enamyBlue.Add(Character("Blue" + i, new Vector3(6f + 2f * i, 0f, 0f)));
        story.tagetUpRed = Point("LadderBlack", -3f, 0f);
        story.tagetUpBlue = Point("LadderBlue", 3f, 0f);
        story.tagetFight = Point("Platform", 0f, 2f);
        story.tagetCo = Point("FlagPole", 0f, 2f);
        story.coBlack = Root("BlackFlag");
        story.coBlue = Root("BlueFlag");
        story.mtBlue = new Material("Blue");
        story.sound = Root("Music");
        Marker(story.enamyBlack[2].transform);
        Marker(story.enamyBlue[3].transform);

        // The brawlers start where they strike.
        Transform ground = Point("Brawl", 0f, -3f);
        QuanDanhNhau fist = Fighter("Brawler", 2.5f, -3f).gameObject.AddComponent<QuanDanhNhau>();
        fist.taget = ground;
        fist.isBlack = true;
        QuanDanhNhauCamGay bat = Fighter("BatBrawler", -2f, -3f).gameObject.AddComponent<QuanDanhNhauCamGay>();
        bat.taget = ground;
        bat.bat = Bat("Bat");
        Fighter("Coward", 3.5f, -3f).gameObject.AddComponent<QuanSo>().tageDie = ground;
    }

    // A fighter runs or walks along his facing (LevelPlay.Walk), or climbs onto the platform, while a
    // run or walk clip plays.
    static void Story37Step()
    {
        Story37 s = Story37.instance;
        foreach (Playerlv3 p in s.enamyBlack.Concat(s.enamyBlue))
        {
            if (p.amin.GetFloat("Blend") != 2f) Walk(p, Running, Walking);
            else if (Clip(p) != null) Climb(p, s.tagetFight.position.y);
        }
    }

    // Story38: a couple walks hand in hand; a boxer attacks, the fights go on, the girl falls, and
    // Play lets the boy beat the boxer.
    static void StoryLv38()
    {
        Story38 story = Root("Story38", typeof(Story38)).GetComponent<Story38>();
        story.boy = Character("Boy", new Vector3(6f, 0f, 0f));
        story.girl = Character("Girl", new Vector3(7f, 0f, 0f));
        story.enamy = Character("Boxer", new Vector3(-3f, 0f, 0f));
        story.tagetIK = Root("Hands").transform;
        story.tagetStop = Point("Stop", 3f, -0.533f);
        story.tagetStopP1 = Point("StopLeft", -2f, 0f);
        story.mtBlue = new Material("Blue");
        story.effct = Off("Effect");
        story.sound = Root("Music");
        story.sound1 = Off("Music1");
        Marker(story.boy.transform);
        Marker(story.enamy.transform);
    }

    static void Story38Step()
    {
        Story38 s = Story38.instance;
        switch (s.check)
        {
            case 0: Go(s.boy, s.girl); break;
            case 3: case 5: case 7: case 25: case 27: case 29: case 31: Go(s.boy); break;
            case 8: case 23: Go(s.girl); break;
            case 14: Go(s.boy, s.enamy); break;
            case 10: case 12: case 15: case 17: case 19: case 21: Go(s.enamy); break;
        }
    }

    // Story39: the swordsman cuts his way through three enemies to the gunman on the bridge; Play
    // pulls the bridge's pin and the gunman drops into the water.
    static void StoryLv39()
    {
        Story39 story = Root("Story39", typeof(Story39)).GetComponent<Story39>();
        story.boyMain = Character("Swordsman", new Vector3(-10f, 0f, 0f));
        story.enamy1 = Ragdoll(Character("Enemy1", new Vector3(0f, 0f, 0f)));
        story.enamy2 = Character("Enemy2", new Vector3(8f, 0f, 0f));
        story.enamy3 = Character("Enemy3", new Vector3(40f, 0f, 0f));
        Enamy gunman = Enemy("Gunman", new Vector3(55f, 3f, 0f));
        GetGun gun = gunman.gameObject.AddComponent<GetGun>();
        gun.gun = Child(gunman.amin.gameObject, "Gun");
        gun.tagetCheck = Child(gunman.amin.gameObject, "Aim").transform;
        gun.tagetCheck.localPosition = new Vector3(0f, 5f, 0f);
        gun.speed = 2f;
        story.enamy4 = gunman.gameObject;
        story.sword = Root("EnemySword");
        Child(story.sword, "Blade");
        story.swordPlayer = Point("Sword", 25f).gameObject;
        story.chotCau = Root("BridgePin");
        story.sound = Root("Music");
        Point("Water", 55f, -5f).gameObject.AddComponent<BoxCollider2D>().tag = "diecheck";
        Marker(story.boyMain.transform);
        Marker(gunman.transform);
    }

    static void Story39Step()
    {
        Story39 s = Story39.instance;
        switch (s.check)
        {
            case 0: case 1: case 3: case 6: case 7: case 10:
                Advance(s.boyMain, Running);
                foreach (Playerlv3 enemy in new[] { s.enamy1, s.enamy2, s.enamy3 })
                    if (enemy.amin.enabled && (enemy.amin.state == "Run 20" || enemy.amin.state == "walking20")) Advance(enemy, Running);
                break;
        }
        // Once Play pulls the pin, the gunman falls into the water.
        if (s.enamy4.GetComponent<Rigidbody2D>())
        {
            Move(s.enamy4, Gravity);
            GameObject water = GameObject.Find("Water");
            if (s.enamy4.transform.position.y <= water.transform.position.y) s.enamy4.SendMessage("OnTriggerEnter2D", water.GetComponent<Collider2D>());
        }
    }
}
