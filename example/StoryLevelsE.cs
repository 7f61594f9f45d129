// The host's part for story levels 56 to 60: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
// Levels 57, 58 and 60 also need their clips and physics in the intro, before choosing opens.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsE
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        // Story56: the train is the script's; Story59: the fighters stand within reach of each other.
        levels["StoryLv56"] = StoryLv56;
        levels["StoryLv57"] = StoryLv57;
        levels["StoryLv58"] = StoryLv58;
        levels["StoryLv59"] = StoryLv59;
        levels["StoryLv60"] = StoryLv60;
        // Story57, Story58: the walkers' clips carry them (walking 2 units a second, run 4), the vehicles
        // go at their body's velocity.
        scenarios["StoryLv57"] = scenarios["StoryLv58"] = () =>
            {
                foreach (string name in new[] { "PlayerGirl", "PlayerBoyWalk", "PlayerBoyByke", "PlayerBoyMoto" }) Walk(name, walking: 2f);
                Drive(Body("Byke"), Body("Moto"), Body("Car"));
            };
        // Story60: the shots fly at their body's velocity (the hits are the script's).
        scenarios["StoryLv60"] = () => MoveBullets();
    }

    // Story level 56: two men walk the tracks; the train comes from the right and hits the lower one.
    static void StoryLv56()
    {
        Story56 story = Root("Story56", typeof(Story56)).GetComponent<Story56>();
        story.playerUp = Character("PlayerUp", new Vector3(-2f, 3f, 0f));
        story.playerDown = Character("PlayerDown", new Vector3(0f, 0f, 0f));
        story.traind = Point("Train", 40f).gameObject;
        Child(story.traind, "Front");
        Marker(story.playerUp.transform);
        Marker(story.playerDown.transform);
    }

    // Story levels 57 and 58 share their first part: a girl walks hand in hand with a boy; a bicycle,
    // a motorbike and a car (child 0 the body, with its rider) come and stop at their points, and
    // the girl goes with each in turn; the car falls through the bridge; the others line up before it.
    // The camera pans by itself; the fields are the same in both levels' scripts (set as Woodcutters
    // does, by name at run time).
    static void Lovers(dynamic story)
    {
        story.tagetIK = Point("TagetIK", 0f);
        Playerlv3 walk = story.playerBoyWalk = Character("PlayerBoyWalk", new Vector3(0f, 0f, 0f));
        Playerlv3 girl = story.playerGirl = Character("PlayerGirl", new Vector3(0.6f, 0f, 0f));
        story.camCheck1 = Point("CamCheck1", 0.5f);
        story.camCheck2 = Point("CamCheck2", 8f);
        story.camCheck4 = Point("CamCheck4", 72f);
        story.camCheck5 = Point("CamCheck5", 75f);
        story.byke = Vehicle("Byke", 14f);
        story.tagetByke = Point("TagetByke", 4f);
        Playerlv3 byke = story.playerBoyByke = Character("PlayerBoyByke", new Vector3(14f, 0f, 0f));
        story.moto = Vehicle("Moto", 40f);
        story.tagetMoto = Point("TagetMoto", 30f);
        Playerlv3 moto = story.playerBoyMoto = Character("PlayerBoyMoto", new Vector3(40f, 0f, 0f));
        GameObject car = story.car = Vehicle("Car", 70f);
        story.tagetCar = Point("TagetCar", 68f);
        story.playerBoyCar = Character("PlayerBoyCar", new Vector3(70f, 0f, 0f));
        car.AddComponent<AudioSource>();
        GameObject bridge = story.cau = Point("Cau", 90f).gameObject;
        Child(bridge, "Left").transform.localPosition = new Vector3(-1.5f, 0f, 0f);
        Child(bridge, "Right").transform.localPosition = new Vector3(1.5f, 0f, 0f);
        foreach (Playerlv3 p in new[] { girl, walk, byke, moto }) Marker(p.transform);
    }

    // A vehicle at x: child 0 its body.
    static GameObject Vehicle(string name, float x)
    {
        GameObject vehicle = Point(name, x).gameObject;
        Child(vehicle, "Frame", typeof(Rigidbody2D));
        return vehicle;
    }

    // Story level 57 (Story57): at Play the motorbike boy pushes his motorbike onto the car with the girl.
    static void StoryLv57()
    {
        Lovers(Root("Story57", typeof(Story57)).GetComponent<Story57>());
    }

    // Story level 58 (Story58): at Play the bicycle boy pushes the motorbike boy into the gap, throws a
    // line to the car and is kicked away by the walking boy, who pulls the girl up; she goes with the
    // boatman.
    static void StoryLv58()
    {
        GameObject day = Root("Day");
        Child(day, "End0");
        Child(day, "End1");
        Child(day, "Coil");
        Story58 story = Root("Story58", typeof(Story58)).GetComponent<Story58>();
        story.playerBoyTau = Character("PlayerBoyTau", new Vector3(106f, 0f, 0f));
        story.tau = Point("Tau", 110f).gameObject;
        story.tauCheck = Point("TauCheck", 107f);
        story.stopCheck = Point("StopCheck", 100f);
        story.day = day;
        Lovers(story);
    }

    // Story level 59 (Story59): black and blue fighters kick each other down in turn; they stand
    // within the reach each fight waits for.
    static void StoryLv59()
    {
        Story59 story = Root("Story59", typeof(Story59)).GetComponent<Story59>();
        story.mt = new Material("Blue");
        story.playerBlack = Character("PlayerBlack", new Vector3(0f, 0f, 0f));
        story.playerBlue = Character("PlayerBlue", new Vector3(4f, 0f, 0f));
        story.playerBlue1 = Character("PlayerBlue1", new Vector3(1.5f, 0f, 0f));
        story.playerBlack1 = Character("PlayerBlack1", new Vector3(-1f, 0f, 0f));
        story.playerBlue2 = Character("PlayerBlue2", new Vector3(2.5f, 0f, 0f));
        Marker(story.playerBlack1.transform);
        Marker(story.playerBlue2.transform);
    }

    // Story level 60 (Story60): a street fight that ends with the black gunman and the blue gunner on
    // his vehicle; the fighters stand within reach, the vehicle past its stop point; the crowd waits
    // hidden.
    static void StoryLv60()
    {
        Story60 story = Root("Story60", typeof(Story60)).GetComponent<Story60>();
        story.mt = new Material("Blue");
        story.playerBlack = Character("PlayerBlack", new Vector3(0f, 0f, 0f));
        story.playerBlue = Character("PlayerBlue", new Vector3(5f, 0f, 0f));
        story.playerBlue1 = Character("PlayerBlue1", new Vector3(2f, 0f, 0f));
        story.playerBlue2 = Character("PlayerBlue2", new Vector3(4f, 0f, 0f));
        story.playerBlack1 = Character("PlayerBlack1", new Vector3(-8f, 0f, 0f));
        story.playerBlack2 = Character("PlayerBlack2", new Vector3(-10f, 0f, 0f));
        story.playerBlue3 = Character("PlayerBlue3", new Vector3(12f, 0f, 0f));
        story.bat = Root("Bat");
        story.ax = Root("Ax");
        story.gun = Gun("Gun");
        story.xe = Point("Xe", 12f).gameObject;
        story.xe.AddComponent<Rigidbody2D>();
        story.gunXe = Gun("GunXe", story.xe);
        story.bullet = bullet;
        story.stopXe = Point("StopXe", 20f);
        story.stopQuan = Point("StopQuan", 15f);
        story.quannn = Army("Quan", -13f, 2);
        Marker(story.playerBlack1.transform);
        Marker(story.playerBlue3.transform);
    }
}
