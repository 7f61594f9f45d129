// The host's part for story levels 1 to 5, 7, 36 and 47 to 50: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do in the intro and once
// Play is tapped. Levels 2, 3 and 4 need their host part during the intro too (a clip's event, bodies
// driven by their velocity, a walk): their steps go by what the scene shows, so one step serves both.
//
// The clips' walks and the driven bodies are LevelPlay's (Walk, Drive); in these levels the walk clip
// carries a character 4 units a second, as the run clip does.
//
// Shared with the other groups (internal):
//   TNT  Tnt(go)        makes go a TNT crate: sprite, box collider, the blast's circle trigger (off, radius 2),
//                       sound, and the blast prefab Boom (one asset, made once)
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsA
{
    static GameObject boom;

    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        levels["StoryLv1"] = StoryLv1;
        // Story1: the neighbour runs the TNT over to the dancer and walks back; it blows under the dancer.
        scenarios["StoryLv1"] = () =>
            {
                Walk("PlayerSlip");
                Blast("Tnt/TNT");
            };
        levels["StoryLv2"] = StoryLv2;
        // Story2: the messenger's clip ends the intro; the boy walks to his stand, the rocket flies
        // (GunVacVai) onto the girl and blows.
        scenarios["StoryLv2"] = () =>
            {
                if (Messenger.instance && Messenger.instance.GetComponent<Animator>().enabled && Once(Messenger.instance))
                    Messenger.instance.SendMessage("MessenderOn1");
                Walk("PlayerBoy", walking: 4f);
                GameObject rocket = GameObject.Find("Rocket");
                if (rocket && rocket.GetComponent<GunVacVai>() && rocket.transform.position == GameObject.Find("PlayerGirl").transform.position)
                    Hit(rocket, "PlayerGirl");
                Blast("Rocket");
            };
        levels["StoryLv3"] = StoryLv3;
        // Story3: bike and car go by their velocity, the girl walks to the car, the boy to the road.
        scenarios["StoryLv3"] = () =>
            {
                Drive(Body("Byke"), Body("Car"));
                Walk("PlayerGirl", walking: 4f);
                Walk("PlayerBoy", walking: 4f);
            };
        levels["StoryLv4"] = StoryLv4;
        // Story4: the runner runs to the toilet, later walks away and blows it up.
        scenarios["StoryLv4"] = () =>
            {
                Walk("WcBoyTuc", walking: 4f);
                Blast("Bom/TNT");
            };
        levels["StoryLv5"] = Victim<Story5>;
        levels["StoryLv7"] = StoryLv7;
        // Story7: the TNT blows on its own; its blast reaches whoever stands in it.
        scenarios["StoryLv7"] = () => Blast("TNT");
        levels["StoryLv36"] = Victim<Story36>;
        levels["StoryLv47"] = Victim<Story47>;
        levels["StoryLv48"] = Victim<Story48>;
        levels["StoryLv49"] = Victim<Story49>;
        levels["StoryLv50"] = Victim<Story50>;
    }

    // Story level 1 (Story1): a dancer by his speaker, a neighbour (PlayerSlip) who brings TNT over.
    static void StoryLv1()
    {
        Playerlv3 dancer = Person("PlayerDance", new Vector3(3f, 0f, 0f));
        Playerlv3 slipper = Person("PlayerSlip", new Vector3(-4f, 0f, 0f));
        Story1 story = Root("Story1", typeof(Story1)).GetComponent<Story1>();
        story.playerDance = dancer.gameObject;
        story.playerSlip = slipper.gameObject;
        story.hand = slipper.amin.transform.Find("RightHand");
        story.tnt = Off("Tnt");
        story.tnt.transform.position = dancer.transform.position;
        Tnt(Child(story.tnt, "TNT"));
        story.tntTake = Off("TntTake");
        story.loa = Root("Loa", typeof(AudioSource));
        story.paticcal = Root("Paticcal");
        story.paticcalloa = Root("PaticcalLoa");
        story.home = Root("Home");
        Child(story.home, "House");
        Hidden(Child(story.home, "Ruin"));
        Marker(dancer.transform);
        Marker(slipper.transform);
    }

    // Story level 2 (Story2): a boy and a girl sit facing each other; he comes back with a bazooka.
    static void StoryLv2()
    {
        Playerlv3 boy = Person("PlayerBoy", new Vector3(0f, 0f, 0f));
        Playerlv3 girl = Person("PlayerGirl", new Vector3(-6f, 0f, 0f));
        GameObject messenger = Root("Messenger", typeof(Animator), typeof(AudioSource), typeof(Messenger));
        messenger.GetComponent<Animator>().enabled = false;
        Child(messenger, "Sound", typeof(AudioSource));
        Story2 story = Root("Story2", typeof(Story2)).GetComponent<Story2>();
        story.playerBoy = boy.gameObject;
        story.playerGirl = girl.gameObject;
        story.mtGirl = new Material("Girl");
        story.effctLove = Root("EffctLove");
        story.effctLhate = Off("EffctHate");
        story.effctKhing = Off("EffctKhing");
        story.tagetStand = Point("TagetStand", -2f);
        story.hand = boy.amin.transform.Find("RightHand");
        story.gun = Off("Gun");
        GameObject rocket = Child(story.gun, "Rocket");
        Tnt(rocket).GetComponent<BoxCollider2D>().enabled = false;
        Hidden(Child(rocket, "Fire"));
        Child(story.gun, "Grip");
        Child(story.gun, "Trigger");
        story.nhager = Root("Nhager");
        Hidden(Child(story.nhager, "Ruin"));
        Child(story.nhager, "House");
        Marker(boy.transform);
        Marker(girl.transform);
    }

    // Story level 3 (Story3): a boy and his girl on a bike, a rich man in a car; she leaves with the car,
    // the boy drops a brick on the road, and the car crashes on its way back.
    static void StoryLv3()
    {
        Playerlv3 boy = Person("PlayerBoy", new Vector3(-8f, 0f, 0f));
        Playerlv3 boyCar = Person("PlayerBoyCar", new Vector3(8f, 0f, 0f));
        Playerlv3 girl = Person("PlayerGirl", new Vector3(-1f, 0f, 0f));
        Story3 story = Root("Story3", typeof(Story3)).GetComponent<Story3>();
        story.playerBoy = boy.gameObject;
        story.playerBoyCar = boyCar.gameObject;
        story.playerGirl = girl.gameObject;
        story.mtGirl = new Material("Girl");
        story.byke = Root("Byke");
        story.byke.transform.position = boy.transform.position;
        Child(story.byke, "Body", typeof(Rigidbody2D));
        story.car = Root("Car", typeof(AudioSource));
        story.car.transform.position = boyCar.transform.position;
        Child(story.car, "Body", typeof(Rigidbody2D), typeof(AudioSource));
        story.tagetByke = Point("TagetByke", -2f);
        story.tagetCar = Point("TagetCar", 2f);
        story.sky = Root("Sky");
        story.rain = Root("Rain");
        story.sound = Root("Sound");
        story.cau = Root("Cau");
        Child(story.cau, "Brick", typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().enabled = false;
        story.box = Root("Box");
        Marker(boy.transform);
        Marker(boyCar.transform);
        Marker(girl.transform);
    }

    // Story level 4 (Story4): a boy on the toilet, a runner who finds it taken and blows it up.
    static void StoryLv4()
    {
        Playerlv3 wcBoy = Person("WcBoy", new Vector3(1f, 0f, 0f));
        Playerlv3 runner = Person("WcBoyTuc", new Vector3(-6f, 0f, 0f));
        Story4 story = Root("Story4", typeof(Story4)).GetComponent<Story4>();
        story.wcBoy = wcBoy.gameObject;
        story.wcBoyTuc = runner.gameObject;
        story.checkRun = Root("CheckRun").transform;
        story.fart = Off("Fart");
        story.bom = Off("Bom");
        story.bom.transform.position = wcBoy.transform.position;
        Tnt(Child(story.bom, "TNT"));
        story.WC = Root("WC").transform;
        Child(story.WC.gameObject, "Door");
        Child(story.WC.gameObject, "Roof");
        story.sound = Root("Sound");
        Marker(wcBoy.transform);
        Marker(runner.transform);
    }

    // Story level 7 (Story7): a TNT crate with Enamy beside it and Player away from it.
    static void StoryLv7()
    {
        Playerlv3 enamy = Person("Enamy", new Vector3(1f, 0f, 0f));
        Playerlv3 player = Person("Player", new Vector3(-5f, 0f, 0f));
        Root("Story7", typeof(Story7)).GetComponent<Story7>().tnt = Tnt(Root("TNT"));
        Marker(enamy.transform);
        Marker(player.transform);
    }

    // Story levels 5, 36 and 47 to 50: Enamy, the character the level's script kills, and Player.
    static void Victim<T>() where T : StoryLevel<T>
    {
        Playerlv3 enamy = Person("Enamy", new Vector3(2f, 0f, 0f));
        Playerlv3 player = Person("Player", new Vector3(-2f, 0f, 0f));
        Root(typeof(T).Name, typeof(T)).GetComponent<T>().enamy = enamy;
        Marker(enamy.transform);
        Marker(player.transform);
    }

    // A character as the story scenes hold them: the model turned to face the camera.
    static Playerlv3 Person(string name, Vector3 position)
    {
        Playerlv3 p = Character(name, position);
        p.amin.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
        return p;
    }

    internal static TNT Tnt(GameObject go)
    {
        foreach (Type t in new[] { typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(CircleCollider2D), typeof(AudioSource), typeof(TNT) })
            go.AddComponent(t);
        CircleCollider2D area = go.GetComponent<CircleCollider2D>();
        area.isTrigger = true;
        area.enabled = false;
        area.radius = 2f;
        if (!boom) boom = Host.Asset("Boom");
        TNT tnt = go.GetComponent<TNT>();
        tnt.Boom = boom;
        return tnt;
    }

    // While that crate's blast trigger is on, each Player whose collider is on and stands within its radius
    // gets the trigger (once).
    static void Blast(string path)
    {
        GameObject tnt = GameObject.Find(path);
        if (!tnt || !tnt.GetComponent<CircleCollider2D>().enabled) return;
        foreach (GameObject p in GameObject.FindGameObjectsWithTag("Player"))
        {
            Collider2D body = p.GetComponent<Collider2D>();
            if (body && body.enabled && Vector2.Distance(p.transform.position, tnt.transform.position) <= tnt.GetComponent<CircleCollider2D>().radius && Once(p))
                tnt.SendMessage("OnTriggerEnter2D", body);
        }
    }
}
