/*
 * Runs a scripted scene as a step machine keyed on the integer check. Each frame, Update compares
 * the positions of the characters in boy, the girl and the marker transforms against thresholds.
 * When one is crossed it advances check and restarts DelayStart, or DelayPlay for the last step.
 * The coroutine then runs the block matching the new value: it plays animations, activates props,
 * adds or drives Rigidbody2D bodies, and often moves check again after timed waits. Update and the
 * coroutines hand check back and forth, so both sides must agree on every step number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Publishes itself through the static instance field. Every scene object it drives comes from its
/// public fields, none from lookups.
/// </summary>
public class Story19 : MonoBehaviour
{
    public static Story19 instance;

    /// <summary>
    /// Current step of the scene. Every assignment in this class raises it, so each block runs at
    /// most once per run. DelayStart ends most blocks on a value it has no block for, which stops
    /// its sequential ifs from falling into the next block in the same call.
    /// </summary>
    public int check;

    public Playerlv3 girl;

    /// <summary>
    /// Horizontal finish line for boy[0], boy[4], boy[6] (offset by -20) and boy[8], and the spot
    /// bapBenh is dropped at in step 18.
    /// </summary>
    public Transform tagetStop;
    /// <summary>
    /// Its x gives most of the approach thresholds, usually with an offset, and its y is the height
    /// under which a character counts as having landed.
    /// </summary>
    public Transform tagetStopClib;
    /// <summary>
    /// Only its y is read: boy[7] and boy[8] must reach this height to move the scene on.
    /// </summary>
    public Transform girlStop;

    /// <summary>
    /// Left-hand target shared by the EnamyIK components added to boy[7] and the girl. Update
    /// repositions it while check is 31 to 33.
    /// </summary>
    public Transform tagetIK;

    /// <summary>
    /// The code indexes entries 0 to 8, so the list needs at least nine. Each one is activated in
    /// turn as the previous one is finished.
    /// </summary>
    public List<Playerlv3> boy = new List<Playerlv3>();

    public GameObject gach;

    public GameObject xaDon;
    public GameObject xaDonDai;

    public GameObject xaDu;
    public GameObject xaCamDai;

    public GameObject bapBenh;

    public GameObject rock;

    public GameObject byke;

    public GameObject car;

    public GameObject cau;
    public GameObject cauCam;

    public GameObject love;

    public GameObject sound;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        // Step 0 is the value check holds before the first Update advances it.
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            girl.IsGirl(true);
            girl.amin.Play("idie hello19");
            // Hides every character model and disables its collider so that only the one being
            // brought in is visible. boy[0] is re-enabled just below.
            for (int i = 0; i < boy.Count; i++)
            {
                boy[i].amin.gameObject.SetActive(false);
                boy[i].GetComponent<CapsuleCollider2D>().enabled = false;
            }
            boy[0].Turning(90);
            boy[0].amin.gameObject.SetActive(true);
            boy[0].amin.Play("walking19");
            // Step 1 has no block here. Update waits for boy[0] to cross tagetStop.x, then sets 2.
            check = 1;
        }

        if (check == 2)
        {
            // Sets the Blend parameter and the idie trigger so the walk stops. The icon calls
            // below only work after CreateIcon has filled the icon field, hence the short wait
            // after it.
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("idie");
            boy[0].CreateIcon();
            girl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("love");

            yield return new WaitForSeconds(1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            yield return new WaitForSeconds(0.5f);
            boy[0].icon.GetComponent<Icon>().Loadicon("0");

            boy[0].amin.SetFloat("Blend", 0);
            boy[0].amin.SetTrigger("run");
            // At 3, Update waits until boy[0] is within 0.5 units of tagetStopClib.x. For example,
            // with the marker at x = 10 the next step fires once x passes 9.5.
            check = 3;
        }

        if (check == 4)
        {
            boy[0].amin.SetInteger("check", 2);
            yield return new WaitForSeconds(0.8f);
            // gach gets its Rigidbody2D only now, so it stays still until this step and then falls
            // spinning at 200 degrees per second.
            gach.AddComponent<Rigidbody2D>();
            gach.GetComponent<Rigidbody2D>().angularVelocity = 200;
            boy[0].amin.SetInteger("check", 3);
            yield return new WaitForSeconds(0.25f);
            boy[0].OnDieFocore3D(new Vector3(0, 0, 0));

            boy[1].amin.gameObject.SetActive(true);
            boy[1].Turning(90);
            boy[1].amin.Play("Run 19");
            xaDon.SetActive(true);
            // At 5, Update keeps xaDon at boy[1]'s left hand and waits for boy[0]'s second child
            // to drop below tagetStopClib.y.
            check = 5;
        }
        // This block leaves check at 6. Update moves on to 7 once boy[1] gets within 7 units of
        // tagetStopClib.x.
        if (check == 6)
        {
            SoundManager.instance.hitFight.Play();
            boy[0].Ondie();
            boy[0].ShowDP3D();
        }

        if (check == 7)
        {
            boy[1].amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.4f);
            xaDu.SetActive(true);
            // xaDu is shown and launched up and to the right. Its first child is then used both as
            // the IK target for boy[1] and as the anchor that Update pins boy[1] to.
            xaDu.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 5);

            // The component is added to the animator's object and then set through GetComponent,
            // so any later access must go through boy[1].amin as well.
            boy[1].amin.gameObject.AddComponent<EnamyIK>();
            boy[1].amin.GetComponent<EnamyIK>().rightHand = xaDu.transform.GetChild(0);
            boy[1].amin.GetComponent<EnamyIK>().leftHand = xaDu.transform.GetChild(0);
            boy[1].amin.GetComponent<EnamyIK>().handValue = 1;

            xaDon.SetActive(false);
            // At 8, Update holds boy[1]'s model 2 units below xaDu's first child every frame and
            // waits for it to pass tagetStopClib.x.
            check = 8;
        }
        if (check == 9)
        {
            // The IK added in step 7 is disabled before the death calls so the hands are no longer
            // driven toward xaDu.
            boy[1].amin.GetComponent<EnamyIK>().enabled = false;
            boy[1].OnDieFocore3D(new Vector3(10, 0));
            SoundManager.instance.hitFight.Play();
            boy[1].Ondie();
            boy[1].ShowDP3D();

            boy[2].amin.gameObject.SetActive(true);
            boy[2].Turning(90);
            boy[2].amin.Play("Run 19");
            xaCamDai.SetActive(true);
            // At 10, Update keeps xaDonDai's held copy xaCamDai at boy[2]'s left hand until boy[2]
            // is within 11 units of the marker.
            check = 10;

        }
        if (check == 11)
        {
            boy[2].amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.4f);
            xaDonDai.SetActive(true);
            xaDonDai.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 8);
            xaCamDai.SetActive(false);

            boy[2].amin.gameObject.AddComponent<EnamyIK>();
            boy[2].amin.GetComponent<EnamyIK>().rightHand = xaDonDai.transform.GetChild(0);
            boy[2].amin.GetComponent<EnamyIK>().leftHand = xaDonDai.transform.GetChild(0);
            boy[2].amin.GetComponent<EnamyIK>().handValue = 1;

            // Step 12 starts Update pinning boy[2] below xaDonDai. Step 13, set 1.5 seconds later,
            // keeps the pinning and adds the landing test, so the fall check only runs after that
            // delay.
            check = 12;
            yield return new WaitForSeconds(1.5f);

            check = 13;
        }
        // check is left at 14. Update sets 15 when boy[3] is within 2 units of tagetStopClib.x,
        // lifts boy[3] at 0.3 units per second until it passes the marker, then sets 16.
        if (check == 14)
        {
            boy[2].amin.GetComponent<EnamyIK>().enabled = false;
            boy[2].OnDieFocore3D(new Vector3(0, -5));
            SoundManager.instance.hitFight.Play();
            boy[2].Ondie();
            boy[2].ShowDP3D();

            boy[3].amin.gameObject.SetActive(true);
            boy[3].Turning(90);
            boy[3].amin.Play("Run 19");
        }
        if (check == 16)
        {
            // Both children are shown and then detached. After the first SetParent(null) the
            // former third child becomes index 1, so the repeated GetChild(1) detaches the second
            // one too. Both then survive xaDu being deactivated.
            xaDu.transform.GetChild(1).gameObject.SetActive(true);
            xaDu.transform.GetChild(2).gameObject.SetActive(true);
            xaDu.transform.GetChild(1).transform.SetParent(null);
            xaDu.transform.GetChild(1).transform.SetParent(null);
            xaDu.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            boy[3].OnDieFocore3D(new Vector3(0, 0, 0));

        }
        if (check == 17)
        {
            SoundManager.instance.hitFight.Play();
            boy[3].Ondie();
            boy[3].ShowDP3D();

            boy[4].amin.gameObject.SetActive(true);
            boy[4].Turning(90);
            boy[4].amin.Play("Run 19");
            // At 17, Update carries bapBenh in boy[4]'s left hand until boy[4] passes tagetStop.x.
            bapBenh.SetActive(true);
        }
        if (check == 18)
        {
            // Turns boy[4] back, drops bapBenh at tagetStop, and after 2 seconds turns forward
            // again. Step 19 makes Update carry the rock in the left hand.
            boy[4].Turning(-90);
            bapBenh.transform.position = tagetStop.position;
            yield return new WaitForSeconds(2);
            boy[4].Turning(90);
            check = 19;
        }
        if (check == 20)
        {
            boy[4].amin.SetTrigger("idie");
            boy[4].transform.Translate(0, 0.1f, 0);
            yield return new WaitForSeconds(1f);
            boy[4].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[4].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            boy[4].amin.SetInteger("check", 5);
            boy[2].amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.6f);
            // Setting 21 here stops Update from moving the rock to the hand, which happens only at
            // 19 and 20, before the rock gets a Rigidbody2D and is thrown.
            check = 21;
            rock.AddComponent<Rigidbody2D>();
            rock.GetComponent<Rigidbody2D>().mass = 3;
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(1.5f, 10);
            rock.GetComponent<Rigidbody2D>().angularVelocity = 400;
            yield return new WaitForSeconds(2);
            SoundManager.instance.metaHit.Play();

            boy[4].icon.GetComponent<Icon>().Loadicon("0");
            boy[4].amin.SetInteger("check", 6);
            // At 22, Update moves boy[4] 7 units per second right and 18 per second up until it
            // passes the girl's second child on x.
            check = 22;

        }
        if (check == 23)
        {
            boy[4].transform.Translate(2, 0, 0);
            boy[4].OnDieFocore3D(new Vector3(0, 0, 0));
            // Moves boy[4] 2 units forward and sends the rock back left. Update then waits for
            // boy[4] to fall more than 0.1 units below the girl's second child.
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(-2.5f, 0);
        }
        if (check == 24)
        {
            SoundManager.instance.hitFight.Play();
            boy[4].Ondie();
            boy[4].ShowDP3D();

            byke.SetActive(true);

            boy[5].amin.gameObject.SetActive(true);
            boy[5].amin.Play("sitingDriving 19");
            boy[5].amin.gameObject.transform.Rotate(0, -90, 0);
            // boy[5]'s collider is disabled and its body made kinematic so that, once parented to
            // the bike's first child, it follows that transform without colliding with it.
            boy[5].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[5].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            boy[5].transform.SetParent(byke.transform.GetChild(0));
            boy[5].transform.localPosition = Vector2.zero;
            boy[5].transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            boy[5].transform.localEulerAngles = new Vector3(0, 0 ,-5);
            // Both wheels and the frame receive the same 20 units per second, so the whole bike
            // starts as one piece.
            byke.transform.GetChild(0).GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
            byke.transform.GetChild(0).GetChild(1).GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 0);
        }
        if (check == 25)
        {
            // Turning off both WheelJoint2D components lets the wheels separate from the frame at
            // the crash, and boy[5] is unparented so it can be thrown on its own.
            byke.transform.GetChild(0).GetChild(0).GetComponent<WheelJoint2D>().enabled = false;
            byke.transform.GetChild(0).GetChild(1).GetComponent<WheelJoint2D>().enabled = false;
            SoundManager.instance.bikeCrash.Play();
            boy[5].transform.SetParent(null);
            boy[5].OnDieFocore3D(new Vector3(15, 0, 0));
        }
        if (check == 26)
        {
            SoundManager.instance.hitFight.Play();
            boy[5].Ondie();
            boy[5].ShowDP3D();

            // Sets up boy[6] in the car the same way as the bike rider, 0.3 units behind the seat
            // origin. Update plays the crash sound at step 27, when boy[6] is within 20 units of
            // tagetStop.x, and sets 28 one unit short of tagetStopClib.x.
            car.SetActive(true);
            boy[6].amin.gameObject.SetActive(true);
            boy[6].Turning(90);
            boy[6].amin.Play("sitingDriving 19");
            boy[6].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[6].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            boy[6].transform.SetParent(car.transform.GetChild(0));
            boy[6].transform.localPosition = Vector2.zero;
            boy[6].transform.Translate(-0.3f, 0, 0);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(30, 0);
        }
        if (check == 28)
        {
            boy[6].transform.SetParent(null);
            boy[6].Ondie();
            boy[6].ShowDP3D();
            boy[6].OnDieFocore3D(new Vector3(15, 0, 0));

            // Swaps the car body's first two children for the third, which holds four parts that
            // are each given 15 units per second.
            car.transform.GetChild(0).GetChild(2).gameObject.SetActive(true);
            car.transform.GetChild(0).GetChild(0).gameObject.SetActive(false);
            car.transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
            car.transform.GetChild(0).GetChild(2).GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
            car.transform.GetChild(0).GetChild(2).GetChild(1).GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
            car.transform.GetChild(0).GetChild(2).GetChild(2).GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
            car.transform.GetChild(0).GetChild(2).GetChild(3).GetComponent<Rigidbody2D>().velocity = new Vector2(15, 0);
            
            // The parts are detached before car.SetActive(false) because deactivating a parent
            // also hides its children.
            car.transform.GetChild(0).GetChild(2).transform.SetParent(null);

            car.SetActive(false);
            boy[7].amin.gameObject.SetActive(true);
            boy[7].Turning(90);
            boy[7].amin.Play("Run 19");

            // At 28, Update carries cauCam in boy[7]'s left hand and sets 29 five units short of
            // tagetStopClib.x.
            cauCam.SetActive(true);


            boy[7].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love");

           
        }
        if (check == 29)
        {
            boy[7].amin.SetFloat("Blend", 2);
            // cau replaces the carried cauCam. Update then waits for boy[7]'s model to rise to
            // girlStop.y.
            cau.SetActive(true);
            cauCam.SetActive(false);
        }
        if (check == 30)
        {
            boy[7].amin.SetFloat("Blend", 0);
            girl.amin.SetFloat("Blend", 2);
            boy[7].amin.Play("idie hello19");

            yield return new WaitForSeconds(1f);

            boy[7].icon.GetComponent<Icon>().Loadicon("love");
            girl.icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(1.5f);
            // Setting 31 before the IK setup starts Update placing tagetIK beside boy[7], so the
            // target is already in place when both hands are pointed at it.
            check = 31;
            boy[7].amin.gameObject.AddComponent<EnamyIK>();
            boy[7].amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            boy[7].amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
            yield return new WaitForSeconds(0.2f);

            love.SetActive(true);

            girl.Turning(-90);
            girl.transform.Translate(0, -0.03f, 0);
            girl.amin.gameObject.AddComponent<EnamyIK>();
            girl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            girl.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
            // Copies the girl's z onto boy[7]'s model so both share a depth while reaching for the
            // same target.
            boy[7].amin.transform.position = new Vector3(boy[7].amin.transform.position.x, boy[7].amin.transform.position.y, girl.amin.transform.position.z);

            yield return new WaitForSeconds(1.5f);
            boy[7].icon.GetComponent<Icon>().Loadicon("loveone");
            girl.icon.GetComponent<Icon>().Loadicon("loveone");

            yield return new WaitForSeconds(1.5f);

            boy[8].amin.gameObject.SetActive(true);
            boy[8].Turning(90);
            boy[8].amin.Play("Run 19");

            // At 32, Update waits for boy[8] to pass tagetStop.x.
            check = 32;
        }
        if (check == 33)
        {
            boy[8].amin.SetInteger("check", 7);
            yield return new WaitForSeconds(1);
            // Setting 34 stops Update from holding the rock at boy[8]'s hand before it is thrown,
            // and arms the test of the rock reaching boy[7].
            check = 34;
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(6, 10);
            rock.GetComponent<Rigidbody2D>().angularVelocity = 700;
        }
        if (check == 35)
        {
            SoundManager.instance.hitFight.Play();
            boy[7].amin.SetInteger("check", 8);
            boy[7].Ondie();
            rock.GetComponent<Rigidbody2D>().velocity = new Vector2(-4, 0);
            yield return new WaitForSeconds(1.5f);

            love.SetActive(false);
            girl.icon.GetComponent<Icon>().Loadicon("buon");

            // Both IK components are disabled so neither character keeps reaching for tagetIK,
            // which Update no longer moves after step 33.
            girl.amin.gameObject.GetComponent<EnamyIK>().enabled = false;
            boy[7].amin.gameObject.GetComponent<EnamyIK>().enabled = false;

            girl.Turning(90);
            girl.amin.SetFloat("Blend", 3);

            yield return new WaitForSeconds(0.5f);
            boy[8].CreateIcon();
            yield return new WaitForSeconds(0.5f);
            boy[8].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);


            // check stays at 35, which is the value DelayPlay expects when Play is called.
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }

    public void Play()
    {
        // Starts the final part. It does nothing visible unless check is 35 or 38.
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Sets the check parameter to -11, waits one second, then triggers the run. At 36, Update
        // waits for boy[8] to come within 4.5 units of tagetStopClib.x, sets Blend to 2 at step
        // 37, and moves on to 38 when boy[8] reaches girlStop.y.
        if (check == 35)
        {
            boy[8].amin.SetInteger("check",-11);
            yield return new WaitForSeconds(1f);
            boy[8].amin.SetTrigger("run");
            check = 36;

            girl.icon.GetComponent<Icon>().Loadicon("tucgian");
        }
        // Reached only through Update restarting DelayPlay at 38, after boy[8] has climbed to
        // girlStop.y.
        if (check == 38)
        {
            boy[8].amin.SetFloat("Blend", 0);

            boy[8].amin.Play("idie hello19");
            girl.transform.Translate(0.2f, 0, 0);
            yield return new WaitForSeconds(0.5f);
            girl.Turning(180);
            girl.amin.SetInteger("check", 9);
            yield return new WaitForSeconds(0.3f);
            girl.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            boy[8].Ondie();
            boy[8].ShowDP3D();

            // Both force calls are made after Ondie and ShowDP3D, the second one with a target
            // vector and an extra value of 9.
            boy[8].OnDieFocore3D(new Vector3(0, 0, 0));
            boy[8].OnDieFocore3DTaget(new Vector3(-150, 100, 0), 9);

            yield return new WaitForSeconds(1.5f);
            girl.Turning(90);
            girl.amin.SetInteger("check", -11);
            girl.amin.SetFloat("Blend", 3);
            girl.amin.Play("walking19");
            girl.icon.GetComponent<Icon>().Loadicon("buon");
        }

       
    }

    // Update is called once per frame
    void Update()
    {
        // The tests run in order within one frame, so a step set by one block can be handled by a
        // later block in the same frame. For example, 14 can become 15, and 15 then runs its lift.
        if (check == 1 && boy[0].amin.transform.position.x > tagetStop.position.x)
        {
            check = 2;
            StartCoroutine(DelayStart());
        }

        if (check == 3 && boy[0].amin.transform.position.x > tagetStopClib.position.x - 0.5f)
        {
            check = 4;
            StartCoroutine(DelayStart());
        }

        // The model's second child is the point used for most position checks, while the model
        // root is used for the girlStop height tests.
        if (check == 5 && boy[0].amin.transform.GetChild(1).transform.position.y < tagetStopClib.position.y)
        {
            check = 6;
            StartCoroutine(DelayStart());
        }

        if (check == 6 && boy[1].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 7)
        {
            check = 7;
            StartCoroutine(DelayStart());
        }
        // xaDon is glued to boy[1]'s left-hand bone from step 5 until step 7 hides it.
        if(check == 5 || check == 6 || check == 7)
        {
            xaDon.transform.position = boy[1].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 8)
        {
            xaDu.transform.position = new Vector3(xaDu.transform.position.x, xaDu.transform.position.y, boy[1].amin.transform.position.z);
            // Each frame the model is placed 2 units below xaDu's first child at that child's x
            // and z. The physics body therefore carries boy[1] for as long as check is 8.
            boy[1].amin.transform.transform.position = new Vector3(xaDu.transform.GetChild(0).position.x, xaDu.transform.GetChild(0).position.y - 2, xaDu.transform.GetChild(0).position.z);
            if (boy[1].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 10 || check == 11)
        {
            xaCamDai.transform.position = boy[2].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 10 && boy[2].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 11f)
        {
            check = 11;
            StartCoroutine(DelayStart());
        }
        if(check == 12 || check == 13)
        {
            xaDonDai.transform.position = new Vector3(xaDonDai.transform.position.x, xaDonDai.transform.position.y, boy[2].amin.transform.position.z);
            boy[2].amin.transform.transform.position = new Vector3(xaDonDai.transform.GetChild(0).position.x, xaDonDai.transform.GetChild(0).position.y - 2, xaDonDai.transform.GetChild(0).position.z);
        }
        if(check == 13 && boy[2].amin.transform.GetChild(1).transform.position.y < tagetStopClib.position.y)
        {
            check = 14;
            StartCoroutine(DelayStart());
        }

        if (check == 14 && boy[3].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 2)
        {
            check = 15;
            boy[3].amin.SetFloat("Blend", 2);
        }
        if (check == 15)
        {
            // 0.3 times the frame time gives 0.3 units per second. At 60 frames per second that is
            // 0.005 per frame.
            boy[3].transform.Translate(0, 0.3f * Time.deltaTime, 0);
            if (boy[3].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 16 && boy[3].amin.transform.GetChild(1).transform.position.y < tagetStopClib.position.y)
        {
            check = 17;
            StartCoroutine(DelayStart());
        }

        if (check == 17)
        {
            bapBenh.transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[4].amin.transform.GetChild(1).transform.position.x > tagetStop.position.x)
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 19)
        {
            rock.transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[4].amin.transform.GetChild(1).transform.position.x > tagetStop.position.x - 1.9f)
            {
                check = 20;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 20)
        {
            rock.transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if(check == 22)
        {
            // The speeds scale with frame time. At a 0.02 second frame this moves 0.14 right and
            // 0.36 up.
            boy[4].transform.Translate(7 * Time.deltaTime, 18 * Time.deltaTime, 0);
            if(boy[4].amin.transform.GetChild(1).transform.position.x > girl.amin.transform.GetChild(1).transform.position.x)
            {
                check = 23;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 23 && boy[4].amin.transform.GetChild(1).transform.position.y < girl.amin.transform.GetChild(1).transform.position.y - 0.1f)
        {
            check = 24;
            StartCoroutine(DelayStart());
        }

        if (check == 24 && boy[5].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 1)
        {
            check = 25;
            StartCoroutine(DelayStart());
        }

        if (check == 25 && boy[5].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x)
        {
            check = 26;
            StartCoroutine(DelayStart());
        }

        if(check == 26 && boy[6].amin.transform.GetChild(1).transform.position.x > tagetStop.position.x - 20)
        {
            check = 27;
            // Step 27 only plays the crash sound. The next test below can still reach 28 in the
            // same frame.
            SoundManager.instance.CarCrash.Play();
        }
        if (check == 27 && boy[6].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 1)
        {
            check = 28;
            StartCoroutine(DelayStart());
        }
       
        if (check == 28)
        {
            cauCam.transform.position = boy[7].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;

            if (boy[7].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 5)
            {
                check = 29;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 29)
        {
            if (boy[7].amin.transform.position.y >= girlStop.position.y)
            {
                check = 30;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 31 || check == 32 || check == 33)
        {
            // The target sits 0.35 units right of and 1 unit above boy[7]'s model. With the model
            // at (2, 0, 0) it is placed at (2.35, 1, 0).
            tagetIK.position = new Vector3(boy[7].amin.transform.position.x + 0.35f, boy[7].amin.transform.position.y + 1, boy[7].amin.transform.position.z);
        }
        if (check == 32)
        {
            if (boy[8].amin.transform.GetChild(1).transform.position.x > tagetStop.position.x)
            {
                check = 33;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 33)
        {
            rock.transform.position = boy[8].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        // The rock has to pass within 0.1 units of boy[7]'s second child on x before the hit at
        // step 35 plays.
        if (check == 34 && rock.transform.position.x > boy[7].amin.transform.GetChild(1).transform.position.x - 0.1f)
        {
            check = 35;
            StartCoroutine(DelayStart());
        }

        if (check == 36 && boy[8].amin.transform.GetChild(1).transform.position.x > tagetStopClib.position.x - 4.5f)
        {
            check = 37;
            boy[8].amin.SetFloat("Blend", 2);
        }
        if (check == 37)
        {
            if (boy[8].amin.transform.position.y >= girlStop.position.y)
            {
                check = 38;
                // This is the only place DelayPlay is restarted from Update. Step 36 before it is
                // set by DelayPlay itself.
                StartCoroutine(DelayPlay());
            }
        }
    }
}
