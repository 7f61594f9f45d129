/*
 * Scripts a chase among enamyGirl, enamyDuoi and enamyTrom as a phase machine held in check, which
 * Update mostly advances when a character's animator x passes a marker transform. DelayStart sets
 * up phases 0, 1, 2 and 4, and DelayPlay runs when Play is called at phase 4 and again from Update
 * at phase 10. In phases 6, 11, 17 and 26 Update slides the camera right, then snaps it onto its
 * target x. A second counter, nem, runs the ending in which postDich is thrown at enamyTrom, and
 * it picks which hand bone tui follows.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Story15 : MonoBehaviour
{
    public static Story15 instance;
    public Playerlv3 enamyTrom;
    public Playerlv3 enamyGirl;
    public Playerlv3 enamyDuoi;
    public Transform postGhe;
    public Transform postRunCheck;
    public Transform postRunCheck1;
    public Transform postRunCheck3;
    public Transform postRunCheck4;
    public Transform postRunCheck5;
    public Transform postUpCheck6;
    public Transform postDownCheck7;
    public Transform postLeoCheck8;
    public Transform postDich;
    public GameObject tui;
    /// <summary>
    /// Callers set check before calling DelayStart or DelayPlay, because those branch on its
    /// current value.
    /// </summary>
    public int check = 0;
    /// <summary>
    /// 0 idle, 1 waiting for enamyTrom to pass postLeoCheck8, 2 done.
    /// </summary>
    public int checkTrom = 0;
    public GameObject sound;
    public GameObject sound1;
    /// <summary>
    /// World position of tui's first child when it is knocked loose; restored at the phase 28 to 29
    /// step.
    /// </summary>
    private Vector3 postTui;
    /// <summary>
    /// 1 postDich rides enamyDuoi's left hand, 2 postDich in flight, 3 hit done, 4 tui follows
    /// enamyDuoi's left hand, 5 tui follows enamyGirl's left hand.
    /// </summary>
    private int nem = 0;

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // A global setting: scaled waits and Time.deltaTime run 1.5 times faster, so
        // WaitForSeconds(3) takes 2 real seconds and 60 units per second of camera slide becomes
        // 90.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {

        // Branches 1 and 2 have no waits, so they finish inside the StartCoroutine call Update
        // makes.
        if (check == 0)
        {

            yield return new WaitForSeconds(.1f);
            enamyGirl.amin.SetFloat("Blend", 0.125f);
            enamyGirl.OnWaking(false);
            enamyDuoi.OnWaking(true);
            // enamyTrom's model stays hidden until phase 2 shows it.
            enamyTrom.amin.gameObject.SetActive(false);
            enamyGirl.IsGirl(true);
        }
        if (check == 1)
        {
            enamyGirl.Turning(180);
            enamyGirl.amin.SetFloat("Blend", 0.5f);
            enamyGirl.amin.SetTrigger("sitdown");
            // Puts tui at a fixed world spot; Update's phase 0 block no longer moves it to
            // enamyGirl's hand.
            tui.transform.position = new Vector3(0.274f, 1.917f, 0);

        }
        if (check == 2)
        {
            enamyDuoi.Turning(180);
            enamyDuoi.amin.SetTrigger("idie");
            enamyTrom.amin.gameObject.SetActive(true);
            enamyTrom.OnWaking(false);
            // This icon must exist before the phase 2 to 3 step calls Loadicon on it.
            enamyTrom.CreateIcon();
        }
        if (check == 4)
        {
            enamyTrom.Turning(90);
            yield return new WaitForSeconds(1);
            enamyDuoi.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyDuoi.amin.SetFloat("Blend", 0.28f);
            enamyTrom.Run(true);
            enamyTrom.Run(true);
            enamyTrom.amin.SetFloat("Blend", 0f);
            enamyDuoi.Turning(90);
            enamyDuoi.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.5f);
            // The animators are switched off in turn, freezing each pose; DelayPlay turns all
            // three back on.
            enamyTrom.amin.enabled = false;
            yield return new WaitForSeconds(0.5f);
            enamyDuoi.amin.enabled = false;
            enamyGirl.amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            // Reached 3.6 scaled seconds after phase 4 begins, 2.4 real seconds at time scale 1.5.
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
        // sound1 turns on whatever the phase, but DelayPlay acts only when check is 4 or 10.
        sound1.SetActive(true);
    }
    public IEnumerator DelayPlay()
    {
        if (check == 4)
        {

            yield return new WaitForSeconds(1.5f);
            enamyDuoi.icon.GetComponent<Icon>().Loadicon("0");
            enamyTrom.icon.GetComponent<Icon>().Loadicon("0");
            enamyGirl.CreateIcon();
            yield return new WaitForSeconds(.05f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("het");
            enamyDuoi.amin.enabled = true;
            enamyGirl.amin.enabled = true;
            enamyTrom.amin.enabled = true;
            enamyDuoi.amin.SetFloat("Blend", 0f);
            enamyDuoi.amin.SetFloat("Blend", 0f);
            enamyDuoi.Run(true);
            yield return new WaitForSeconds(1f);


            enamyGirl.amin.SetFloat("Blend", 1);
            enamyGirl.Run(true);
            // Together with time scale 1.5, this animator runs at 0.85 × 1.5 = 1.275 times real
            // speed.
            enamyGirl.amin.speed = .85f;
            // Set only after 2.55 s of waits, so Update's phase 5 test begins then.
            check = 5;

        }

        // Reached from Update's phase 9 step; moving to 11 after 1 s starts the next camera slide.
        if (check == 10)
        {
            enamyGirl.amin.SetFloat("Blend", 0.28f);
            enamyGirl.amin.SetTrigger("idie");
            enamyGirl.icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(1f);
            check = 11;
        }
    }
    /// <summary>
    /// Blocks run in source order, so a phase set by one block is tested by later blocks in the
    /// same frame: if enamyDuoi is already right of postGhe.x - 2, check goes from 0 to 2 in one
    /// frame.
    /// </summary>
    private void Update()
    {
        if (check == 0)
        {

            tui.transform.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            if (enamyGirl.amin.transform.position.x < postGhe.position.x)
            {

                check = 1;
                StartCoroutine(DelayStart());

            }
        }

        if (check == 1)
        {
            // Example: with postGhe at x = 0, enamyDuoi must pass x = -2.
            if (enamyDuoi.amin.transform.position.x > postGhe.position.x - 2)
            {

                check = 2;
                StartCoroutine(DelayStart());

            }
        }
        if (check == 2)
        {
            // enamyTrom comes from the right: at postGhe.x + 6 its blend and icon change, and at
            // postGhe.x + 1 phase 4 begins.
            if (enamyTrom.amin.transform.position.x < (postGhe.position.x + 6))
            {

                check = 3;
                enamyTrom.amin.SetFloat("Blend", 0.75f);
                enamyTrom.icon.GetComponent<Icon>().Loadicon("liec");
            }
        }


        if (check >= 4)
        {
            // From phase 4, tui follows enamyTrom's left hand until nem reaches 3, when its child
            // is knocked loose.
            if(nem<3){
            tui.transform.position = enamyTrom.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            }
        }
        if (check == 3)
        {
            if (enamyTrom.amin.transform.position.x < (postGhe.position.x + 1))
            {

                check = 4;
                StartCoroutine(DelayStart());

            }
        }

        if (check == 5)
        {
            if (enamyGirl.amin.transform.position.x > postRunCheck.position.x)
            {

                check = 6;
                enamyTrom.amin.Play("chay15");
                enamyDuoi.amin.Play("chay15");

            }
        }
        if (check == 6)
        {
            // Translate uses the camera's local axes; the snap removes the last frame's overshoot,
            // so landing 0.4 past enamyTrom's x + 7 is pulled back to it.
            CameraManager.instance.transform.Translate(60 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= enamyTrom.amin.transform.position.x + 7)
            {
                check = 7;
                CameraManager.instance.transform.position = new Vector3(enamyTrom.amin.transform.position.x + 7, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if (check == 7)
        {
            if (enamyTrom.amin.transform.position.x > postRunCheck1.position.x)
            {

                check = 8;
                // Each 15check value acts as a pulse: DelayAni resets it to 0 after 0.3 s. Steps
                // alternate, enamyTrom and then enamyDuoi passing the same marker.
                enamyTrom.amin.SetInteger("15check", 1);



                StartCoroutine(DelayAni(enamyTrom));

            }
        }
        if (check == 8)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck1.position.x)
            {

                check = 9;
                enamyDuoi.amin.SetInteger("15check", 1);

                StartCoroutine(DelayAni(enamyDuoi));

            }
        }
        if (check == 9)
        {
            if (enamyGirl.amin.transform.position.x > postRunCheck1.position.x)
            {

                check = 10;

                StartCoroutine(DelayPlay());
            }
        }
        if (check == 12)
        {
            if (enamyTrom.amin.transform.position.x > postRunCheck3.position.x)
            {

                check = 13;
                enamyTrom.amin.SetInteger("15check", 1);

                StartCoroutine(DelayAni(enamyTrom));

            }
        }

        if (check == 13)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck3.position.x)
            {

                check = 14;
                enamyDuoi.amin.SetInteger("15check", 1);

                StartCoroutine(DelayAni(enamyDuoi));

            }
        }
        if (check == 14)
        {
            if (enamyTrom.amin.transform.position.x > postRunCheck4.position.x)
            {

                check = 15;
                enamyTrom.amin.SetInteger("15check", 2);

                StartCoroutine(DelayAni(enamyTrom));

            }
        }
        if (check == 15)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck4.position.x - 1)
            {

                check = 16;
                enamyDuoi.amin.SetInteger("15check", 3);
                StartCoroutine(DelayAni(enamyDuoi));
                // Phase 16 has no Update block; 3 s later DelayWaiting moves to 17, the next
                // camera slide.
                StartCoroutine(DelayWaiting(3, 17));
            }
        }
        if (check == 18)
        {
            if (enamyTrom.amin.transform.position.x > postRunCheck5.position.x-.6f)
            {

                check = 19;
                // Example: with postRunCheck5 at x = 50, enamyTrom reacts at 49.4 and enamyDuoi at
                // 49.6.
                enamyTrom.amin.SetInteger("15check", 4);

                StartCoroutine(DelayAni(enamyTrom));

            }

        }
        if (check == 19)
        {
            if (enamyDuoi.amin.transform.position.x > postRunCheck5.position.x-.4f)
            {

                check = 20;
                enamyDuoi.amin.SetInteger("15check", 4);
                StartCoroutine(DelayAni(enamyDuoi));

            }

        }
        if (check == 20)
        {
            if (enamyTrom.amin.transform.position.x > postUpCheck6.position.x)
            {

                check = 21;
                enamyTrom.Turning(0);
                // Set without DelayAni, so 5 holds until the postDownCheck7 step turns the
                // character to 90 and resets it to 0.
                enamyTrom.amin.SetInteger("15check", 5);
            }
        }
        if (check == 21)
        {
            if (enamyDuoi.amin.transform.position.x > postUpCheck6.position.x)
            {

                check = 22;
                enamyDuoi.Turning(0);
                enamyDuoi.amin.SetInteger("15check", 5);
            }
        }
        if (check == 22)
        {
            if (enamyTrom.amin.transform.position.x > postDownCheck7.position.x)
            {

                check = 23;
                enamyTrom.Turning(90);

                enamyTrom.amin.SetInteger("15check", 0);
                // checkTrom tracks enamyTrom's postLeoCheck8 test on its own, so it runs while
                // check moves through enamyDuoi's phases 23 and 24.
                checkTrom = 1;
            }
        }
        if (check == 23)
        {
            if (enamyDuoi.amin.transform.position.x > postDownCheck7.position.x)
            {

                check = 24;
                enamyDuoi.Turning(90);
                enamyDuoi.amin.SetInteger("15check", 0);
            }
        }
        if (checkTrom == 1)
        {
            if (enamyTrom.amin.transform.position.x > postLeoCheck8.position.x)
            {
                checkTrom = 2;
                Debug.Log("cccccc");
                enamyTrom.amin.SetInteger("15check", 6);

                StartCoroutine(DelayAni(enamyTrom));

            }

        }
        if (check == 24)
        {
            if (enamyDuoi.amin.transform.position.x > postLeoCheck8.position.x)
            {

                check = 25;
                enamyDuoi.amin.SetInteger("15check", 6);
                StartCoroutine(DelayAni(enamyDuoi));
                // Phase 25 has no Update block; after 1.5 s the camera slides toward postDich.
                StartCoroutine(DelayWaiting(1.5f, 26));
            }
        }
        if (check == 11)
        {
            // Slides at 100 units per scaled second and stops exactly at postRunCheck3.x + 10.
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= postRunCheck3.position.x + 10)
            {
                check = 12;
                CameraManager.instance.transform.position = new Vector3(postRunCheck3.position.x + 10, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if (check == 17)
        {
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= postRunCheck5.position.x + 10)
            {
                check = 18;
                // Moves enamyDuoi 9 units back along its own x, then FixPosition gives both
                // animators postRunCheck5's y and z 0.
                enamyDuoi.transform.Translate(-9, 0, 0);
                FixPosition(enamyDuoi);
                FixPosition(enamyTrom);
                CameraManager.instance.transform.position = new Vector3(postRunCheck5.position.x + 10, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if (check == 26)
        {
            CameraManager.instance.transform.Translate(100 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= postDich.position.x + 6)
            {
                check = 27;
                // enamyTrom is moved 10 units back along its own x once the camera reaches
                // postDich.x + 6.
                enamyTrom.transform.Translate(-10, 0, 0);
                CameraManager.instance.transform.position = new Vector3(postDich.position.x + 6, CameraManager.instance.transform.position.y, CameraManager.instance.transform.position.z);
            }
        }
        if (nem == 1)
        {
            // postDich, used earlier as the camera target, rides enamyDuoi's left hand until
            // DelayNem releases it 1 s later.
            postDich.position = enamyDuoi.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 27)
        {
            if (enamyDuoi.amin.transform.position.x > postDich.position.x)
            {
                check = 28;
                nem = 1;
                enamyDuoi.amin.SetInteger("15check", 7);
                StartCoroutine(DelayAni(enamyDuoi));
                StartCoroutine(DelayNem());
            }
        }

        if (nem == 2)
        {
            // Example: with enamyTrom at x = 30, the hit happens when postDich reaches 29.8;
            // setting nem to 3 makes this run once.
            if (postDich.position.x >= enamyTrom.amin.transform.position.x - .2)
            {
                nem = 3;
                postTui = tui.transform.GetChild(0).position;
                postDich.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 5);
                // The child goes into 2D physics here and is put back at phase 29, while postDich
                // rebounds with velocity (3, 5).
                tui.gameObject.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
                tui.gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-2, 4);
                tui.gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().angularVelocity = -500f;
                enamyTrom.amin.SetTrigger("die");
                SoundManager.instance.hitFight.Play();
                enamyTrom.Ondie();
            }
        }
        if (nem == 4)
        {
            tui.transform.position = enamyDuoi.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (nem == 5)
        {
            tui.transform.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 28)
        {
            if (enamyDuoi.amin.transform.position.x > tui.gameObject.transform.GetChild(0).position.x)
            {
                check = 29;
                nem = 4;
                enamyDuoi.Turning(-90);
                enamyDuoi.amin.SetInteger("15check", 8);
                // enamyGirl is placed 18 units left of enamyDuoi, keeping her own z, and runs;
                // phase 30 starts once she is within 2 units.
                enamyGirl.amin.transform.position = new Vector3(enamyDuoi.amin.transform.position.x - 18, enamyDuoi.amin.transform.position.y, enamyGirl.amin.transform.position.z);
                enamyGirl.amin.SetFloat("Blend", 1f);
                enamyGirl.Run(true);
                // Restores the saved world position and zero rotation; removing the Rigidbody2D
                // lets the child move with tui again.
                tui.transform.GetChild(0).position = postTui;
                tui.transform.GetChild(0).transform.eulerAngles = new Vector3(0, 0, 0);
                Destroy(tui.gameObject.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>());
            }

        }
        if (check == 29)
        {
            if (enamyGirl.amin.transform.position.x > enamyDuoi.amin.transform.position.x - 2)
            {
                check = 30;
                nem = 5;
                StartCoroutine(End());
            }

        }
    }
    IEnumerator End()
    {
        // enamyDuoi's animator pauses for 3 scaled seconds, 2 real ones, while enamyGirl greets
        // and both icons change.
        enamyGirl.amin.SetFloat("Blend", 0f);
        enamyGirl.amin.SetTrigger("idie");
        enamyDuoi.amin.enabled = false;
        yield return new WaitForSeconds(1);
        enamyGirl.amin.SetTrigger("hello");
        enamyGirl.icon.GetComponent<Icon>().Loadicon("loveone");
        enamyDuoi.icon.GetComponent<Icon>().Loadicon("cuoi");
        yield return new WaitForSeconds(2);
        enamyDuoi.amin.enabled = true;
        enamyGirl.OnWaking(false);
    }
    IEnumerator DelayNem()
    {
        yield return new WaitForSeconds(1);
        nem = 2;
        // The Rigidbody2D added here is reused by the nem 2 to 3 step; the launch is 25 right, 2
        // up, spinning 500 degrees per second.
        postDich.gameObject.AddComponent<Rigidbody2D>();
        postDich.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(25, 2);
        postDich.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 500f;
    }
    IEnumerator DelayWaiting(float timeDelay, int valueChange)
    {
        // Holds check at a value with no Update block, then jumps to valueChange.
        yield return new WaitForSeconds(timeDelay);
        check = valueChange;
    }
    void LateUpdate()
    {
    }
    IEnumerator DelayAni(Playerlv3 enamy)
    {
        yield return new WaitForSeconds(0.3f);
        // Resetting 15check turns the caller's value into a short pulse.
        enamy.amin.SetInteger("15check", 0);
    }
    public void FixPosition(Playerlv3 enamy)
    {
        // Keeps x but pins y to postRunCheck5 and z to 0, on the animator's transform rather than
        // the Playerlv3 object.
        enamy.amin.transform.position = new Vector3(enamy.amin.transform.position.x, postRunCheck5.position.y, 0);
    }
}
