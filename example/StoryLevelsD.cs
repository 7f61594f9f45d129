// The host's part for story levels 42 to 46 and 51 to 55: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
// These levels' intros move characters too (a fighter runs until it is close enough...): the same
// per-frame step does it from the scene's load until choosing opens.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsD
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        levels["StoryLv42"] = StoryLv42;
        // Story42: once the ropes are cut, the ball drops on the first rope puller.
        scenarios["StoryLv42"] = () =>
        {
            if (!Story42.instance.rop1.ropeSwing[0].activeSelf) Hit(Story42.instance.ball, "PlayerRope");
        };
        levels["StoryLv43"] = StoryLv43;
        scenarios["StoryLv43"] = () =>
        {
            Story43 s = Story43.instance;
            Walk(new[] { s.black0, s.blue0, s.black, s.blue, s.blue1 }.Concat(s.blackList).Concat(s.blueList).Concat(s.blackList1));
        };
        levels["StoryLv44"] = StoryLv44;
        // Story44: the first two attackers climb the slope on Blend 2 (2 units a second).
        scenarios["StoryLv44"] = () =>
        {
            Story44 s = Story44.instance;
            Walk(new[] { s.boyMain, s.boyEnamy, s.enamy3 });
            foreach (Playerlv3 p in new[] { s.enamy1, s.enamy2 })
            {
                if (p.amin.GetFloat("Blend") == 2f && p.amin.isActiveAndEnabled) p.amin.transform.position += new Vector3(0f, 2f * Time.deltaTime, 0f);
                else Walk(p);
            }
        };
        levels["StoryLv45"] = StoryLv45;
        // Story45: the fighters run, the car drives at its body's velocity until it is frozen, the
        // bullets fly at theirs.
        scenarios["StoryLv45"] = () =>
        {
            Story45 s = Story45.instance;
            Walk(new[] { s.playerBlack, s.playerBlue, s.playerBlue1, s.playerBlack1, s.playerBlue2 }.Concat(s.quan));
            Drive(s.xe.GetComponent<Rigidbody2D>());
            MoveBullets();
        };
        levels["StoryLv46"] = StoryLv46;
        scenarios["StoryLv46"] = () =>
        {
            Story46 s = Story46.instance;
            Walk(new[] { s.black0, s.blue0, s.black, s.blue }.Concat(s.blackList).Concat(s.blueList).Concat(s.blackList1));
        };
        levels["StoryLv51"] = StoryLv51;
        scenarios["StoryLv51"] = () => Walk(Story51.instance.zb.Concat(new[] { Story51.instance.playerUp, Story51.instance.playerDown }));
        // Story52 (levels 52 to 55): the light object above a player lands on the one who shows
        // "het" (fright) first.
        for (int lv = 52; lv <= 55; lv++)
        {
            levels["StoryLv" + lv] = StoryLv52;
            scenarios["StoryLv" + lv] = () =>
            {
                Story52 s = Story52.instance;
                if (Frightened(s.playerLeft)) Hit(s.taLeft, "PlayerLeft");
                if (Frightened(s.playerRight)) Hit(s.taRight, "PlayerRight");
            };
        }
    }

    static bool Frightened(Playerlv3 p)
    {
        return p.icon && p.icon.transform.GetChild(0).Find("het").gameObject.activeSelf;
    }

    // Story42: two rope pullers; KichBan cuts both ropes (three hinged segments and a line each).
    static void StoryLv42()
    {
        Story42 story = Root("Story42", typeof(Story42)).GetComponent<Story42>();
        story.playerRope = Character("PlayerRope", new Vector3(-3f, 0f, 0f)).gameObject;
        story.playerRope1 = Character("PlayerRope1", new Vector3(3f, 0f, 0f));
        story.ball = Ball("Ball", new Vector3(-3f, 5f, 0f), typeof(Rigidbody2D));
        story.rop1 = RopeOf("Rope1", story.playerRope.transform, new Vector3[3]);
        story.rop2 = RopeOf("Rope2", story.playerRope1.transform, new Vector3[3]);
        Marker(story.playerRope.transform);
        Marker(story.playerRope1.transform);
    }

    // Story43: a duel (Black0 and Blue0 run at each other), two armies brawl, then Black, Blue and
    // Blue1 face off; Play: Blue falls, then Black, and a last crowd runs past.
    static void StoryLv43()
    {
        Story43 story = Root("Story43", typeof(Story43)).GetComponent<Story43>();
        story.mtBlue = new Material("Blue");
        story.black0 = Fighter("Black0", -8f);
        story.blue0 = Fighter("Blue0", 8f);
        story.black = Fighter("Black", -6f);
        story.blue = Fighter("Blue", 4f);
        story.blue1 = Fighter("Blue1", 6f);
        story.tagetActtack = Point("TagetActtack", 0f);
        story.blackPost = Army("BlackPost", -5f, 2);
        story.bluePost = Army("BluePost", 4f, 2);
        story.blackPost1 = Army("BlackPost1", -12f, 2);
        story.postTaget = Point("PostTaget", 12f);
        story.postBack = Point("PostBack", -12f);
        foreach (Playerlv3 p in new[] { story.black, story.blue, story.blue1 }) Marker(p.transform);
    }

    // Story44: boyEnamy walks in with three attackers; each attacker runs to the slope, climbs to
    // boyMain and is kicked down, until boyMain walks to the edge; Play: enamy3 sneaks up behind him.
    static void StoryLv44()
    {
        Story44 story = Root("Story44", typeof(Story44)).GetComponent<Story44>();
        story.mtBlue = new Material("Blue");
        story.boyMain = Fighter("BoyMain", -6f, 2f);
        story.boyEnamy = Fighter("BoyEnamy", 6f);
        story.enamy1 = Fighter("Enamy1", 8f);
        story.enamy2 = Fighter("Enamy2", 9f);
        story.enamy3 = Fighter("Enamy3", 10f);
        story.enamy4 = Fighter("Enamy4", 11f);
        story.tagetStopWalk = Point("TagetStopWalk", 2f);
        story.tagetRunUp = Point("TagetRunUp", -3f);
        story.tagetFight = Point("TagetFight", -5f, 1.5f);
        foreach (Playerlv3 p in new[] { story.boyMain, story.boyEnamy, story.enamy3 }) Marker(p.transform);
    }

    // Story45: a street fight, a gunman, a car and soldiers, then a tank; Play: the tank shells the
    // car and its driver (playerBlue3).
    static void StoryLv45()
    {
        Story45 story = Root("Story45", typeof(Story45)).GetComponent<Story45>();
        story.mt = new Material("Blue");
        story.playerBlack = Fighter("PlayerBlack", -10f);
        story.playerBlue = Fighter("PlayerBlue", 0f);
        story.playerBlue1 = Fighter("PlayerBlue1", 4f);
        story.playerBlack1 = Fighter("PlayerBlack1", -20f);
        story.playerBlue2 = Fighter("PlayerBlue2", 8f);
        story.playerBlue3 = Fighter("PlayerBlue3", 15f);
        story.playerBlack2 = Fighter("PlayerBlack2", -18f);
        story.bat = Root("Bat");
        story.ax = Root("Ax");
        story.gun = Gun("Gun");
        story.gunXe = Gun("GunXe");
        story.xe = Root("Xe", typeof(Rigidbody2D));
        story.xe.transform.position = new Vector3(15f, 0f, 0f);
        story.xeBox = Off("XeBox");
        story.bullet = bullet;
        story.tank = Point("Tank", -18f).gameObject;
        GameObject barrel = Child(Child(story.tank, "Turret"), "Barrel");
        Hidden(Child(barrel, "Shell0"));
        StoryLevelsA.Tnt(Hidden(Child(barrel, "Shell1")));
        Hidden(Child(barrel, "Flash0"));
        Hidden(Child(barrel, "Flash1"));
        story.stopXe = Point("StopXe", 5f);
        story.stopQuan = Point("StopQuan", -12f);
        story.stopTank = Point("StopTank", -15f);
        story.quannn = Army("Quannn", -15f, 2);
        Marker(story.playerBlue3.transform);
        Marker(story.playerBlack2.transform);
    }

    // Story46: as Story43 with bats: a duel, two armies with bats, then Black and Blue face off;
    // Play: Blue jumps in and is kicked down.
    static void StoryLv46()
    {
        Story46 story = Root("Story46", typeof(Story46)).GetComponent<Story46>();
        story.mtBlue = new Material("Blue");
        story.black0 = Fighter("Black0", -8f);
        story.blue0 = Fighter("Blue0", 8f);
        story.black = Fighter("Black", -6f);
        story.blue = Fighter("Blue", 4f);
        story.bat = Bat("Bat");
        story.batblue = Bat("BatBlue");
        story.batQuan = Bat("BatQuan");
        story.tagetActtack = Point("TagetActtack", 0f);
        story.blackPost = Army("BlackPost", -5f, 2);
        story.bluePost = Army("BluePost", 4f, 2);
        story.blackPost1 = Army("BlackPost1", -12f, 2);
        story.postTaget = Point("PostTaget", 12f);
        story.postBack = Point("PostBack", -12f);
        Marker(story.black.transform);
        Marker(story.blue.transform);
    }

    // Story51: two men wake and walk out (playerDown to checkP), a third sits on the toilet, three
    // zombies roam between lefT and righT; Play: the zombies run at playerUp.
    static void StoryLv51()
    {
        Story51 story = Root("Story51", typeof(Story51)).GetComponent<Story51>();
        story.playerUp = Fighter("PlayerUp", 0f);
        story.playerDown = Fighter("PlayerDown", -4f);
        story.playerWC = Fighter("PlayerWC", -8f);
        for (int i = 0; i < 3; i++) story.zb.Add(Fighter("Zombie" + i, 8f + 2f * i));
        story.checkP = Point("CheckP", 0f);
        story.lefT = Point("LefT", 6f);
        story.righT = Point("RighT", 14f);
        story.mtZombie = new Material("Zombie");
        story.sound = Root("Sound", typeof(AudioSource));
        story.patical = Off("Patical");
        story.tagetdorup = Door("DoorUp");
        story.tagetdordow = Door("DoorDown");
        foreach (Playerlv3 p in new[] { story.playerUp, story.playerDown, story.playerWC }) Marker(p.transform);
    }

    // Story52 (levels 52 to 55): two players stand under two light objects that drop after Play.
    static void StoryLv52()
    {
        Story52 story = Root("Story52", typeof(Story52)).GetComponent<Story52>();
        story.playerLeft = Fighter("PlayerLeft", -3f);
        story.playerRight = Fighter("PlayerRight", 3f);
        story.taLeft = Ball("TaLeft", new Vector3(-3f, 6f, 0f), typeof(Rigidbody2D));
        story.taRight = Ball("TaRight", new Vector3(3f, 6f, 0f), typeof(Rigidbody2D));
        Marker(story.playerLeft.transform);
        Marker(story.playerRight.transform);
    }
}
