// The host's part for troll levels 6 to 11 and the story levels that reuse them: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class TrollLevelsB
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        // A story level that reuses a troll manager is that troll level's scene.
        void Add(Action make, Action play, params string[] scenes)
        {
            foreach (string scene in scenes)
            {
                levels[scene] = make;
                scenarios[scene] = play;
            }
        }
        Add(Level6, Play6, "TrollLv6", "StoryLv29", "StoryLv40", "StoryLv41");
        Add(Level7, Play7, "TrollLv7");
        Add(Level8, Play8, "TrollLv8", "StoryLv20", "StoryLv24", "StoryLv32");
        Add(Level9, Play9, "TrollLv9", "StoryLv25");
        Add(Level10, Play10, "TrollLv10", "StoryLv30");
        Add(Level11, Play11, "TrollLv11", "StoryLv22");
    }

    // ManagerTroll6: a man holds up the ball by a rope (Rope); two men stand left and right of the chop under it.
    static void Level6()
    {
        Playerlv3 player = Character("Player", new Vector3(-6f, 0f, 0f));
        Playerlv3 left = Character("PlayerLeft", new Vector3(-3f, 0f, 0f));
        Playerlv3 right = Character("PlayerRight", new Vector3(3f, 0f, 0f));
        RopeOf("Rope", player.tagetPush, new Vector3(-5f, 2f, 0f), new Vector3(-2.5f, 4f, 0f), new Vector3(0f, 4f, 0f));
        GameObject ball = Ball("Ball", new Vector3(0f, 2f, 0f), typeof(Rigidbody2D), typeof(KillEnamy2D));
        ball.GetComponent<KillEnamy2D>().speed = 5f;
        ball.GetComponent<KillEnamy2D>().isVbCam = true;
        ManagerTroll6 manager = Root("ManagerTroll6", typeof(ManagerTroll6)).GetComponent<ManagerTroll6>();
        manager.player = player;
        manager.playerLeft = left.amin.gameObject;
        manager.playerRight = right.amin.gameObject;
        manager.ball = ball;
        manager.chop = Root("Chop", typeof(BoxCollider2D));
        manager.postDrag = Point("PostDrag", 1f);
        manager.postDragLeft = Point("PostDragLeft", -1f);
        manager.postHandDrag = right.tagetPush;
        manager.postHandDragLeft = left.tagetPush;
        Marker(player.transform);
        Marker(left.transform);
        Marker(right.transform);
    }

    // The pullers run to the chop and drag it back to their place; once the rope is cut, the ball swings right (left when
    // pushed left) into the man on that side, or, when the chop has been dragged in front of him, rebounds into the other.
    static void Play6()
    {
        foreach (string name in new[] { "PlayerLeft", "PlayerRight" })
        {
            Transform root = GameObject.Find(name).transform;
            Animator model = root.GetComponent<Playerlv3>().amin;
            float side = Math.Sign(root.position.x);
            if (model.triggersSet.Contains("dragbject"))
            {
                if (side * (root.position.x - model.transform.position.x) > 0f) model.transform.position += new Vector3(side * 2f * Time.deltaTime, 0f, 0f);
            }
            else if (model.triggersSet.Contains("run")) model.transform.position -= new Vector3(side * 4f * Time.deltaTime, 0f, 0f);
        }
        if (Rope.instance.ropeSwing[0].activeSelf) return;
        GameObject ball = GameObject.Find("Ball");
        float chop = GameObject.Find("Chop").transform.position.x;
        bool toLeft = ball.GetComponent<Rigidbody2D>().velocity.x < 0f;
        if (toLeft ? chop < -0.2f : chop > 0.2f) toLeft = !toLeft;
        Carry(ball, toLeft ? "PlayerLeft" : "PlayerRight", 6f);
    }

    // ManagerTroll7: a man pushes the ball at a kicker; the kick zone (KickCheck, keckcheck) makes the kicker kick, and
    // his foot post (IsKickCheck) sends the ball back.
    static void Level7()
    {
        Playerlv3 player = Character("Player", new Vector3(-6f, 0f, 0f));
        Playerlv3 kicker = Character("Kicker", new Vector3(7f, 0f, 0f));
        GameObject ball = Ball("Ball", new Vector3(-5f, 0f, 0f), typeof(Rigidbody2D));
        kicker.post.AddComponent<IsKickCheck>().ball = ball;
        GameObject zone = Root("KickCheck", typeof(BoxCollider2D), typeof(KickCheck));
        zone.transform.position = new Vector3(6f, 0f, 0f);
        zone.GetComponent<BoxCollider2D>().isTrigger = true;
        KickCheck check = zone.GetComponent<KickCheck>();
        check.player = kicker;
        check.ball = ball;
        check.focore = new Vector2(-10f, 2f);
        Root("ShowInfor", typeof(ObjectShowInfor));
        ManagerTroll7 manager = Root("ManagerTroll7", typeof(ManagerTroll7)).GetComponent<ManagerTroll7>();
        manager.playerMain = player.gameObject;
        manager.ball = ball;
        manager.keckcheck = zone;
        Marker(player.transform);
        Marker(kicker.transform);
    }

    // The push rolls the ball to the kicker: through the kick zone, onto his kicking foot (back to the pusher) or him.
    static void Play7()
    {
        Playerlv3 kicker = GameObject.Find("Kicker").GetComponent<Playerlv3>();
        GameObject ball = Push("Player", 3f);
        Roll(ball, ManagerTroll7.instance.keckcheck, kicker.post, kicker.gameObject, GameObject.Find("Player"));
    }

    // ManagerTroll8: a man drives a car (tagged ball; wheels "well (1)" and "well (2)", child 4 turned on when it drives,
    // child 5 a guard) between a gunman ahead and a boxing glove (Boxing) behind.
    static void Level8()
    {
        Playerlv3 driver = Character("Player", new Vector3(-4f, 0f, 0f));
        Enamy gunman = PlayerGun(new Vector3(10f, 0f, 0f));
        GameObject car = Root("Car", typeof(Rigidbody2D), typeof(BoxCollider2D));
        car.tag = "ball";
        car.transform.position = new Vector3(-4f, 0f, 0f);
        Child(car, "Body");
        foreach (string name in new[] { "well (1)", "well (2)" })
            Child(car, name, typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(WheelJoint2D));
        Child(car, "Light");
        Hidden(Child(car, "Smoke"));
        Child(car, "Guard", typeof(CapsuleCollider2D)).GetComponent<CapsuleCollider2D>().enabled = false;
        GameObject glove = Root("Glove", typeof(BoxCollider2D), typeof(Animator), typeof(AudioSource), typeof(Boxing));
        glove.transform.position = new Vector3(-16f, 0f, 0f);
        glove.GetComponent<BoxCollider2D>().isTrigger = true;
        glove.GetComponent<Boxing>().chan = Child(glove, "Arm");
        glove.GetComponent<Boxing>().chan.transform.localPosition = new Vector3(-1f, 0f, 0f);
        glove.GetComponent<Boxing>().chot = Child(glove, "Fist");
        ManagerTroll8 manager = Root("ManagerTroll8", typeof(ManagerTroll8)).GetComponent<ManagerTroll8>();
        manager.playerMain = driver.gameObject;
        manager.playerGun = gunman.gameObject;
        manager.car = car;
        Marker(driver.transform);
    }

    // The car rolls at its velocity; shots fly at it; the glove punches it back into the gunman.
    static void Play8()
    {
        Fly("Car");
        Roll(GameObject.Find("Car"), GameObject.Find("Glove"), GameObject.Find("PlayerGun"));
    }

    // ManagerTroll9: a man holds by a rope (Rope; segment 0, tagged rope, above him) the ball over a gunman's head.
    static void Level9()
    {
        Playerlv3 holder = Character("PlayerRope", new Vector3(-4f, 0f, 0f));
        Enamy gunman = PlayerGun(new Vector3(5f, 0f, 0f));
        RopeOf("Rope", holder.tagetPush, new Vector3(-4f, 2.5f, 0f), new Vector3(0.5f, 6f, 0f), new Vector3(5f, 6f, 0f));
        ManagerTroll9 manager = Root("ManagerTroll9", typeof(ManagerTroll9)).GetComponent<ManagerTroll9>();
        manager.playerGun = gunman.gameObject;
        manager.playerRope = holder.gameObject;
        manager.ball = Ball("Ball", new Vector3(5f, 4.5f, 0f), typeof(Rigidbody2D));
        Marker(holder.transform);
    }

    // Shots fly straight and hit the man, the rope or the ball; once the rope is cut the ball drops on the gunman.
    static void Play9()
    {
        GameObject ball = GameObject.Find("Ball");
        Shots(Rope.instance.ropeSwing[0].transform, GameObject.Find("PlayerRope").transform, ball.transform);
        if (!Rope.instance.ropeSwing[0].activeSelf) Carry(ball, "PlayerGun", 8f);
    }

    // ManagerTroll10: a man pushes the ball toward a runner, past the triangle.
    static void Level10()
    {
        Playerlv3 player = Character("Player", new Vector3(-6f, 0f, 0f));
        Playerlv3 runner = Character("PlayerRun", new Vector3(7f, 0f, 0f));
        Root("ShowInfor", typeof(ObjectShowInfor));
        ManagerTroll10 manager = Root("ManagerTroll10", typeof(ManagerTroll10)).GetComponent<ManagerTroll10>();
        manager.playerMain = player.gameObject;
        manager.playerRun = runner.gameObject;
        manager.ball = Ball("Ball", new Vector3(-5f, 0f, 0f), typeof(Rigidbody2D));
        manager.triangle = Point("Triangle", 2f).gameObject;
        Marker(player.transform);
        Marker(runner.transform);
    }

    // The push rolls the ball into the runner; when he has turned his collider off to run, the slope beyond him sends it
    // back into the pusher.
    static void Play10()
    {
        GameObject ball = Push("Player", 2f);
        if (ball.transform.position.x > GameObject.Find("PlayerRun").transform.position.x + 1f)
            ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-4f, 0f);
        Roll(ball, GameObject.Find("PlayerRun"), GameObject.Find("Player"));
    }

    // ManagerTroll11: a man holding an axe (thrown as Ax2D) stands by a ball hung on a rope (Ropeball, child 0 the rope
    // piece 0.9 above it); a gunman faces him; px is a lamp up on a pole.
    static void Level11()
    {
        Playerlv3 player = Character("Player", new Vector3(-5f, 0f, 0f));
        Enamy gunman = PlayerGun(new Vector3(5f, 0f, 0f));
        GameObject ball = Ball("Ball", new Vector3(-3f, 3f, 0f), typeof(Rigidbody2D), typeof(DistanceJoint2D), typeof(LineRenderer), typeof(Ropeball));
        ball.GetComponent<CircleCollider2D>().isTrigger = true;
        Child(ball, "Rope").transform.localPosition = new Vector3(0f, 0.9f, 0f);
        Ropeball rope = ball.GetComponent<Ropeball>();
        rope.line = ball.GetComponent<LineRenderer>();
        rope.postSt = Point("Hook", -3f, 6f);
        rope.postEn = ball.transform;
        GameObject lamp = Root("Lamp", typeof(BoxCollider2D));
        lamp.tag = "wall";
        lamp.transform.position = new Vector3(2f, 6f, 0f);
        ManagerTroll11 manager = Root("ManagerTroll11", typeof(ManagerTroll11)).GetComponent<ManagerTroll11>();
        manager.player = player.gameObject;
        manager.playerGun = gunman.gameObject;
        manager.ball = ball;
        manager.ax = Root("Ax");
        manager.hand = player.tagetPush.gameObject;
        manager.ax2D = ax2D;
        manager.px = lamp.transform;
        Marker(player.transform);
    }

    // A shot while the axe flies meets it (Ax2D turns it back); other shots fly straight at the ball's rope or the lamp.
    // The cut ball drops in front of the man; thrown, it flies into the gunman. The axe flies into the gunman, or, turned
    // back, into the man, and strikes once it is solid (then it has struck: shots no longer meet it).
    static void Play11()
    {
        GameObject thrown = GameObject.Find("Ax2D(Clone)");
        if (thrown && !delivered.Contains(thrown)) Fly("Ax2D(Clone)");
        else Shots(GameObject.Find("Rope").transform, GameObject.Find("Lamp").transform);
        GameObject ball = GameObject.Find("Ball");
        if (ball.GetComponent<Rigidbody2D>().velocity.x > 0f) Carry(ball, "PlayerGun", 6f);
        else if (!ball.GetComponent<DistanceJoint2D>().enabled && ball.transform.position.y > 0.5f)
            ball.transform.position += new Vector3(0f, -8f * Time.deltaTime, 0f);
        if (!thrown) return;
        Rigidbody2D body = thrown.GetComponent<Rigidbody2D>();
        if (Carry(thrown, body.velocity.x > 0f ? "PlayerGun" : "Player", Mathf.Abs(body.velocity.x), !thrown.GetComponent<BoxCollider2D>().isTrigger))
            delivered.Add(thrown);
    }

    // The gunman PlayerGun (LevelScenes' Gunman), his model's hands on the gun by EnamyIK, with his choice marker.
    static Enamy PlayerGun(Vector3 position)
    {
        Enamy gunman = Gunman("PlayerGun", position);
        EnamyIK ik = gunman.amin.gameObject.AddComponent<EnamyIK>();
        ik.handValue = 1f;
        ik.rightHand = ik.leftHand = gunman.GetComponent<GetGun>().gun.transform;
        Marker(gunman.transform);
        return gunman;
    }

    // The push clip sets the ball rolling right at the speed given.
    static GameObject Push(string pusher, float speed)
    {
        Rigidbody2D ball = GameObject.Find("Ball").GetComponent<Rigidbody2D>();
        if (GameObject.Find(pusher).GetComponent<Playerlv3>().isMainPlayer && ball.velocity == Vector2.zero) ball.velocity = new Vector2(speed, 0f);
        return ball.gameObject;
    }

    // A body rolls along x at its velocity; the first thing it reaches (active, collider on, within half a unit or passed
    // this frame) gets the contact, once: a trigger zone the trigger, a body the collision both ways.
    static void Roll(GameObject body, params GameObject[] things)
    {
        float from = body.transform.position.x;
        body.transform.position += new Vector3(body.GetComponent<Rigidbody2D>().velocity.x * Time.deltaTime, 0f, 0f);
        float to = body.transform.position.x;
        foreach (GameObject thing in things)
        {
            Collider2D c = thing.GetComponent<Collider2D>();
            float x = thing.transform.position.x;
            if (!thing.activeInHierarchy || !c.enabled || delivered.Contains(thing)) continue;
            if (Mathf.Abs(x - to) > 0.5f && Math.Sign(x - from) == Math.Sign(x - to)) continue;
            delivered.Add(thing);
            if (c.isTrigger) thing.SendMessage("OnTriggerEnter2D", body.GetComponent<Collider2D>());
            else
            {
                thing.SendMessage("OnCollisionEnter2D", new Collision2D(body));
                body.SendMessage("OnCollisionEnter2D", new Collision2D(thing));
            }
            return;
        }
    }

    // The host carries a body (a swing, a fall, a throw) onto the target at the speed given; there, if it lands, both get
    // the contact (Hit). Whether they got it now.
    static bool Carry(GameObject body, string target, float speed, bool lands = true)
    {
        GameObject to = GameObject.Find(target);
        body.transform.position = Vector3.MoveTowards(body.transform.position, to.transform.position, speed * Time.deltaTime);
        return lands && body.transform.position == to.transform.position && Hit(body, to);
    }

    // Bullets fly straight along their velocity (MoveBullets); one that comes within half a unit of a target hits it: the
    // bullet and the target's body (the nearest holder of a collider up its parents) get the trigger.
    static void Shots(params Transform[] targets)
    {
        foreach (GameObject b in MoveBullets())
        {
            foreach (Transform t in targets)
            {
                if (!t.gameObject.activeInHierarchy || Vector2.Distance(b.transform.position, t.position) > 0.5f) continue;
                Transform body = t;
                while (!body.GetComponent<Collider2D>()) body = body.parent;
                body.SendMessage("OnTriggerEnter2D", b.GetComponent<Collider2D>());
                b.SendMessage("OnTriggerEnter2D", body.GetComponent<Collider2D>());
                break;
            }
        }
    }
}
