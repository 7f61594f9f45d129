// The host's part in a level scene that the menu has loaded: it plays the level as a person would
// (the intro ends, a tap on a character, a tap on Play), does what the level's clips and physics
// would do in the intro and once Play is tapped (each group's steps), prints what the screens show,
// and goes back to the menu. The clips' and physics' parts that several groups' steps share are here too (Fly,
// MoveBullets, Hit, Enter, Advance, Walk, Drive), and the record of what the host has delivered in the scene (Once).
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class LevelPlay
{
    // Per frame, in the intro and after Play, what each level's clips and physics do, by scene (the
    // groups register them); a level not listed only runs its scripts.
    internal static readonly Dictionary<string, Action> scenarios = new Dictionary<string, Action>();
    // What the host has delivered in this scene (contacts, triggers, clip events), by a key the steps
    // choose, so that each goes once; a new scene starts with none (LevelScenes.Make).
    internal static readonly HashSet<object> delivered = new HashSet<object>();
    // Whether the key is new (it is recorded): what it stands for is to be delivered now.
    internal static bool Once(object key) { return delivered.Add(key); }

    // Bullets fly straight at the target at their body's speed; on arrival both sides get the trigger.
    public static void Fly(string target)
    {
        GameObject to = GameObject.Find(target);
        foreach (GameObject b in GameObject.FindGameObjectsWithTag("bullet"))
        {
            if (delivered.Contains(b)) continue;
            b.transform.position = Vector3.MoveTowards(b.transform.position, to.transform.position, b.GetComponent<Rigidbody2D>().velocity.magnitude * Time.deltaTime);
            if (b.transform.position != to.transform.position) continue;
            delivered.Add(b);
            Enter(b, to);
        }
    }

    // Bullets go straight on at their body's velocity (Drive); returned, for the steps that see what they reach.
    public static GameObject[] MoveBullets()
    {
        GameObject[] bullets = GameObject.FindGameObjectsWithTag("bullet");
        foreach (GameObject b in bullets) Drive(b.GetComponent<Rigidbody2D>());
        return bullets;
    }

    // A body that a clip, a throw or a roll carries onto the target lands there; both sides get the
    // contact, once for each body and target.
    public static void Hit(GameObject body, string target) { Hit(body, GameObject.Find(target)); }
    public static bool Hit(GameObject body, GameObject to)
    {
        if (!Once((body, to))) return false;
        body.transform.position = to.transform.position;
        to.SendMessage("OnCollisionEnter2D", new Collision2D(body));
        body.SendMessage("OnCollisionEnter2D", new Collision2D(to));
        return true;
    }

    // A body that moves into a trigger zone: both sides get OnTriggerEnter2D with the other's collider.
    public static void Enter(GameObject body, GameObject zone)
    {
        body.transform.position = zone.transform.position;
        zone.SendMessage("OnTriggerEnter2D", body.GetComponent<Collider2D>());
        body.SendMessage("OnTriggerEnter2D", zone.GetComponent<Collider2D>());
    }

    // A clip's root motion: it carries the character's model along its facing (x), pace units a second.
    public static void Advance(Playerlv3 p, float pace)
    {
        Transform model = p.amin.transform;
        model.position += new Vector3(model.forward.x * pace * Time.deltaTime, 0f, 0f);
    }

    // The walk or run clip that carries a character now: its last trigger, "run" or "walking", while its
    // Animator is on (null for none).
    public static string Clip(Playerlv3 p)
    {
        if (!p || !p.amin.isActiveAndEnabled || p.amin.triggersSet.Count == 0) return null;
        string last = p.amin.triggersSet[p.amin.triggersSet.Count - 1];
        return last == "run" || last == "walking" ? last : null;
    }

    // While a run or walk clip plays (Clip), it carries the character at that clip's pace (run, walking:
    // units a second; the groups' levels differ): one character, each of several, or the one the scene
    // holds at a path (none there: nothing).
    public static void Walk(Playerlv3 p, float run = 4f, float walking = 1.5f)
    {
        string clip = Clip(p);
        if (clip != null) Advance(p, clip == "run" ? run : walking);
    }
    public static void Walk(IEnumerable<Playerlv3> characters, float run = 4f, float walking = 1.5f)
    {
        foreach (Playerlv3 p in characters) Walk(p, run, walking);
    }
    public static void Walk(string path, float run = 4f, float walking = 1.5f)
    {
        GameObject go = GameObject.Find(path);
        if (go) Walk(go.GetComponent<Playerlv3>(), run, walking);
    }

    // Bodies go by their velocity; one held by FreezeAll stops, as the physics solver holds it (a
    // body the scene does not hold: nothing).
    public static void Drive(params Rigidbody2D[] bodies)
    {
        foreach (Rigidbody2D body in bodies)
        {
            if (!body) continue;
            if (body.constraints == RigidbodyConstraints2D.FreezeAll) body.velocity = Vector2.zero;
            body.transform.position += (Vector3)(body.velocity * Time.deltaTime);
        }
    }
    // The body (child 0's Rigidbody2D) of the vehicle the scene holds at that path (none: null).
    public static Rigidbody2D Body(string vehicle)
    {
        GameObject go = GameObject.Find(vehicle);
        return go ? go.transform.GetChild(0).GetComponent<Rigidbody2D>() : null;
    }

    // Before Play: runs the level with its host part (what its intro's clips and physics do) until
    // choosing opens (false if it never does).
    public static bool RunIntro(float seconds = 60f)
    {
        return RunUntil(() => Uimanager.instance.isChoose && Uimanager.instance.lisUiChoose.Count > 0, seconds);
    }
    // After Play: runs the level with its host part until the result panel shows (false if it never does).
    public static bool RunScenario(float seconds = 40f)
    {
        return RunUntil(() => Uimanager.instance.panelResult.activeSelf, seconds);
    }
    static bool RunUntil(Func<bool> done, float seconds)
    {
        scenarios.TryGetValue(SceneManager.GetActiveScene().name, out Action step);
        return Host.RunUntil(() =>
        {
            if (done()) return true;
            step?.Invoke();
            return false;
        }, seconds);
    }

    public static void Play()
    {
        Uimanager ui = Uimanager.instance;
        if (!RunIntro())
        {
            Console.WriteLine(SceneManager.GetActiveScene().name + ": no choice opens (its level objects are not made here)");
            ui.OnBackTomainmenu();
            Host.Frame();
            return;
        }
        var names = new List<string>();
        foreach (GameObject choice in ui.lisUiChoose) names.Add(choice.GetComponent<ChooseEnamy>().taget.name);
        Console.WriteLine(SceneManager.GetActiveScene().name + ": who dies first? " + string.Join(", ", names));
        Host.Run(1f);
        ChooseEnamy pick = ui.lisUiChoose[0].GetComponent<ChooseEnamy>();
        pick.OnMouseChoose();
        Console.WriteLine("tap " + pick.taget.name + ", then Play (key reward +" + ui.keyACount + ")");
        ui.OnClickStart();
        if (!RunScenario()) Console.WriteLine("no result");
        else
        {
            Console.WriteLine("first to die: " + (ui.dieObject ? ui.dieObject.name : "nobody"));
            for (int i = 0; i < 3; i++)
                if (ui.panelResult.transform.GetChild(i).gameObject.activeSelf)
                    Console.WriteLine("result: " + ui.panelResult.transform.GetChild(i).GetChild(0).GetComponent<Text>().text);
            Host.Run(6f);
            Console.WriteLine("coins " + ui.txtCoins.transform.GetChild(2).GetComponent<Text>().text + ", streak " + Uimanager.combo + ", " + ui.txtMaxCombo.text);
        }
        ui.OnBackTomainmenu();
        Host.Frame();
    }
}
