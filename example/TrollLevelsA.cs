// The host's part for troll levels 1 to 5 and the story levels that reuse them: each level's objects, as its scene would hold
// them (made with LevelScenes' shared makers), and what its clips and physics do once Play is tapped.
using System;
using System.Collections.Generic;
using UnityEngine;
using static LevelPlay;
using static LevelScenes;

public static class TrollLevelsA
{
    public static void Register(Dictionary<string, Action> levels, Dictionary<string, Action> scenarios)
    {
        // A story level that reuses a troll manager is the same scene as that troll level.
        foreach (var (scene, make, play) in new (string, Action, Action)[]
        {
            ("TrollLv1", TrollLv1, Troll1), ("StoryLv23", TrollLv1, Troll1),
            ("TrollLv2", TrollLv2, Troll2), ("StoryLv21", TrollLv2, Troll2),
            ("TrollLv3", TrollLv3, Troll3), ("StoryLv26", TrollLv3, Troll3),
            ("TrollLv4", TrollLv4, Troll4), ("StoryLv27", TrollLv4, Troll4), ("StoryLv34", TrollLv4, Troll4), ("StoryLv35", TrollLv4, Troll4),
            ("TrollLv5", TrollLv5, Troll5), ("StoryLv28", TrollLv5, Troll5),
        })
        {
            levels[scene] = make;
            scenarios[scene] = play;
        }
    }

    // A clip's animation event, sent once to the model that plays it.
    static void Event(Animator model, string method)
    {
        if (Once((model.gameObject, method))) model.SendMessage(method);
    }

    // A choosable character (Playerlv3) with its marker.
    static Playerlv3 Chosen(string name, Vector3 position)
    {
        Playerlv3 p = Character(name, position);
        Marker(p.transform);
        return p;
    }

    // Troll level 1 (ManagerTroll1): a gunman (PlayerShoot) and a man on a swinging balance (PlayerIdie),
    // over a pit (DieCheck).
    static void TrollLv1()
    {
        Transform shooter = Figure("PlayerShoot", new Vector3(-8f, 0f, 0f), typeof(Rigidbody2D), typeof(CapsuleCollider2D), typeof(SetPosition), typeof(PlayerShoot));
        Transform idie = Figure("PlayerIdie", new Vector3(-1f, 1f, 0f), typeof(Rigidbody2D), typeof(CapsuleCollider2D), typeof(SetPosition), typeof(PlayerIdie));
        idie.gameObject.tag = "Player";
        shooter.GetComponent<SetPosition>().mtDie = idie.GetComponent<SetPosition>().mtDie = new Material("Die");
        PlayerShoot shoot = shooter.GetComponent<PlayerShoot>();
        shoot.amin = shooter.GetChild(0).GetComponent<Animator>();
        shoot.amin.gameObject.AddComponent<EnamyIK>();
        shoot.gun = Child(shoot.amin.gameObject, "Gun");
        shoot.gun.transform.localPosition = new Vector3(0.5f, 1.6f, 0f);
        shoot.postBullet = Child(shoot.gun, "Muzzle").transform;
        shoot.postBullet.localPosition = new Vector3(0.5f, 0f, 0f);
        shoot.gun3D = Hidden(Child(shoot.amin.gameObject, "Gun3D"));
        shoot.bullet = bullet;
        PlayerIdie man = idie.GetComponent<PlayerIdie>();
        man.amin = idie.GetChild(0).GetComponent<Animator>();
        man.amin.gameObject.AddComponent<AnimationCheck>();
        Root("Balance", typeof(Balance)).GetComponent<Balance>().speed = 1f;
        GameObject pit = Root("DieCheck", typeof(BoxCollider2D));
        pit.tag = "diecheck";
        pit.GetComponent<BoxCollider2D>().isTrigger = true;
        pit.transform.position = new Vector3(0.5f, -4f, 0f);
        ManagerTroll1 manager = Root("ManagerTroll1", typeof(ManagerTroll1)).GetComponent<ManagerTroll1>();
        manager.playerShoot = shoot;
        manager.lisUiChoose = new List<GameObject>();
        Marker(shooter);
        Marker(idie);
    }

    // ManagerTroll1: the shots fly at the man (1: the first kills; 3: only one after the fourth count);
    // 2: the man runs off the falling balance to the edge and drops into the pit; 4: his run-down clip
    // carries him to the gunman, whose death its kick event calls.
    static void Troll1()
    {
        Fly("PlayerIdie");
        PlayerIdie man = PlayerIdie.instance;
        switch (ManagerTroll1.instance.script)
        {
            case 2:
                if (man.moveOnScript2) man.transform.position += (Vector3)(man.GetComponent<Rigidbody2D>().velocity * Time.deltaTime);
                else if (man.transform.position.x >= 0f && Once((man.gameObject, "fall"))) Enter(man.gameObject, GameObject.Find("DieCheck"));
                break;
            case 4:
                if (!man.amin.IsTriggerSet("rundow")) break;
                if (Once((man.gameObject, "run"))) man.amin.transform.position = PlayerShoot.instance.transform.position + Vector3.right;
                Event(man.amin, "OnCheckKick");
                break;
        }
    }

    // Troll level 2 (ManagerTroll2): an unarmed man (PlayerNogun, an Enamy tagged "playernogun") on the
    // left, a gunman (GetGun, the last Enamy awake) on the right; the seesaw "bapbenh".
    static GameObject gun2D;
    static void TrollLv2()
    {
        if (!gun2D)
        {
            gun2D = Host.Asset("Gun2D", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(Gun2D));
            gun2D.GetComponent<BoxCollider2D>().isTrigger = true;
            gun2D.GetComponent<Gun2D>().speed = 720f;
        }
        Transform man = Figure("PlayerNogun", new Vector3(-4f, 0f, 0f), typeof(CapsuleCollider2D), typeof(Enamy), typeof(PlayerNogun));
        man.gameObject.tag = "playernogun";
        Animator model = man.GetChild(0).GetComponent<Animator>();
        model.gameObject.AddComponent<AnimatorCheck>();
        Enamy body = man.GetComponent<Enamy>();
        body.amin = model;
        body.mtDie = new Material("Die");
        PlayerNogun nogun = man.GetComponent<PlayerNogun>();
        nogun.amin = model;
        nogun.gunActtack = Hidden(Child(model.gameObject, "GunActtack"));
        nogun.gun = Child(model.gameObject, "Gun");
        // The take clip's shot (its OnShoot event) from the gun he took.
        Shoot shot = model.gameObject.AddComponent<Shoot>();
        shot.postBullet = Child(nogun.gunActtack, "Muzzle").transform;
        shot.bullet = bullet;

        Enamy gunman = Enemy("Gunman", new Vector3(2f, 0f, 0f));
        gunman.amin.gameObject.AddComponent<EnamyIK>();
        GetGun get = gunman.gameObject.AddComponent<GetGun>();
        get.speed = 2f;
        get.tagetCheck = Child(gunman.gameObject, "AimPoint").transform;
        get.tagetCheck.localPosition = new Vector3(0f, 1.5f, 0f);
        get.gun = Child(gunman.amin.gameObject, "Gun");
        get.gun.transform.localPosition = new Vector3(0f, 1f, 0f);
        get.gunMain = Hidden(Child(gunman.amin.gameObject, "GunMain"));
        get.gunMain.tag = "ball";
        get.gunMain.transform.localPosition = new Vector3(-0.5f, 1.8f, 0f);
        get.postBullet = Child(get.gunMain, "Muzzle").transform;
        get.bullet = bullet;
        get.gun2D = gun2D;
        Root("bapbenh");
        Root("ManagerTroll2", typeof(ManagerTroll2));
        Marker(man);
        Marker(gunman.transform);
    }

    // ManagerTroll2: 1 the gun kicked out of the gunman's hand falls on his head; 2 the shot flies at the
    // man; 3 the man walks up to the gunman, and his take clip's events take the gun, fire it and kill; 4 the
    // man ducks both shots, and the gun thrown by the throw clip's event lands on him.
    static void Troll2()
    {
        GetGun gunman = GetGun.instance;
        PlayerNogun man = PlayerNogun.instance;
        switch (ManagerTroll2.instance.script)
        {
            case 1:
                if (gunman.gunMain.GetComponent<Rigidbody2D>()) Hit(gunman.gunMain, gunman.gameObject);
                break;
            case 2:
                Fly(man.name);
                break;
            case 3:
                if (man.amin.IsTriggerSet("take"))
                {
                    Event(man.amin, "OnTakeGun");
                    Event(man.amin, "OnShoot");
                    Event(man.amin, "OnActtack");
                }
                else if (man.amin.IsTriggerSet("walk")) man.transform.position += Vector3.right * 2f * Time.deltaTime;
                break;
            case 4:
                Animator thrower = gunman.GetComponent<Enamy>().amin;
                if (thrower.IsTriggerSet("throw")) Event(thrower, "OnThrow");
                GameObject thrown = GameObject.Find("Gun2D(Clone)");
                if (thrown && thrown.GetComponent<BoxCollider2D>().enabled) Enter(thrown, man.gameObject);
                break;
        }
    }

    // Troll level 3 (ManagerTroll3): a man (Player) who pushes or kicks the ball (his Post carries the
    // IsKickCheck) down to another (Player2); the box of scenario 3.
    static void TrollLv3()
    {
        Playerlv3 player = Chosen("Player", new Vector3(-4f, 1f, 0f));
        player.post.AddComponent<IsKickCheck>();
        Chosen("Player2", new Vector3(4f, 0f, 0f));
        ManagerTroll3 manager = Root("ManagerTroll3", typeof(ManagerTroll3)).GetComponent<ManagerTroll3>();
        manager.player = player;
        manager.ball = Ball("Ball", new Vector3(-3f, 1f, 0f));
        manager.boxOnScript3 = Hidden(Child(manager.gameObject, "Box", typeof(BoxCollider2D)));
        manager.focore = new Vector2(8f, 4f);
    }

    // ManagerTroll3: the kick (4) reaches the ball through the Post; a free-rolling ball reaches Player2;
    // one slowed by drag (2, and 3 against the box) rolls back onto the pusher once he stops pushing.
    static void Troll3()
    {
        ManagerTroll3 m = ManagerTroll3.instance;
        Rigidbody2D body = m.ball.GetComponent<Rigidbody2D>();
        if (!body)
        {
            if (m.player.iskick && Once((m.ball, "kick"))) m.player.post.SendMessage("OnCollisionEnter2D", new Collision2D(m.ball));
        }
        else if (body.drag == 0f) Hit(m.ball, GameObject.Find("Player2"));
        else if (!m.player.isMainPlayer) Hit(m.ball, m.player.gameObject);
    }

    // Troll level 4 (ManagerTroll4): a man sitting (Sitter, aminsit) on the left, the pusher (Player) on
    // the right with the ball (child 0 turned per scenario), Ball2 (Die2D, Kinematic until the ball hits
    // it; a trigger round it) on the seesaw with its blocker, the fire box (FireBox, BallCheckSC5Lv4) that
    // scenarios 4 and 5 turn on, and the axe hanging there on its rope from a hook (RopeAx, RopeAxControll).
    static void TrollLv4()
    {
        Playerlv3 sitter = Chosen("Sitter", new Vector3(-4f, 0f, 0f));
        Playerlv3 player = Chosen("Player", new Vector3(4f, 1f, 0f));
        ManagerTroll4 manager = Root("ManagerTroll4", typeof(ManagerTroll4)).GetComponent<ManagerTroll4>();
        manager.player = player;
        manager.aminsit = sitter.amin;
        manager.ball = Ball("Ball", new Vector3(3f, 1f, 0f));
        Child(manager.ball, "Face");
        manager.ball2 = Ball("Ball2", Vector3.zero, typeof(Rigidbody2D));
        manager.ball2.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        manager.ball2.AddComponent<BoxCollider2D>().isTrigger = true;
        manager.ball2.AddComponent<Die2D>();
        manager.boxChanBapbenh = Child(manager.gameObject, "BoxChanBapbenh", typeof(BoxCollider2D));
        manager.mt2D = new PhysicsMaterial2D("Bounce");
        manager.boxFireBall = Hidden(Child(manager.gameObject, "FireBox", typeof(BoxCollider2D), typeof(BallCheckSC5Lv4)));
        manager.boxFireBall.transform.position = new Vector3(1f, 0f, 0f);
        BallCheckSC5Lv4 check = manager.boxFireBall.GetComponent<BallCheckSC5Lv4>();
        check.ballUp = manager.ball;
        check.ballDown = manager.ball2;
        check.obJectUp = Child(manager.gameObject, "ObjectUp");
        GameObject axe = Root("RopeAx", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(LineRenderer), typeof(RopeAx), typeof(RopeAxControll));
        axe.transform.position = manager.boxFireBall.transform.position;
        axe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        axe.GetComponent<CircleCollider2D>().isTrigger = true;
        RopeAx rope = axe.GetComponent<RopeAx>();
        rope.linerd = axe.GetComponent<LineRenderer>();
        rope.start = Point("AxHook", 1f, 4f);
        rope.end = axe.transform;
    }

    // ManagerTroll4: with the fire box on (4, 5) the hanging axe has it in its trigger, and the ball goes
    // through it up and down, falls on Ball2, and Ball2 flies where it is thrown (left onto the sitter,
    // right onto the pusher; he enters its trigger too); a light ball (3) bounces back off the heavy Ball2
    // onto the pusher once he stops pushing; otherwise the ball rolls onto the sitter. The axe, once
    // dropped, falls to the ground (y -4).
    static void Troll4()
    {
        ManagerTroll4 m = ManagerTroll4.instance;
        Rigidbody2D body = m.ball.GetComponent<Rigidbody2D>(), body2 = m.ball2.GetComponent<Rigidbody2D>();
        if (!body) return;
        Transform axe = RopeAxControll.instance.transform;
        if (m.boxFireBall.activeSelf)
        {
            if (Once((axe.gameObject, m.boxFireBall.name))) axe.SendMessage("OnTriggerEnter2D", m.boxFireBall.GetComponent<Collider2D>());
            Enter(m.ball, m.boxFireBall);
        }
        else if (body2.velocity.x != 0f)
        {
            GameObject target = body2.velocity.x < 0f ? m.aminsit.transform.parent.gameObject : m.player.gameObject;
            Hit(m.ball, m.ball2);
            if (Once((m.ball2, "trigger"))) m.ball2.SendMessage("OnTriggerEnter2D", target.GetComponent<Collider2D>());
            Hit(m.ball2, target);
        }
        else if (body.mass < body2.mass)
        {
            Hit(m.ball, m.ball2);
            if (!m.player.isMainPlayer) Hit(m.ball, m.player.gameObject);
        }
        else Hit(m.ball, m.aminsit.transform.parent.gameObject);
        if (!axe.GetComponent<CircleCollider2D>().isTrigger)
            axe.position = Vector3.MoveTowards(axe.position, new Vector3(axe.position.x, -4f, 0f), 8f * Time.deltaTime);
    }

    // Troll level 5 (ManagerTroll5): the pusher (Player) on the right with the ball (RotayBall), the
    // wheel (Rotay) and the ball it kicks (Ball2, Cicle), another man (Player2) on the left and his
    // jump check (JumpCheck) that scenario 4 turns on.
    static void TrollLv5()
    {
        Playerlv3 player2 = Chosen("Player2", new Vector3(-5f, 0f, 0f));
        Playerlv3 player = Chosen("Player", new Vector3(5f, 1f, 0f));
        GameObject wheel = Root("Rotay", typeof(Rigidbody2D), typeof(CircleCollider2D));
        wheel.tag = "rotay";
        GameObject kicked = Ball("Ball2", new Vector3(-1f, 1f, 0f), typeof(Rigidbody2D), typeof(Cicle));
        ManagerTroll5 manager = Root("ManagerTroll5", typeof(ManagerTroll5)).GetComponent<ManagerTroll5>();
        manager.player = player;
        manager.ball = Ball("Ball", new Vector3(4f, 1f, 0f), typeof(RotayBall));
        manager.ball.GetComponent<RotayBall>().ballToKick = kicked;
        manager.boxCheckJump = Hidden(Child(manager.gameObject, "BoxCheckJump", typeof(BoxCollider2D), typeof(JumpCheck)));
        manager.boxCheckJump.transform.position = new Vector3(-4f, 0f, 0f);
        manager.boxCheckJump.GetComponent<JumpCheck>().playerJump = player2.gameObject;
    }

    // ManagerTroll5: the pushed ball hits the wheel. Kicked to the left (3, 4) Ball2 lands on Player2,
    // or, when he has jumped it (4), comes back onto the pusher once he stops pushing; thrown up (5) it
    // passes the wheel (Cicle) and flies onto the pusher. Without a kick the free ball (1) rolls on onto
    // Player2, the slowed one (2) back onto the pusher.
    static void Troll5()
    {
        ManagerTroll5 m = ManagerTroll5.instance;
        Rigidbody2D body = m.ball.GetComponent<Rigidbody2D>();
        if (!body) return;
        GameObject wheel = GameObject.Find("Rotay"), player2 = GameObject.Find("Player2");
        Hit(m.ball, wheel);
        RotayBall rotay = m.ball.GetComponent<RotayBall>();
        GameObject kicked = rotay.ballToKick;
        if (rotay.isKickBallDie)
        {
            if (kicked.GetComponent<CircleCollider2D>().isTrigger) Enter(kicked, wheel);
            else Hit(kicked, m.player.gameObject);
        }
        else if (rotay.isKickBall)
        {
            if (m.boxCheckJump.activeSelf) Enter(kicked, m.boxCheckJump);
            if (player2.GetComponent<CapsuleCollider2D>().enabled) Hit(kicked, player2);
            else if (!m.player.isMainPlayer) Hit(kicked, m.player.gameObject);
        }
        else if (body.drag == 0f) Hit(m.ball, player2);
        else if (!m.player.isMainPlayer) Hit(m.ball, m.player.gameObject);
    }
}
