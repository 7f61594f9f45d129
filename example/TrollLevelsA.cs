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
        levels["TrollLv1"] = TrollLv1;
        // ManagerTroll1: the shots fly at the man on the balance.
        scenarios["TrollLv1"] = () => Fly("PlayerIdie");
    }

    // Troll level 1 (ManagerTroll1): a gunman (PlayerShoot) and a man on a swinging balance (PlayerIdie).
    static void TrollLv1()
    {
        Transform shooter = Figure("PlayerShoot", new Vector3(-5f, 0f, 0f), typeof(Rigidbody2D), typeof(CapsuleCollider2D), typeof(SetPosition), typeof(PlayerShoot));
        Transform idie = Figure("PlayerIdie", new Vector3(3f, 1f, 0f), typeof(Rigidbody2D), typeof(CapsuleCollider2D), typeof(SetPosition), typeof(PlayerIdie));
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
        idie.GetComponent<PlayerIdie>().amin = idie.GetChild(0).GetComponent<Animator>();
        Root("Balance", typeof(Balance)).GetComponent<Balance>().speed = 1f;
        ManagerTroll1 manager = Root("ManagerTroll1", typeof(ManagerTroll1)).GetComponent<ManagerTroll1>();
        manager.playerShoot = shoot;
        manager.lisUiChoose = new List<GameObject>();
        Marker(shooter);
        Marker(idie);
    }
}
