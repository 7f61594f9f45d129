// The host's part for story levels 6 and 8 to 16 (and 33, which plays Story14 too): each level's
// objects, as its scene would hold them (made with LevelScenes' shared makers, level 13 with
// StoryLevelsC's woodcutters), and what its clips and physics do once Play is tapped (LevelPlay runs
// the same steps through the intro too). The walk and run clips that carry the characters in the
// intros and after Play are stood in for by WalkClip on each walking character's model, not by
// LevelPlay's Walk: the clips here keep the way they set off, at the Animator's speed.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsB
{
    // Prefabs the scripts copy: kept across loads, made again after an engine reset.
    static GameObject fart;

    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        levels["StoryLv6"] = StoryLv6;
        levels["StoryLv8"] = StoryLv8;
        // Story8: the car drives left at its body's velocity and runs into the first lover on its way.
        scenarios["StoryLv8"] = () => Throw(Story8.instance.xeUi.transform.GetChild(0).gameObject, "Girl1", "Boy1", "Boy2", "Girl2");
        levels["StoryLv9"] = StoryLv9;
        levels["StoryLv10"] = StoryLv10;
        // Story10: the laptop, the chair and the table fly at their velocity onto the smoker.
        scenarios["StoryLv10"] = () =>
            {
                foreach (GameObject prop in new[] { Story10.instance.lap, Story10.instance.ghe, Story10.instance.ban }) Throw(prop, "PlayerSmoke");
            };
        levels["StoryLv11"] = StoryLv11;
        // Story11: the first shot comes while he leaps (Blend 5) and flies on to the wall; the next finds him.
        scenarios["StoryLv11"] = () => Fly(Story11.instance.enamyMain.amin.GetFloat("Blend") == 5f ? "Wall" : "EnamyMain");
        levels["StoryLv12"] = StoryLv12;
        // Story13 is the woodcutters' scene (as Story17's): the freed ragdoll falls.
        levels["StoryLv13"] = () => StoryLevelsC.Woodcutters(typeof(Story13));
        scenarios["StoryLv13"] = () => StoryLevelsC.Fall(Story13.instance.enamy1);
        levels["StoryLv14"] = levels["StoryLv33"] = StoryLv33;
        // Story14: the gunman's bullets fly at the wall; the axe lands on the gunman once it is solid.
        scenarios["StoryLv14"] = scenarios["StoryLv33"] = () =>
            {
                Fly("Wall");
                GameObject axe = GameObject.Find("Ax2D(Clone)");
                if (axe && !axe.GetComponent<BoxCollider2D>().isTrigger) Hit(axe, "PlayerGun");
            };
        levels["StoryLv15"] = StoryLv15;
        // Story15: the thrown marker flies at its velocity (the script sees it reach the thief).
        scenarios["StoryLv15"] = () => Throw(Story15.instance.postDich.gameObject);
        levels["StoryLv16"] = StoryLv16;
        // Story16: the thrown toilet flies at its velocity (the script sees it reach the boy).
        scenarios["StoryLv16"] = () => Throw(Story16.instance.tagetBCGirl.gameObject);
    }

    // A body with a Rigidbody2D and a velocity goes on at it; it lands on the first target it reaches.
    static void Throw(GameObject body, params string[] targets)
    {
        Rigidbody2D rb = body.GetComponent<Rigidbody2D>();
        if (!rb || rb.velocity == Vector2.zero) return;
        body.transform.position += (Vector3)rb.velocity * Time.deltaTime;
        foreach (string target in targets)
            if (rb.velocity.x * (GameObject.Find(target).transform.position.x - body.transform.position.x) <= 0f)
            {
                Hit(body, target);
                return;
            }
    }

    // A Playerlv3 character whose walk and run clips move it (WalkClip on its model).
    static Playerlv3 Walker(string name, float x)
    {
        Playerlv3 p = Character(name, new Vector3(x, 0f, 0f));
        p.amin.gameObject.AddComponent<WalkClip>();
        return p;
    }

    static Transform Wall(float x, float y)
    {
        Transform wall = Point("Wall", x, y);
        wall.gameObject.AddComponent<BoxCollider2D>();
        wall.gameObject.tag = "wall";
        return wall;
    }

    // Story6: at the toilets, wcBoyTuc boxes and kicks wcBoy.
    static void StoryLv6()
    {
        if (!fart) fart = Host.Asset("Fart");
        Playerlv3 boy = Character("WcBoy", new Vector3(-1.5f, 0f, 0f));
        Playerlv3 tuc = Character("WcBoyTuc", new Vector3(1.5f, 0f, 0f));
        Story6 story = Root("Story6", typeof(Story6)).GetComponent<Story6>();
        story.thangmay = Root("Thangmay", typeof(Animator));
        story.thangmay.GetComponent<Animator>().enabled = false;
        story.wcBoy = boy.gameObject;
        story.wcBoyTuc = tuc.gameObject;
        story.mt = new Material("Wc");
        story.paticcalFart = fart;
        story.postFart = Point("PostFart", -1.5f);
        Marker(boy.transform);
        Marker(tuc.transform);
    }

    // Story8: playerMain and two couples on two benches; after Play he drives the car at them.
    static void StoryLv8()
    {
        Story8 story = Root("Story8", typeof(Story8)).GetComponent<Story8>();
        story.playerMain = Walker("PlayerMain", 10f).gameObject;
        story.boyd1 = Walker("Boy1", 12f).gameObject;
        story.girld1 = Walker("Girl1", 12.6f).gameObject;
        story.boyd2 = Walker("Boy2", -9f).gameObject;
        story.girld2 = Walker("Girl2", -9.6f).gameObject;
        story.loveEffct1 = Hidden(Child(story.gameObject, "LoveEffect1"));
        story.loveEffct2 = Hidden(Child(story.gameObject, "LoveEffect2"));
        story.xeUi = Point("Car", 16f).gameObject;
        Child(story.xeUi, "Body", typeof(Rigidbody2D)).tag = "ball";
        story.chekShiDowGhe1 = Point("Bench1", 4f);
        story.chekShiDowGhe2 = Point("Bench2", -3f);
        foreach (GameObject lover in new[] { story.boyd1, story.girld1, story.boyd2, story.girld2 }) Marker(lover.transform);
    }

    // Story9: slayerSit gives up the chair, slayerIdie takes it, and gets kicked off.
    static void StoryLv9()
    {
        Story9 story = Root("Story9", typeof(Story9)).GetComponent<Story9>();
        story.slayerSit = Walker("SlayerSit", 0f).gameObject;
        story.slayerWalk = Walker("SlayerWalk", 7f).gameObject;
        story.slayerIdie = Walker("SlayerIdie", -6f).gameObject;
        story.chair = Point("Chair", 0f);
        foreach (GameObject p in new[] { story.slayerSit, story.slayerWalk, story.slayerIdie }) Marker(p.transform);
    }

    // Story10: playerMain throws the laptop, his chair and the table at the smoker.
    static void StoryLv10()
    {
        Playerlv3 main = Character("PlayerMain", new Vector3(-3f, 0f, 0f));
        Playerlv3 smoker = Character("PlayerSmoke", new Vector3(3f, 0f, 0f));
        Story10 story = Root("Story10", typeof(Story10)).GetComponent<Story10>();
        story.playerMain = main.gameObject;
        story.playerSmoke = smoker.gameObject;
        story.lap = Prop("Lap");
        story.ghe = Prop("Ghe");
        story.ban = Prop("Ban");
        story.posghecuasmokeboy = Point("SmokerChair", 3f);
        for (int i = 0; i < 2; i++) Child(story.posghecuasmokeboy.gameObject, "Piece" + i, typeof(PolygonCollider2D)).GetComponent<PolygonCollider2D>().enabled = false;
        story.smoke = Point("Smoke", 3f, 1f);
        story.tagetSmoke = Point("Mouth", 3f, 1.2f);
        story.tagetSmokeHand = smoker.amin.transform.Find("RightHand");
        story.taynem = main.tagetPush;
        Marker(main.transform);
        Marker(smoker.transform);
    }

    // A prop that is thrown: solid ("ball") once its collider is on.
    static GameObject Prop(string name)
    {
        GameObject prop = Root(name, typeof(PolygonCollider2D));
        prop.tag = "ball";
        prop.GetComponent<PolygonCollider2D>().enabled = false;
        return prop;
    }

    // Story11: enamyMain runs through enamy1 and enamy2 and meets the gunman enamy3.
    static void StoryLv11()
    {
        Story11 story = Root("Story11", typeof(Story11)).GetComponent<Story11>();
        story.enamyMain = Walker("EnamyMain", -4f);
        story.enamy1 = Walker("Enamy1", 10f);
        story.enamy2 = Walker("Enamy2", 24f);
        story.enamy3 = Gunman("Enamy3", new Vector3(58f, 0f, 0f)).gameObject;
        story.tagetLeoTuong = Point("LeoTuong", 8f);
        story.tagetCheck2 = Point("Check2", 42f);
        Wall(38f, 1f);
        Marker(story.enamyMain.transform);
        Marker(story.enamy3.transform);
    }

    // Story12: girl and boy go to their toilets; after Play the girl knocks boyMain out of her door.
    static void StoryLv12()
    {
        Story12 story = Root("Story12", typeof(Story12)).GetComponent<Story12>();
        story.girl = Walker("Girl", -7f);
        story.boy = Walker("Boy", 7f);
        story.boyMain = Walker("BoyMain", -6f);
        story.doorGirl = Door("DoorGirl", -5f);
        Child(story.doorGirl.GetChild(0).gameObject, "Top");
        Child(story.doorGirl.GetChild(0).gameObject, "Bottom");
        story.doorBoy = Door("DoorBoy", 5f);
        story.bcGirl = Point("BcGirl", -3f);
        story.bcBoy = Point("BcBoy", 3f);
        story.sound = Root("Sound");
        foreach (Playerlv3 p in new[] { story.girl, story.boy, story.boyMain }) Marker(p.transform);
    }

    // Story level 33 plays Story14 (as level 14 does): the player throws an axe while a gunman fires
    // at px (the wall).
    static void StoryLv33()
    {
        Enamy gunman = Gunman("PlayerGun", new Vector3(4f, 0f, 0f));
        Playerlv3 player = Character("Player", new Vector3(-3f, 0f, 0f));
        Story14 story = Root("Story14", typeof(Story14)).GetComponent<Story14>();
        story.player = player.gameObject;
        story.playerGun = gunman.gameObject;
        story.hand = player.amin.transform.Find("RightHand").gameObject;
        story.ax = Root("Ax");
        story.ax2D = ax2D;
        story.px = Wall(-9f, 3f);
        Marker(gunman.transform);
        Marker(player.transform);
    }

    // Story15: a thief takes the girl's bag; after Play enamyDuoi chases him down and throws.
    static void StoryLv15()
    {
        Story15 story = Root("Story15", typeof(Story15)).GetComponent<Story15>();
        story.enamyTrom = Walker("Trom", 10f);
        story.enamyGirl = Walker("Girl", 4f);
        story.enamyDuoi = Walker("Duoi", -8f);
        story.postGhe = Point("Ghe", 0f);
        story.postRunCheck = Point("RunCheck", 5f);
        story.postRunCheck1 = Point("RunCheck1", 7f);
        story.postRunCheck3 = Point("RunCheck3", 9f);
        story.postRunCheck4 = Point("RunCheck4", 11f);
        story.postRunCheck5 = Point("RunCheck5", 13f);
        story.postUpCheck6 = Point("UpCheck6", 14f);
        story.postDownCheck7 = Point("DownCheck7", 15f);
        story.postLeoCheck8 = Point("LeoCheck8", 16f);
        story.postDich = Point("Dich", 18f);
        story.tui = Root("Tui");
        Child(story.tui, "Bag");
        story.sound = Root("Sound");
        story.sound1 = Hidden(Child(story.gameObject, "Sound1"));
        foreach (Playerlv3 p in new[] { story.enamyTrom, story.enamyGirl, story.enamyDuoi }) Marker(p.transform);
    }

    // Story16: girl and boy go to their toilets; after Play she throws hers at him.
    static void StoryLv16()
    {
        Story16 story = Root("Story16", typeof(Story16)).GetComponent<Story16>();
        story.enamyGirl = Walker("Girl", -8f);
        story.enamyBoy = Walker("Boy", 8f);
        story.tagetdorGirl = Door("DoorGirl", -6f);
        story.tagetdorBoy = Door("DoorBoy", 6f);
        story.tagetBCGirl = Point("BcGirl", -4f);
        story.tagetBCBoyl = Point("BcBoy", 4f);
        story.tagetNem = Point("Nem", -7f);
        GameObject box = Root("Box");
        GameObject frame = Child(Child(box, "Lid"), "Frame");
        Child(frame, "Part0");
        Child(frame, "Part1");
        Child(box, "Tank");
        Child(box, "Seat");
        story.boxRb = box.transform;
        story.sound = Root("Sound");
        Marker(story.enamyBoy.transform);
        Marker(story.enamyGirl.transform);
    }
}

// The host's stand-in for the walk and run clips' root motion: while the model's Animator is on, its
// last trigger "walking" or "run" carries the model along x the way it faced when the trigger came
// (1.5 and 4 units a second, times the Animator's speed), until another trigger comes or the model is
// turned to face back.
internal sealed class WalkClip : MonoBehaviour
{
    Animator amin;
    int seen;
    float way;

    void Awake() { amin = GetComponent<Animator>(); }

    void Update()
    {
        if (amin.triggersSet.Count != seen)
        {
            seen = amin.triggersSet.Count;
            string last = amin.triggersSet[seen - 1];
            way = last == "walking" ? 1.5f : last == "run" ? 4f : 0f;
            if (transform.forward.x < 0f) way = -way;
        }
        if (amin.enabled && way * transform.forward.x > -0.1f)
            transform.position += new Vector3(way * amin.speed * Time.deltaTime, 0f, 0f);
    }
}
