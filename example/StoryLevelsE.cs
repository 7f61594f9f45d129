// The host's part for story levels 56 to 60: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
// Levels 57, 58 and 60 also need their clips and physics in the intro, before choosing opens.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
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
        scenarios["StoryLv60"] = () =>
            {
                foreach (GameObject b in GameObject.FindGameObjectsWithTag("bullet")) Drive(b.GetComponent<Rigidbody2D>());
            };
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
    // The camera pans by itself; the fields go to the level's script by name, as its scene sets them.
    static void Lovers(MonoBehaviour story, Dictionary<string, object> fields)
    {
        fields["tagetIK"] = Point("TagetIK", 0f);
        fields["playerBoyWalk"] = Character("PlayerBoyWalk", new Vector3(0f, 0f, 0f));
        fields["playerGirl"] = Character("PlayerGirl", new Vector3(0.6f, 0f, 0f));
        fields["camCheck1"] = Point("CamCheck1", 0.5f);
        fields["camCheck2"] = Point("CamCheck2", 8f);
        fields["camCheck4"] = Point("CamCheck4", 72f);
        fields["camCheck5"] = Point("CamCheck5", 75f);
        foreach (var (field, name, x, stop) in new[] { ("byke", "Byke", 14f, 4f), ("moto", "Moto", 40f, 30f), ("car", "Car", 70f, 68f) })
        {
            GameObject vehicle = Point(name, x).gameObject;
            Child(vehicle, "Frame", typeof(Rigidbody2D));
            fields[field] = vehicle;
            fields["taget" + name] = Point("Taget" + name, stop);
            fields["playerBoy" + name] = Character("PlayerBoy" + name, new Vector3(x, 0f, 0f));
        }
        ((GameObject)fields["car"]).AddComponent<AudioSource>();
        GameObject bridge = Point("Cau", 90f).gameObject;
        Child(bridge, "Left").transform.localPosition = new Vector3(-1.5f, 0f, 0f);
        Child(bridge, "Right").transform.localPosition = new Vector3(1.5f, 0f, 0f);
        fields["cau"] = bridge;
        foreach (var field in fields) story.GetType().GetField(field.Key).SetValue(story, field.Value);
        foreach (string field in new[] { "playerGirl", "playerBoyWalk", "playerBoyByke", "playerBoyMoto" })
            Marker(((Playerlv3)fields[field]).transform);
    }

    // Story level 57 (Story57): at Play the motorbike boy pushes his motorbike onto the car with the girl.
    static void StoryLv57()
    {
        Lovers(Root("Story57", typeof(Story57)).GetComponent<Story57>(), new Dictionary<string, object>());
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
        Lovers(Root("Story58", typeof(Story58)).GetComponent<Story58>(), new Dictionary<string, object>
        {
            ["playerBoyTau"] = Character("PlayerBoyTau", new Vector3(106f, 0f, 0f)),
            ["tau"] = Point("Tau", 110f).gameObject,
            ["tauCheck"] = Point("TauCheck", 107f),
            ["stopCheck"] = Point("StopCheck", 100f),
            ["day"] = day,
        });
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
        story.gunXe = Child(story.xe, "GunXe");
        Child(Child(story.gunXe, "Barrel"), "Muzzle");
        story.bullet = bullet;
        story.stopXe = Point("StopXe", 20f);
        story.stopQuan = Point("StopQuan", 15f);
        story.quannn = Hidden(Child(story.gameObject, "Quan")).transform;
        for (int i = 0; i < 2; i++) Character("Quan" + i, new Vector3(-12f - i, 0f, 0f)).transform.SetParent(story.quannn);
        Marker(story.playerBlack1.transform);
        Marker(story.playerBlue3.transform);
    }
}
