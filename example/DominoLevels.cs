// The host's part for domino levels 1 to 40: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class DominoLevels
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        levels["Level1"] = Level1;
        // The crane's clip lets the ball go; it rolls into the first character.
        scenarios["Level1"] = () =>
            {
                if (GameObject.Find("Cranes").GetComponent<Animator>().IsTriggerSet("nha")) Hit(GameObject.Find("Cranes/Ball"), "Boy");
            };
    }

    // Domino level 1: the crane lets its ball go (trigger "nha") into the line of characters.
    static void Level1()
    {
        GameObject crane = Root("Cranes", typeof(Animator), typeof(Cranes));
        crane.tag = "crane";
        crane.transform.position = new Vector3(-6f, 6f, 0f);
        Child(crane, "Ball", typeof(Rigidbody2D), typeof(CircleCollider2D)).tag = "ball";
        Root("dm", typeof(Animator)).GetComponent<Animator>().enabled = false;
        Marker(Character("Boy", new Vector3(0f, 0f, 0f)).transform);
        Marker(Character("Girl", new Vector3(4f, 0f, 0f)).transform);
    }
}
