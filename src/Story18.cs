/*
 * Runs a one-shot scripted scene by stepping the integer stage counter check through 0 to 23.
 * DelayStart is one coroutine whose blocks are each guarded by a single stage value; the matching
 * block animates characters, then sets check to a value that Update polls. Update watches
 * positions (mostly an animator passing tagetStop's x) or a rotation, adds one to check and
 * restarts DelayStart, so the two methods hand control back and forth. The boy list is indexed 0
 * to 7, and the last stage, 23, is the only one in which Play's follow-up sequence runs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story18 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last Story18 to wake is the one other scripts reach through it.
    /// </summary>
    public static Story18 instance;
    /// <summary>
    /// Stage counter starting at 0. DelayStart has blocks for 0, for 2 to 16 in steps of two, and
    /// for 17, 19, 21 and 23. Update moves the scene on from 1 to 15 in steps of two, and from 16,
    /// 18, 20 and 22.
    /// </summary>
    public int check = 0;
    public Playerlv3 girl;
    /// <summary>
    /// Needs at least eight entries: indices 0 to 7 are used directly, and every entry's animator
    /// object is hidden at stage 0.
    /// </summary>
    public List<Playerlv3> boy = new List<Playerlv3>();
    /// <summary>
    /// Finish line on the x axis. Most waiting stages end when a character's animator passes this
    /// x, some with a margin of 0.3 or 5 units before it.
    /// </summary>
    public Transform tagetStop;
    /// <summary>
    /// Target that dayIk's child 1 is moved to during stage 13.
    /// </summary>
    public Transform tagetday;
    public GameObject neo;
    public GameObject dayIk;
    public GameObject cauCam;
    public GameObject cau;
    public GameObject cauGay;
    public GameObject car;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    /// <summary>
    /// Each call runs only the block matching check on entry. Blocks are tested in order, and each
    /// one leaves check at a value that no later block tests, so one call never chains into the
    /// next stage. It is started from Start for stage 0 and from Update for later stages.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            // Global and never reset here. Every WaitForSeconds and Time.deltaTime below runs 1.5
            // times faster, so a 1.5 s wait lasts 1 real second.
            Time.timeScale = 1.5f;
            girl.IsGirl(true);
            girl.amin.Play("idie hello18");
            // All boys start hidden; RunEnamy reveals them one at a time.
            for (int i = 0; i < boy.Count; i++)
            {
                boy[i].amin.gameObject.SetActive(false);
            }
            boy[0].Turning(90f);
            boy[0].amin.gameObject.SetActive(true);
            boy[0].amin.Play("walking18");
            check = 1;
        }
        // Ends at check 3, which Update tests with the same tagetStop condition that started this
        // block.
        if (check == 2)
        {
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("idie");
            boy[0].CreateIcon();
            girl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[0].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            yield return new WaitForSeconds(1.5f);
            boy[0].icon.GetComponent<Icon>().Loadicon("0");
            boy[0].amin.SetFloat("Blend", 1);
            boy[0].amin.SetTrigger("walking");
            yield return new WaitForSeconds(2.5f);
            boy[0].amin.SetFloat("Blend", 0);
            boy[0].amin.SetTrigger("run");
            check = 3;
        }
        if (check == 4)
        {
            boy[0].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.5f);
            boy[0].BackPlayerToPosAminXY();
            boy[0].amin.transform.Translate(0f, 1f, 0f);
            // Freezing only rotation and setting a velocity of (2, -3) lets physics carry boy[0]
            // down and to the right.
            boy[0].GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            boy[0].GetComponent<Rigidbody2D>().velocity = new Vector3(2f, -3f);
            yield return new WaitForSeconds(1f);
            girl.icon.GetComponent<Icon>().Loadicon("buon");
            yield return new WaitForSeconds(1f);
            // The 0.01 s wait sits between RunEnamy's CreateIcon and the first Loadicon on the new
            // boy's icon; the same pattern repeats for every later boy.
            RunEnamy(boy[1]);
            yield return new WaitForSeconds(0.01f);
            boy[1].icon.GetComponent<Icon>().Loadicon("love1");
            check = 5;
        }
        if (check == 6)
        {
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            boy[1].icon.GetComponent<Icon>().Loadicon("0");
            boy[1].amin.speed = 1f;
            boy[1].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.15f);
            // 28 steps run before the break at i == 27, so the loop never reaches 30. This moves
            // boy[1] 28 × 0.19 = 5.32 along x, while steps 16 to 27 add 12 × -0.1 = -1.2 along y.
            // Translate uses the object's own axes.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.012f);
                boy[1].transform.Translate(0.19f, 0f, 0f);
                if (i > 15)
                {
                    boy[1].transform.Translate(0f, -0.1f, 0f);
                }
                if (i == 27)
                {
                    break;
                }
            }
            // Knockout of boy[1]: sound, then Ondie and the force call, then the next boy is sent
            // in.
            SoundManager.instance.hitFight.Play();
            boy[1].Ondie();
            boy[1].OnDieFocore3D(new Vector3(5, 0));
            boy[1].ShowDP3D();
            RunEnamy(boy[2]);
            yield return new WaitForSeconds(0.01f);
            boy[2].icon.GetComponent<Icon>().Loadicon("love1");
            check = 7;
        }
        if (check == 8)
        {
            boy[2].icon.GetComponent<Icon>().Loadicon("0");
            boy[2].amin.speed = 1f;
            boy[2].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.15f);
            // 12 steps of (0.18, 0.18) move boy[2] 2.16 on each axis, over at least 0.144 s of
            // game time.
            for (int i = 0; i < 12; i++)
            {
                yield return new WaitForSeconds(0.012f);
                boy[2].transform.Translate(0.18f, 0.18f, 0f);
            }
            SoundManager.instance.hitFight.Play();
            boy[2].Ondie();
            // Needs boy[2] to have at least three children. The same child index is set to (0,
            // 1.14) for boy[3], boy[5] and boy[6].
            boy[2].transform.GetChild(2).transform.localPosition = new Vector3(0, 1.14f);
            boy[2].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[2].OnDieFocore3D(new Vector3(10, 5));
            boy[2].ShowDP3D();
            RunEnamy(boy[3]);
            yield return new WaitForSeconds(0.01f);
            boy[3].icon.GetComponent<Icon>().Loadicon("0");
            check = 9;
        }
        if (check == 10)
        {
            boy[3].amin.SetInteger("check", 0);
            yield return new WaitForSeconds(0.15f);
            // 9 steps of (0.18, 0.18), plus one more 0.18 along y, give 1.62 on x and 1.8 on y.
            for (int i = 0; i < 9; i++)
            {
                yield return new WaitForSeconds(0.012f);
                boy[3].transform.Translate(0.18f, 0.18f, 0f);
            }
            boy[3].transform.Translate(0, 0.18f, 0);
            boy[3].amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.5f);
            // Adding a Rigidbody2D only at this point is what hands neo to physics, with a spin of
            // 200 degrees per second.
            neo.AddComponent<Rigidbody2D>();
            neo.GetComponent<Rigidbody2D>().angularVelocity = 200f;
            yield return new WaitForSeconds(0.2f);
            // 40 steps of -0.2 drop boy[3] 8 units along his own y over about 1 s of game time.
            for (int i = 0; i < 40; i++)
            {
                yield return new WaitForSeconds(0.025f);
                boy[3].transform.Translate(0f, -0.2f, 0f);
            }
            SoundManager.instance.hitFight.Play();
            boy[3].BackPlayerToPosAminXY();
            boy[3].Ondie();
            boy[3].transform.GetChild(2).transform.localPosition = new Vector3(0, 1.14f);
            boy[3].OnDieFocore2D(new Vector2(0, 2f));
            boy[3].GetComponent<CapsuleCollider2D>().enabled = false;
            RunEnamy(boy[4]);
            yield return new WaitForSeconds(0.01f);
            boy[4].icon.GetComponent<Icon>().Loadicon("0");
            boy[4].amin.SetFloat("Blend", 0);
            // Child 1 of dayIk appears here. From stage 11 on, Update pins it to boy[4]'s left
            // hand bone every frame.
            dayIk.transform.GetChild(1).gameObject.SetActive(true);
            check = 11;
        }
        if (check == 12)
        {
            boy[4].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.1f);
            boy[4].amin.SetInteger("check", 2);
            yield return new WaitForSeconds(1f);
            // Child 0 and a two-point LineRenderer are enabled before check becomes 13. From then
            // on, Update moves child 1 and writes both line ends each frame.
            dayIk.transform.GetChild(0).gameObject.SetActive(true);
            dayIk.GetComponent<LineRenderer>().enabled = true;
            dayIk.GetComponent<LineRenderer>().positionCount = 2;
            check = 13;
        }
        if (check == 14)
        {
            boy[4].amin.SetFloat("Blend", 3);
            boy[4].amin.speed = 1.5f;
            boy[4].amin.SetTrigger("walking");
            boy[4].transform.Translate(0f, 0.1f, 0f);
            // Long wait while boy[4] walks. Stage 15 then brings in boy[5] and shows cauCam, which
            // Update pins to boy[5]'s left hand.
            yield return new WaitForSeconds(7f);
            RunEnamy(boy[5]);
            yield return new WaitForSeconds(0.01f);
            boy[5].amin.SetFloat("Blend", 0);
            boy[5].icon.GetComponent<Icon>().Loadicon("0");
            cauCam.SetActive(true);
            check = 15;
        }
        // Stage 16 leaves check unchanged. Update moves on to 17 once cau's local z rotation reads
        // below 25 degrees.
        if (check == 16)
        {
            boy[5].amin.SetTrigger("idie");
            cauCam.SetActive(false);
            cau.SetActive(true);
            cau.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
        }
        if (check == 17)
        {
            SoundManager.instance.hitFight.Play();
            boy[4].Ondie();
            boy[4].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[4].OnDieFocore3D(new Vector3(0, 0));
            boy[4].ShowDP3D();
            Debug.Log("vvv");
            yield return new WaitForSeconds(0.5f);
            boy[5].amin.SetFloat("Blend", 3);
            boy[5].amin.speed = 1.5f;
            boy[5].amin.SetTrigger("walking");
            boy[5].transform.Translate(0f, 0.2f, 0f);
            yield return new WaitForSeconds(4f);
            RunEnamy(boy[6]);
            yield return new WaitForSeconds(0.01f);
            boy[6].icon.GetComponent<Icon>().Loadicon("0");
            boy[6].amin.SetFloat("Blend", 0);
            check = 18;
        }
        if (check == 19)
        {
            boy[6].amin.SetFloat("Blend", 3);
            boy[6].amin.speed = 1.5f;
            boy[6].amin.SetTrigger("walking");
            boy[6].transform.Translate(0f, 0.2f, 0f);
            yield return new WaitForSeconds(5f);
            cau.SetActive(false);
            cauGay.SetActive(true);
            // After cau is swapped for cauGay, boy[5] and boy[6] each drop 30 × 0.18 = 5.4 along
            // their own y.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.025f);
                boy[6].transform.Translate(0f, -0.18f, 0f);
                boy[5].transform.Translate(0f, -0.18f, 0f);
            }
            SoundManager.instance.hitFight.Play();
            boy[5].BackPlayerToPosAminXY();
            boy[5].Ondie();
            boy[5].transform.GetChild(2).transform.localPosition = new Vector3(0, 1.14f);
            boy[5].OnDieFocore2D(new Vector2(-3, 0f));
            boy[6].BackPlayerToPosAminXY();
            boy[6].Ondie();
            boy[6].transform.GetChild(2).transform.localPosition = new Vector3(0, 1.14f);
            boy[6].OnDieFocore2D(new Vector2(3, 0));
            yield return new WaitForSeconds(1f);
            car.SetActive(true);
            boy[7].Turning(90f);
            boy[7].amin.gameObject.SetActive(true);
            boy[7].amin.Play("idie hello18");
            yield return new WaitForSeconds(0.01f);
            boy[7].amin.SetTrigger("sitdown");
            boy[7].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[7].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            // A kinematic body and a disabled collider let boy[7] ride as a child of car's first
            // child, offset -0.3 along x, when that child is launched at 10 units per second.
            boy[7].transform.SetParent(car.transform.GetChild(0));
            boy[7].transform.localPosition = Vector2.zero;
            boy[7].transform.Translate(-0.3f, 0f, 0f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector3(10, 0);
            check = 20;
        }
        if (check == 21)
        {
            // FreezeAll stops the car once Update sees boy[7] within 5 units of tagetStop;
            // DelayPlay later clears these constraints.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            boy[7].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            yield return new WaitForSeconds(0.3f);
            boy[7].icon.GetComponent<Icon>().Loadicon("love1");
            boy[7].amin.SetTrigger("walking");
            check = 22;
        }
        // Final stage. Disabling boy[7]'s animator holds his pose until DelayPlay turns it back
        // on.
        if (check == 23)
        {
            boy[7].amin.enabled = false;
            boy[7].icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Shared entry for each new boy: it shows his animator object, sets Blend to 1, plays the run
    /// state and creates the icon that later Loadicon calls rely on.
    /// </summary>
    private void RunEnamy(Playerlv3 en)
    {
        en.Turning(90);
        en.amin.gameObject.SetActive(true);
        en.amin.SetFloat("Blend", 1);
        en.amin.Play("Run 18");
        en.CreateIcon();
    }
    /// <summary>
    /// Public trigger reached through instance. It has an effect only once check is 23.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Does nothing unless check is 23, and it leaves check unchanged.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 23)
        {
            yield return new WaitForSeconds(0.5f);
            boy[7].amin.SetFloat("Blend", 1);
            boy[7].amin.enabled = true;
            yield return new WaitForSeconds(2f);
            boy[7].amin.SetTrigger("idie");
            yield return new WaitForSeconds(1.5f);
            boy[7].icon.GetComponent<Icon>().MakeText("嗨...");
            yield return new WaitForSeconds(1.5f);
            boy[7].icon.GetComponent<Icon>().MakeText("我有钱");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("love");
            girl.Turning(-90);
            girl.amin.SetFloat("Blend", 3);
            girl.transform.Translate(0f, 0.1f, 0f);
            girl.amin.speed = 1.5f;
            girl.amin.SetTrigger("walking");
            yield return new WaitForSeconds(8f);
            girl.amin.speed = 1f;
            girl.amin.SetInteger("check", 3);
            yield return new WaitForSeconds(1f);
            // 15 steps of -0.18 drop the girl 2.7 along her own y.
            for (int i = 0; i < 15; i++)
            {
                yield return new WaitForSeconds(0.025f);
                girl.transform.Translate(0f, -0.18f, 0f);
            }
            SoundManager.instance.hitFight.Play();
            SoundManager.instance.die.enabled = false;
            girl.BackPlayerToPosAminXY();
            girl.Ondie();
            // The girl's child 2 gets its own offset and a -60 degree z rotation, unlike the (0,
            // 1.14) used for the boys.
            girl.transform.GetChild(2).transform.localPosition = new Vector3(0f, -1.7f);
            girl.transform.GetChild(2).transform.localEulerAngles = new Vector3(0, 0, -60);
            girl.OnDieFocore2D(new Vector2(-3, 0f));
            yield return new WaitForSeconds(1f);
            boy[7].icon.GetComponent<Icon>().MakeText("我很抱歉...");
            yield return new WaitForSeconds(2f);
            boy[7].icon.GetComponent<Icon>().Loadicon("cuoi");
            boy[7].amin.SetFloat("Blend", 0);
            boy[7].Turning(-90);
            boy[7].amin.SetTrigger("walking");
            yield return new WaitForSeconds(1.5f);
            boy[7].amin.SetTrigger("sitdown");
            boy[7].GetComponent<CapsuleCollider2D>().enabled = false;
            boy[7].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            boy[7].transform.SetParent(car.transform.GetChild(0));
            boy[7].transform.localPosition = Vector2.zero;
            boy[7].transform.Translate(-0.3f, 0f, 0f);
            // Clears stage 21's FreezeAll, mirrors child 0 on x and drives it left at 10 units per
            // second with boy[7] parented to it.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector3(-10, 0);
            boy[7].Turning(90);
        }
    }
    /// <summary>
    /// Polls the waiting stages every frame. Each match sets the next stage before StartCoroutine,
    /// so no condition fires twice for the same stage.
    /// </summary>
    void Update()
    {
        if (check == 1 && boy[0].amin.transform.position.x > tagetStop.position.x)
        {
            check = 2;
            StartCoroutine(DelayStart());
        }
        if (check == 3 && boy[0].amin.transform.position.x > tagetStop.position.x)
        {
            check = 4;
            StartCoroutine(DelayStart());
        }
        if (check == 5 && boy[1].amin.transform.position.x > tagetStop.position.x)
        {
            check = 6;
            StartCoroutine(DelayStart());
        }
        if (check == 7 && boy[2].amin.transform.position.x > tagetStop.position.x)
        {
            check = 8;
            StartCoroutine(DelayStart());
        }
        if (check == 9 && boy[3].amin.transform.position.x > tagetStop.position.x)
        {
            check = 10;
            StartCoroutine(DelayStart());
        }
        if (check == 11)
        {
            // Needs boy[4]'s animator to use a humanoid avatar, because GetBoneTransform returns
            // null otherwise.
            dayIk.transform.GetChild(1).transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[4].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        // Keeps the rope end on the hand during the 1.1 s of stage 12, until DelayStart sets 13.
        if (check == 12)
        {
            dayIk.transform.GetChild(1).transform.position = boy[4].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;

        }
        if (check == 13)
        {
            // Moves at most 20 × Time.deltaTime per frame. MoveTowards returns the target itself
            // once it is within reach, so the equality test below succeeds and the scene moves to
            // 14.
            dayIk.transform.GetChild(1).transform.position = Vector3.MoveTowards(dayIk.transform.GetChild(1).transform.position, tagetday.position, 20f * Time.deltaTime);
            if (dayIk.transform.GetChild(1).transform.position == tagetday.position)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        // Both line ends are rewritten each frame from stage 13 through 19, so the line follows
        // child 1 and child 0 as they move.
        if (check == 14 || check == 13 || check == 15 || check == 16 || check == 17 || check == 18 || check == 19)
        {
            dayIk.GetComponent<LineRenderer>().SetPosition(0, dayIk.transform.GetChild(1).transform.position);
            dayIk.GetComponent<LineRenderer>().SetPosition(1, dayIk.transform.GetChild(0).transform.position);
        }
        if (check == 15)
        {
            cauCam.transform.position = boy[5].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            if (boy[5].amin.transform.position.x > tagetStop.position.x - 0.3)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 16 && cau.transform.localEulerAngles.z < 25f)
        {
            check = 17;
            StartCoroutine(DelayStart());
        }
        if (check == 18 && boy[6].amin.transform.position.x > tagetStop.position.x - 0.3)
        {
            check = 19;
            StartCoroutine(DelayStart());
        }
        // Wider margin: stage 21 starts while boy[7] is still up to 5 units short of tagetStop.
        if (check == 20 && boy[7].amin.transform.position.x > tagetStop.position.x - 5)
        {
            check = 21;
            StartCoroutine(DelayStart());
        }
        // 23 runs the closing block of DelayStart, after which Play's sequence can run.
        if (check == 22 && boy[7].amin.transform.position.x > tagetStop.position.x)
        {
            check = 23;
            StartCoroutine(DelayStart());
        }
    }
}
