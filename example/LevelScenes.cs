// The host's part: the level scenes' objects (the level frame and each level's own), as their scene
// files would hold them: blank placeholders with the names, children, tags, components and field
// values that the scripts look up. Roots are built inactive and activated together once wired, so the
// fields are set before Awake, as Unity sets a scene's serialized fields.
//
// Shared makers for a level's own objects (public, for more levels):
//   GameObject Root(name, components...)        a scene root, activated with the others at the end
//   GameObject Child(parent, name, components...) a child (a RectTransform one under a RectTransform)
//   Transform  Figure(name, position, components...) a root holding 0 "Model" (Animator; 0 "Body"
//              SkinnedMeshRenderer, bones named after HumanBodyBones), for the scripts that read
//              GetChild(0).GetChild(0) or the model's Animator (SetPosition, PlayerShoot, PlayerIdie...)
//   Playerlv3  Character(name, position)        a Playerlv3 figure tagged "Player" (CapsuleCollider2D,
//              Rigidbody2D; 1 "Post", 2 "Ragdoll2D" with 10 hinged parts), as Playerlv3 reads it
//   Playerlv3  Fighter(name, x, y)              a Character with the sound of its hits (AudioSource)
//   Enamy      Enemy(name, position)            an Enamy figure (1 "Head2D", 2 "Ragdoll2D" inactive)
//   Enamy      Gunman(name, position)           an Enemy holding a gun (GetGun: "Gun" with its "Muzzle",
//                                               "GunMain" hidden, the bullet prefab), facing left
//   ChooseEnamy Marker(target)                  the choice marker on a choosable character: the pick
//                                               and the recorded death (choseUi) go through it
//   GameObject Gun(name, on)                    a gun (a root, or a child of on): 0 its barrel, whose 0 is the muzzle
//   GameObject Bat(name)                        a bat: 0 the handle, its 0 the head that flies off
//   GameObject Ball(name, position, components...) a ball (CircleCollider2D) tagged "ball", as the contacts test
//   Rope       RopeOf(name, holder, segments...) a Rope drawn by its line from the holder, of hinged segments
//                                               tagged "rope" at the points given; a cut takes out segment 0
//   Transform  Army(name, x, count)             fighters standing from x on, under a holder the scene keeps
//                                               inactive until a script shows it
//   Transform  Point(name, x, y)                an empty point the scripts compare positions against
//   Transform  Door(name, x)                    a door: 0 closed, 1 open (hidden)
//   GameObject Off(name, components...)         an object the scene holds inactive until a script shows it
//                                               (not a root: never activated with them)
//   Text       Label(parent, name)              a child with a Text
//   GameObject Hidden(go)                       go, made inactive
// The prefab assets the scripts copy (bullet, ax2D...) are internal fields.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScenes
{
    // Each level's own objects, by scene name (the groups register them); a scene not listed gets the
    // level frame only.
    static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

    static LevelScenes()
    {
        StoryLevelsA.Register(levels, LevelPlay.scenarios);
        StoryLevelsB.Register(levels, LevelPlay.scenarios);
        StoryLevelsC.Register(levels, LevelPlay.scenarios);
        StoryLevelsD.Register(levels, LevelPlay.scenarios);
        StoryLevelsE.Register(levels, LevelPlay.scenarios);
        TrollLevelsA.Register(levels, LevelPlay.scenarios);
        TrollLevelsB.Register(levels, LevelPlay.scenarios);
        DominoLevels.Register(levels, LevelPlay.scenarios);
    }

    static readonly List<GameObject> roots = new List<GameObject>();
    // Prefab assets: kept across loads, made again after an engine reset.
    internal static GameObject dieth, keyMove, icon, bullet, ax2D;

    public static void Make(string scene)
    {
        roots.Clear();
        LevelPlay.delivered.Clear();
        Frame(scene);
        if (levels.TryGetValue(scene, out Action level)) level();
        foreach (GameObject go in roots) go.SetActive(true);
    }

    public static GameObject Root(string name, params Type[] components)
    {
        GameObject go = Off(name, components);
        roots.Add(go);
        return go;
    }

    public static GameObject Child(GameObject parent, string name, params Type[] components)
    {
        var go = new GameObject(name, parent.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
        go.transform.SetParent(parent.transform, false);
        foreach (Type t in components) go.AddComponent(t);
        return go;
    }

    public static Text Label(GameObject parent, string name)
    {
        return Child(parent, name, typeof(Text)).GetComponent<Text>();
    }

    public static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    // The frame every level scene holds: Managerlv, CameraManager, SoundManager, Uimanager, and the
    // prefabs the frame and the characters copy or load.
    static void Frame(string scene)
    {
        if (!dieth)
        {
            dieth = Host.Asset("Dieth", typeof(Dieth));
            GameObject mark = Child(dieth, "Mark");
            Child(mark, "Skull");
            Hidden(Child(mark, "Hand"));
            keyMove = Host.Asset("Key", typeof(SpriteRenderer), typeof(AudioSource));
            icon = Host.Asset("icon", typeof(Icon), typeof(AudioSource));
            GameObject icons = Child(icon, "Icons");
            foreach (string n in new[] { "cuoi", "0", "buon", "cuoito", "cuoituoi", "fa", "help", "het", "hey", "leluoi", "liec", "love", "love1", "loveone", "met", "money", "nheomat", "Read", "tuc", "tucgian" })
                Hidden(Child(icons, n));
            icon.GetComponent<Icon>().text = Label(Hidden(Child(icons, "Canvas")), "Text");
            bullet = Host.Asset("Bullet", typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Bullet));
            bullet.tag = "bullet";
            bullet.GetComponent<Rigidbody2D>().gravityScale = 0f;
            bullet.GetComponent<CircleCollider2D>().isTrigger = true;
            bullet.GetComponent<Bullet>().speed = 20f;
            bullet.GetComponent<Bullet>().isLine = true;
            bullet.GetComponent<Bullet>().bullet = Host.Asset("BulletHit");
            // The thrown axe: solid once its box is no longer a trigger; ManagerTroll11 turns the circle on.
            ax2D = Host.Asset("Ax2D", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(CircleCollider2D), typeof(Ax2D));
            ax2D.tag = "ball";
            ax2D.GetComponent<BoxCollider2D>().isTrigger = true;
            ax2D.GetComponent<CircleCollider2D>().enabled = false;
        }
        Host.Register("icon", icon);

        Root("Managerlv", typeof(Managerlv));
        GameObject rig = Root("CameraManager", typeof(Animator), typeof(CameraManager));
        Child(rig, "Main Camera", typeof(Camera)).tag = "MainCamera";
        rig.transform.GetChild(0).localPosition = new Vector3(0f, 0f, -10f);
        roots.Add(MainScene.MakeSoundManager());
        Ui(scene.StartsWith("TrollLv"));
    }

    static void Ui(bool troll)
    {
        GameObject canvas = Root("Uimanager", typeof(RectTransform), typeof(Canvas), typeof(Uimanager));
        Uimanager ui = canvas.GetComponent<Uimanager>();
        ui.lisUiChoose = new List<GameObject>();
        ui.dieth = dieth;
        ui.keyMove = keyMove;

        Label(Child(canvas, "PanelHowPlay"), "Text");
        ui.showStoryInfo = Hidden(Child(canvas, "PanelWatch"));
        Label(ui.showStoryInfo, "Text");
        ui.mainmenuPanel = Hidden(Child(canvas, "PanelBackMain"));
        Label(ui.mainmenuPanel, "Text");
        ui.howPlay = Hidden(Child(canvas, "HowPlay", typeof(Animator)));
        ui.howPlay.GetComponent<Animator>().enabled = false;
        Label(ui.howPlay, "Text");

        // Result: 0 won (title, streak, buttons, best record), 1 lost, 2 practice.
        GameObject result = ui.panelResult = Hidden(Child(canvas, "PanelResult"));
        GameObject won = Hidden(Child(result, "PanelWin"));
        Label(won, "Title");
        Label(won, "Combo");
        ((RectTransform)Child(won, "ButtonADS").transform).anchoredPosition = new Vector2(0f, -300f);
        Child(won, "ButtonShare");
        Child(won, "ButtonNeck");
        ui.txtMaxCombo = Label(won, "MaxCombo");
        GameObject lost = Hidden(Child(result, "PanelLost"));
        Label(lost, "Title");
        Child(lost, "ButtonADS (1)");
        Child(lost, "ButtonNeck");
        Label(Hidden(Child(result, "PanelPractice")), "Title");
        Child(result, "ButtonShop");
        ui.bntFall = Child(result, "ButtonReplay");
        ui.bntWin = Child(result, "ButtonNext");

        // A troll scene holds Play shown from the start; story and domino scenes show it on a pick.
        ui.playBtn = Child(canvas, "ButtonPlay");
        if (!troll) Hidden(ui.playBtn);
        Child(ui.playBtn, "Image");
        Child(ui.playBtn, "Text");
        Hidden(Child(ui.playBtn, "Hand"));
        ui.skipBtn = Hidden(Child(canvas, "ButtonSkip"));
        ui.notSeleted = Hidden(Child(canvas, "NotSelected"));
        ui.txtCoins = Child(canvas, "Coins");
        Child(ui.txtCoins, "Icon");
        Hidden(Label(ui.txtCoins, "Add").gameObject);
        Label(ui.txtCoins, "Value").transform.position = new Vector3(4f, 8f, 0f);
        ui.heart = Child(canvas, "Heart");
        ui.key = Hidden(Child(canvas, "Key", typeof(Animator)));
        ui.key.GetComponent<Animator>().enabled = false;
        ui.key.transform.position = new Vector3(-4f, 8f, 0f);
        Child(ui.key, "Icon");
        Child(ui.key, "Glow");
        Label(ui.key, "Value");
        Child(ui.key, "Countdown");
        ui.shop = Child(canvas, "Shop");
        ui.panelAds = Hidden(Child(canvas, "PanelAds"));
        Child(ui.panelAds, "Ask");
        GameObject done = Hidden(Child(ui.panelAds, "Done"));
        Hidden(Child(done, "Bought"));
        Hidden(Child(done, "Watched"));
    }

    public static Transform Figure(string name, Vector3 position, params Type[] components)
    {
        GameObject go = Root(name, components);
        go.transform.position = position;
        GameObject model = Child(go, "Model", typeof(Animator));
        model.transform.localPosition = new Vector3(0f, -0.533f, 0.66f);
        Child(model, "Body", typeof(SkinnedMeshRenderer));
        foreach (string bone in new[] { "Hips", "Spine", "Head", "LeftUpperLeg", "RightUpperLeg", "RightHand", "LeftHand", "RightFoot" })
            Child(model, bone);
        return go.transform;
    }

    public static Playerlv3 Character(string name, Vector3 position)
    {
        Transform t = Figure(name, position, typeof(CapsuleCollider2D), typeof(Rigidbody2D), typeof(Playerlv3));
        t.gameObject.tag = "Player";
        Playerlv3 p = t.GetComponent<Playerlv3>();
        Transform model = t.GetChild(0);
        p.amin = model.GetComponent<Animator>();
        p.mtDie = new Material("Die");
        p.mtGirl = new Material("Girl");
        for (int i = 0; i < 5; i++)
        {
            GameObject part = model.GetChild(1 + i).gameObject;
            part.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
            part.AddComponent<CapsuleCollider>().enabled = false;
            part.AddComponent<CharacterJoint>();
            p.body3D.Add(part);
        }
        Hidden(Child(p.body3D[0], "Blood"));
        p.tagetPush = model.Find("RightHand");
        p.kickPost = model.Find("RightFoot").gameObject;
        p.tagetIcon = Child(model.gameObject, "IconPoint").transform;
        p.tagetIcon.localPosition = new Vector3(0f, 2f, 0f);
        p.vay = Hidden(Child(model.gameObject, "Vay"));
        p.mong = Child(model.gameObject, "Mong", typeof(MeshRenderer));
        p.chanr = Child(model.gameObject, "ChanR", typeof(MeshRenderer));
        p.chanl = Child(model.gameObject, "ChanL", typeof(MeshRenderer));
        p.box.Add(Child(model.gameObject, "Box"));
        p.post = Hidden(Child(t.gameObject, "Post", typeof(BoxCollider2D)));
        GameObject ragdoll = Child(t.gameObject, "Ragdoll2D");
        for (int i = 0; i < 10; i++) Child(ragdoll, "Part" + i, typeof(Rigidbody2D), typeof(HingeJoint2D));
        return p;
    }

    public static Playerlv3 Fighter(string name, float x, float y = 0f)
    {
        Playerlv3 p = Character(name, new Vector3(x, y, 0f));
        p.gameObject.AddComponent<AudioSource>();
        return p;
    }

    public static Enamy Enemy(string name, Vector3 position)
    {
        Transform t = Figure(name, position, typeof(CapsuleCollider2D), typeof(Rigidbody2D), typeof(Enamy));
        Enamy e = t.GetComponent<Enamy>();
        e.amin = t.GetChild(0).GetComponent<Animator>();
        e.mtDie = new Material("Die");
        Child(t.gameObject, "Head2D");
        Child(Hidden(Child(t.gameObject, "Ragdoll2D")), "Part0", typeof(Rigidbody2D));
        return e;
    }

    public static Enamy Gunman(string name, Vector3 position)
    {
        Enamy gunman = Enemy(name, position);
        gunman.amin.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
        GetGun gun = gunman.gameObject.AddComponent<GetGun>();
        gun.gun = Child(gunman.amin.gameObject, "Gun");
        gun.gun.transform.localPosition = new Vector3(0f, 1.2f, 0f);
        gun.postBullet = Child(gun.gun, "Muzzle").transform;
        gun.postBullet.localPosition = new Vector3(0f, 0f, 0.6f);
        gun.gunMain = Hidden(Child(gunman.amin.gameObject, "GunMain"));
        gun.tagetCheck = gun.gun.transform;
        gun.bullet = bullet;
        return gunman;
    }

    public static ChooseEnamy Marker(Transform target)
    {
        GameObject go = Root(target.name + "Choose", typeof(RectTransform), typeof(Animator), typeof(ChooseEnamy));
        GameObject ui = Child(go, "UI");
        GameObject marks = Child(ui, "Marks");
        Child(marks, "Arrow");
        Hidden(Child(marks, "Pulse"));
        Child(marks, "Gun");
        Hidden(Child(ui, "Selected", typeof(Image)));
        ChooseEnamy choose = go.GetComponent<ChooseEnamy>();
        choose.taget = target;
        return choose;
    }

    public static GameObject Gun(string name, GameObject on = null)
    {
        GameObject gun = on ? Child(on, name) : Root(name);
        Child(Child(gun, "Barrel"), "Muzzle");
        return gun;
    }

    public static GameObject Bat(string name)
    {
        GameObject bat = Root(name);
        Child(Child(bat, "Handle"), "Head");
        return bat;
    }

    public static GameObject Ball(string name, Vector3 position, params Type[] components)
    {
        GameObject ball = Root(name, components);
        ball.AddComponent<CircleCollider2D>();
        ball.tag = "ball";
        ball.transform.position = position;
        return ball;
    }

    public static Rope RopeOf(string name, Transform holder, params Vector3[] segments)
    {
        Rope rope = Root(name, typeof(LineRenderer), typeof(Rope)).GetComponent<Rope>();
        rope.line = rope.GetComponent<LineRenderer>();
        rope.tagetLeft = holder;
        for (int i = 0; i < segments.Length; i++)
        {
            GameObject segment = Child(rope.gameObject, "Segment" + i, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(HingeJoint2D));
            segment.tag = "rope";
            segment.transform.position = segments[i];
        }
        return rope;
    }

    public static Transform Army(string name, float x, int count)
    {
        Transform army = Off(name).transform;
        for (int i = 0; i < count; i++) Fighter(name + i, x + i).transform.SetParent(army, true);
        return army;
    }

    public static Transform Point(string name, float x, float y = 0f)
    {
        Transform t = Root(name).transform;
        t.position = new Vector3(x, y, 0f);
        return t;
    }

    public static Transform Door(string name, float x = 0f)
    {
        Transform door = Point(name, x);
        Child(door.gameObject, "Closed");
        Hidden(Child(door.gameObject, "Open"));
        return door;
    }

    public static GameObject Off(string name, params Type[] components)
    {
        var go = new GameObject(name, Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
        go.SetActive(false);
        foreach (Type t in components) if (t != typeof(RectTransform)) go.AddComponent(t);
        return go;
    }
}
