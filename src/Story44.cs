/*
 * Runs a scripted fight scene as a state machine on the integer check. Update compares the
 * characters' animator positions with the target transforms, and when a threshold is crossed it
 * advances check and restarts DelayStart or DelayPlay1. Each if-block in those coroutines plays
 * the beat for one value of check. A beat drives the Playerlv3 characters through animator
 * triggers, Blend values, Turning, icons and knock-down calls, and several beats end by setting
 * check to the value the next Update condition waits for. Start must run first, with check at 0,
 * so that listEnmay is filled. DelayPlay is a separate beat sequence on the same counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Story44 : MonoBehaviour
{
    /// <summary>
    /// Filled in the check 0 beat with enamy1 to enamy3, so the loops over it do nothing until that
    /// beat has run.
    /// </summary>
    public List<Playerlv3> listEnmay = new List<Playerlv3>();
    /// <summary>
    /// Set in Awake, so if several Story44 objects exist, the one whose Awake runs last is the one
    /// reached through this field.
    /// </summary>
    public static Story44 instance;
    public Playerlv3 boyMain;
    public Playerlv3 boyEnamy;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public Playerlv3 enamy3;
    public Playerlv3 enamy4;
    public Material mtBlue;

    /// <summary>
    /// Update compares against the x of the next two targets and against the y of tagetFight, and
    /// the check 8 condition uses tagetFight's x instead.
    /// </summary>
    public Transform tagetStopWalk;
    public Transform tagetRunUp;
    public Transform tagetFight;
    public Transform tayNem;
    /// <summary>
    /// Story state. Update, DelayStart, DelayPlay1 and DelayPlay all read it, so a branch runs only
    /// when a coroutine is started while check holds that branch's value.
    /// </summary>
    public int check;
    /// <summary>
    /// Set to 1 and then 2 during the check 7 branch of DelayPlay.
    /// </summary>
    public int checkNem;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // A scale of 1.5 also shortens every WaitForSeconds below, so 0.1f waits about 0.067 real
        // seconds until the check 7 beat sets the scale back to 1.
        UnityEngine.Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());

    }
    /// <summary>
    /// The blocks are plain ifs, not else-ifs, so a block that changed check could also enter a
    /// later block in the same call. A branch that has started keeps running after Update advances
    /// check, so beats can overlap. For example, the check 2 branch lasts about 3.6 scaled seconds,
    /// while enamy1's run can move check on to 3 and 4.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            boyEnamy.OnWaking(false);
            listEnmay.Add(enamy1);
            listEnmay.Add(enamy2);
            listEnmay.Add(enamy3);
            for (int a = 0; a < listEnmay.Count; a++)
            {
                listEnmay[a].OnWaking(false);
                // Each enemy must have a SkinnedMeshRenderer on the first child of its first child
                // for this material swap.
                listEnmay[a].transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            }
            // Setting 1 here is what lets Update start checking boyEnamy against tagetStopWalk.
            check = 1;
        }
        if (check == 2)
        {
            boyEnamy.amin.SetTrigger("idie");
            boyEnamy.amin.SetFloat("Blend", 1f);
            boyMain.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            // Each icon here is used only after CreateIcon and a 0.1 s wait, the same order as at
            // every other CreateIcon call in this class.
            boyMain.icon.GetComponent<Icon>().MakeText("救救我 ... !");
            boyMain.amin.SetFloat("Blend", 0.14f);
            boyEnamy.Turning(180);
            for (int a = 0; a < listEnmay.Count; a++)
            {
                // Freezes all three listed enemies in place. enamy1 is re-enabled below to run,
                // and enamy2 and enamy3 only in the check 4 beat.
                listEnmay[a].amin.enabled = false;
            }
            yield return new WaitForSeconds(1.5f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");

            yield return new WaitForSeconds(0.5f);
            enamy1.amin.enabled = true;
            enamy1.Run(false);
            yield return new WaitForSeconds(1f);
            boyEnamy.amin.SetFloat("Blend", 1);
            boyEnamy.Turning(180);
        }
        if (check == 3)
        {
            // This branch has no yield, so StartCoroutine finishes it within the same Update call.
            enamy1.amin.SetFloat("Blend", 2);

        }
        if (check == 4)
        {
            enamy1.OnWaking(false);
            yield return new WaitForSeconds(0.2f);
            boyMain.Turning(0);
            boyMain.amin.SetFloat("Blend", 7);
            boyMain.amin.transform.Translate(0, 0.2f, 0);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.35f);
            SoundManager.instance.hitFight.Play();
            // Knock-down sequence, reused for enamy2 and boyMain: disable the collider, call
            // BackPlayerToPosAminXY and Ondie, place child 2, then apply a force through
            // OnDieFocore2D.
            enamy1.GetComponent<CapsuleCollider2D>().enabled = false;
            enamy1.BackPlayerToPosAminXY();
            enamy1.Ondie();
            enamy1.transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.87f, 0);
            enamy1.OnDieFocore2D(new Vector2(20, 10));


            yield return new WaitForSeconds(2f);
            boyMain.icon.GetComponent<Icon>().Loadicon("0");
            boyEnamy.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boyEnamy.icon.GetComponent<Icon>().Loadicon("het");

            enamy2.amin.enabled = true;
            enamy3.amin.enabled = true;
            enamy2.amin.SetTrigger("idie");
            enamy3.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1.5f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(0.5f);
            enamy2.amin.enabled = true;
            enamy2.Run(false);
            // check becomes 5 before DelayEnd starts, so Update begins watching enamy2 against
            // tagetRunUp while DelayEnd plays.
            check = 5;
            StartCoroutine(DelayEnd());
        }

        if (check == 6)
        {
            enamy2.amin.SetFloat("Blend", 2);
            // Snaps only x, to 0.4 past tagetRunUp; for example, tagetRunUp at x 3 puts enamy2 at
            // 3.4, with y and z kept.
            enamy2.amin.transform.position = new Vector3(tagetRunUp.position.x + 0.4f, enamy2.amin.transform.position.y, enamy2.amin.transform.position.z);
            Debug.Log("cccc");
        }
        if (check == 7)
        {
            enamy2.OnWaking(false);
            yield return new WaitForSeconds(0.2f);
            enamy2.amin.SetFloat("Blend", 8f);
            enamy2.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.5f);
            boyMain.amin.SetFloat("Blend", 0.25f);
            boyMain.amin.SetTrigger("kick");

            yield return new WaitForSeconds(0.45f);
            // Time scale goes back to 1 from Start's 1.5, so every later wait in this class runs
            // in real seconds; the 0.45 s wait just before lasted about 0.3 real seconds.
            UnityEngine.Time.timeScale = 1;
            yield return new WaitForSeconds(0.16f);
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());

            SoundManager.instance.hitFight.Play();
            enamy2.GetComponent<CapsuleCollider2D>().enabled = false;
            boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
            enamy2.BackPlayerToPosAminXY();
            enamy2.Ondie();
            enamy2.transform.GetChild(2).transform.localPosition = new Vector3(0.074f, 0.706f, 0);
            enamy2.transform.GetChild(2).transform.eulerAngles = new Vector3(0, 0, 4);
            enamy2.OnDieFocore2D(new Vector2(30, 15));
            yield return new WaitForSeconds(1.5f);
            enamy3.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamy3.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(2f);
            boyEnamy.amin.SetFloat("Blend", 1);
            enamy3.amin.SetFloat("Blend", 1);
            boyEnamy.Turning(90f);
            enamy3.icon.GetComponent<Icon>().Loadicon("cuoi");
            boyEnamy.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1f);
            boyEnamy.icon.GetComponent<Icon>().MakeText("在他后面跑");
            yield return new WaitForSeconds(1f);
            enamy3.icon.GetComponent<Icon>().MakeText("好的");
            yield return new WaitForSeconds(1f);
            enamy3.icon.GetComponent<Icon>().Loadicon("nheomat");
            boyEnamy.icon.GetComponent<Icon>().Loadicon("nheomat");
            yield return new WaitForSeconds(1f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");

            yield return new WaitForSeconds(1f);
            enamy3.amin.enabled = true;
            enamy3.amin.SetFloat("Blend", 1f);
            enamy3.Run(true);

            yield return new WaitForSeconds(1.5f);
            boyEnamy.amin.SetFloat("Blend", 0.25f);
            boyEnamy.icon.GetComponent<Icon>().MakeText("来这 ...");
            yield return new WaitForSeconds(0.5f);
            boyMain.amin.SetFloat("Blend", 0);
            boyMain.OnWaking(true);
            // Update now watches boyMain until its x reaches one unit short of tagetFight, which
            // starts the check 9 beat.
            check = 8;

        }
        if (check == 9)
        {
            boyMain.amin.SetFloat("Blend", 0.25f);
            boyMain.amin.SetTrigger("idie");
            boyMain.icon.GetComponent<Icon>().MakeText("来这  ...");

            yield return new WaitForSeconds(1f);
            // Ends the opening part; the story continues only when Play is called.
            Uimanager.instance.OnOnCompleteStartStory();

        }

    }
    /// <summary>
    /// Started by the check 4 beat, and runs alongside enamy2's run toward tagetRunUp.
    /// </summary>
    IEnumerator DelayEnd()
    {
        boyMain.amin.transform.Translate(0, 0.1f, 0);
        yield return new WaitForSeconds(0.5f);
        boyEnamy.amin.SetFloat("Blend", 1);
        boyEnamy.Turning(180);
        boyMain.amin.SetFloat("Blend", 0);
        boyMain.OnWaking(false);

        yield return new WaitForSeconds(2.3f);
        boyMain.amin.SetTrigger("idie");
        boyMain.Turning(90);

    }

    public void Play()
    {
        StartCoroutine(DelayPlay1());
    }
    /// <summary>
    /// Keys on check 9 and 11. The 9 branch sets 10, which the 11 test then skips; Update later
    /// sets 11 and restarts this coroutine.
    /// </summary>
    IEnumerator DelayPlay1()
    {

        if (check == 9)
        {
            // Places enamy3 8 units left of boyMain. With boyMain at x 10, enamy3 starts at 2, and
            // Update's check 10 test fires at x 8.5, after 6.5 units of walking.
            enamy3.amin.transform.position = new Vector3(boyMain.amin.transform.position.x - 8f, boyMain.amin.transform.position.y, boyMain.amin.transform.position.z);
            enamy3.amin.SetFloat("Blend", 0.75f);
            enamy3.amin.SetTrigger("walking");
            enamy3.icon.GetComponent<Icon>().Loadicon("0");
            check = 10;
        }
        if (check == 11)
        {
            // Disabling the animator holds enamy3 in its current pose during the one-second pause.
            enamy3.amin.enabled = false;
            enamy3.icon.GetComponent<Icon>().Loadicon("hey");
            yield return new WaitForSeconds(1);
            boyMain.Turning(-90);
            boyMain.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.3f);
            enamy3.amin.enabled = true;
            enamy3.Turning(0);
            enamy3.amin.SetFloat("Blend", 7);
            enamy3.amin.transform.Translate(new Vector3(0, 0.25f, 0));
            enamy3.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.35f);
            SoundManager.instance.hitFight.Play();
            boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
            boyMain.BackPlayerToPosAminXY();
            boyMain.Ondie();
            boyMain.transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.87f, 0);
            boyMain.OnDieFocore2D(new Vector2(20, 10));

            boyEnamy.icon.GetComponent<Icon>().Loadicon("cuoi");
            enamy3.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(2f);
            enamy3.amin.SetFloat("Blend", 2);
            boyEnamy.amin.SetFloat("Blend", 2);


        }
        // Makes the coroutine end one frame later, including when check matches neither branch.
        yield return null;
    }

    /// <summary>
    /// Uses the same counter as DelayStart, so its 7, 9 and 11 branches run only if this coroutine
    /// is started while check holds those values; each of them advances check by one.
    /// </summary>
    public IEnumerator DelayPlay()
    {

        if (check == 7)
        {
            yield return new WaitForSeconds(1f);
            boyMain.Run(true);
            check = 8;
            checkNem = 1;
            yield return new WaitForSeconds(0.2f);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.amin.SetTrigger("nem");
            yield return new WaitForSeconds(0.3f);
            checkNem = 2;
            // Sets a velocity of (-30, 30) on the Rigidbody2D under enamy1's child 2.
            enamy1.transform.GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 30);
        }
        if (check == 9)
        {

            boyMain.amin.SetFloat("Blend", 9);
            boyMain.amin.SetTrigger("jump");
            boyMain.Turning(90);
            yield return new WaitForSeconds(0.4f);
            // Twenty steps of (0.11, -0.161) move boyMain by (2.2, -3.22) in its local axes, which
            // is Translate's default Space.Self. Each 0.01 s wait lasts at least one frame, so the
            // slide takes at least 20 frames.
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.01f);
                boyMain.transform.Translate(0.11f, -0.161f, 0);
            }
            check = 10;

        }
        if (check == 11)
        {
            boyEnamy.icon.GetComponent<Icon>().Loadicon("0");
            boyEnamy.amin.SetFloat("Blend", 10);
            boyEnamy.Turning(90);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.1f);
            boyEnamy.transform.Translate(0, 0.4f, 0);
            yield return new WaitForSeconds(0.7f);
            boyEnamy.amin.SetFloat("Blend", 0);
            boyEnamy.Turning(-90);
            boyEnamy.amin.SetFloat("Blend", 8);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.2f);

            yield return new WaitForSeconds(0.6f);
            boyMain.amin.SetFloat("Blend", 10);
            boyMain.Turning(-90);
            boyMain.transform.Translate(0, 0.4f, 0);
            boyMain.amin.SetTrigger("jump");

            yield return new WaitForSeconds(1f);
            boyMain.transform.Translate(0, 0.2f, 0);
            boyMain.amin.SetFloat("Blend", 1);
            boyMain.Turning(90f);
            boyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.5f);
            boyEnamy.transform.Translate(0, 0.4f, 0);
            boyEnamy.Turning(90);
            boyEnamy.amin.SetFloat("Blend", 3);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            boyMain.OnWaking(true);



            yield return new WaitForSeconds(1f);

            yield return new WaitForSeconds(0.5f);
            boyEnamy.Turning(180);
            boyMain.Turning(0);
            boyMain.amin.SetFloat("Blend", 0);
            boyMain.Run(true);

            // Setting 12 makes the 13 branch below skip on this pass.
            check = 12;
        }


        if (check == 13)
        {
            boyEnamy.amin.SetFloat("Blend", 7);
            boyEnamy.amin.transform.Translate(0, 0.2f, 0);
            boyEnamy.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.32f);

            SoundManager.instance.hitFight.Play();
            boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
            boyMain.BackPlayerToPosAminXY();
            // Here the child is placed before Ondie and the force points left, (-40, 0), unlike
            // the earlier knock-downs.
            boyMain.transform.GetChild(2).transform.localPosition = new Vector3(0, 1, 0);
            boyMain.Ondie();
            boyMain.OnDieFocore2D(new Vector2(-40, 0));


        }
    }

    private IEnumerator Nem()
    {

        yield return 0;
    }
    private void FixedUpdate()
    {
    }
    /// <summary>
    /// Each test requires check to equal one exact value and then changes it, so each transition
    /// fires once. Tests run in order, so one frame can advance several steps when positions
    /// already satisfy the later thresholds, for example 1 to 2 to 3.
    /// </summary>
    void Update()
    {
        if (check == 1 && boyEnamy.amin.transform.position.x <= tagetStopWalk.position.x)
        {
            check = 2;
            StartCoroutine(DelayStart());
        }
        if (check == 2 && enamy1.amin.transform.position.x <= tagetRunUp.position.x)
        {
            check = 3;
            StartCoroutine(DelayStart());
        }
        // Fires once enamy1 rises to within 0.1 of tagetFight's y; with tagetFight at y 2, that
        // happens at 1.9.
        if (check == 3 && enamy1.amin.transform.position.y >= tagetFight.position.y - 0.1f)
        {
            check = 4;
            StartCoroutine(DelayStart());
        }
        if (check == 5 && enamy2.amin.transform.position.x <= tagetRunUp.position.x)
        {
            check = 6;
            StartCoroutine(DelayStart());
        }
        if (check == 6 && enamy2.amin.transform.position.y >= tagetFight.position.y - 0.1f)
        {
            check = 7;
            StartCoroutine(DelayStart());
        }
        if (check == 8 && boyMain.amin.transform.position.x >= tagetFight.position.x - 1)
        {
            check = 9;
            StartCoroutine(DelayStart());
        }
        if (check == 10 && enamy3.amin.transform.position.x >= boyMain.amin.transform.position.x - 1.5f)
        {
            check = 11;
            // Unlike the other transitions, this one restarts DelayPlay1 rather than DelayStart.
            StartCoroutine(DelayPlay1());
        }

    }



}
