// The host's part for story levels 6 and 8 to 16: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class StoryLevelsB
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        levels["StoryLv33"] = StoryLv33;
        // Story14: the gunman's bullets fly at the wall; the axe lands on the gunman once it is solid.
        scenarios["StoryLv33"] = () =>
            {
                Fly("Wall");
                GameObject axe = GameObject.Find("Ax2D(Clone)");
                if (axe && !axe.GetComponent<BoxCollider2D>().isTrigger) Hit(axe, "PlayerGun");
            };
    }

    // Story level 33 plays Story14: the player throws an axe while a gunman fires at px (the wall).
    static void StoryLv33()
    {
        Enamy gunman = Enemy("PlayerGun", new Vector3(4f, 0f, 0f));
        gunman.transform.GetChild(0).localEulerAngles = new Vector3(0f, -90f, 0f);
        Playerlv3 player = Character("Player", new Vector3(-3f, 0f, 0f));
        GetGun gun = gunman.gameObject.AddComponent<GetGun>();
        gun.gun = Child(gunman.amin.gameObject, "Gun");
        gun.gun.transform.localPosition = new Vector3(0f, 1.2f, 0f);
        gun.postBullet = Child(gun.gun, "Muzzle").transform;
        gun.postBullet.localPosition = new Vector3(0f, 0f, 0.6f);
        gun.gunMain = Hidden(Child(gunman.amin.gameObject, "GunMain"));
        gun.tagetCheck = gun.gun.transform;
        gun.bullet = bullet;
        GameObject wall = Root("Wall", typeof(BoxCollider2D));
        wall.tag = "wall";
        wall.transform.position = new Vector3(-9f, 3f, 0f);
        Story14 story = Root("Story14", typeof(Story14)).GetComponent<Story14>();
        story.player = player.gameObject;
        story.playerGun = gunman.gameObject;
        story.hand = player.amin.transform.Find("RightHand").gameObject;
        story.ax = Root("Ax");
        story.ax2D = ax2D;
        story.px = wall.transform;
        Marker(gunman.transform);
        Marker(player.transform);
    }
}
