/*
 * Runs a two-character cutscene as a state machine keyed on the integer check. Each frame, Update
 * compares the characters' x positions with target transforms. On each crossing it advances check
 * and starts DelayStart or DelayPlay, which branch on the new value, play animations, icons and
 * door swaps, then advance check again. DelayStart carries the walk-in scenes up to the
 * story-complete call. Play, called from outside, starts DelayPlay for the throw that ends with
 * the boy's death, while checkNem makes tagetBCGirl track the girl's right hand until the throw
 * hands it to physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story16: MonoBehaviour
{
    public static Story16 instance;
    public Playerlv3 enamyBoy;
    public Playerlv3 enamyGirl;
    public Transform tagetdorGirl;
    public Transform tagetdorBoy;
    public Transform tagetBCGirl;
    public Transform tagetBCBoyl;
    public Transform tagetNem;
    public Transform boxRb;
    /// <summary>
    /// Scene step: 0 girl walking, 1–2 girl's door, 3 boy walking, 4–5 boy's door, 6 seated scene,
    /// 7 girl running, 8–9 throw in flight, 10 impact. Each step is set before the coroutine it
    /// starts, so Update fires each transition only once.
    /// </summary>
    public int check = 0;
    /// <summary>
    /// 0 idle, 1 while tagetBCGirl follows the girl's hand, 2 once it has been released to physics.
    /// </summary>
    private int checkNem;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }
    private void Start()// khi bat dấu story thì check play
    {
        StartCoroutine(DelayStart());
        // timeScale is global and outlives this object, so every scaled WaitForSeconds runs 1.5
        // times faster; a 1.5f wait here takes one second of real time.
        Time.timeScale = 1.5f;
    }
    public IEnumerator DelayStart()// delay bat dau play
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            enamyGirl.IsGirl(true);
            enamyGirl.amin.SetFloat("Blend", 0.125f);
            enamyGirl.OnWaking(true);
        }
        if (check == 1)
        {
            // Advanced before the yield so that Update's check 2 test can take over once the girl
            // reaches tagetBCGirl.
            check = 2;
            // Freezes the girl's pose for the 0.3 s while the door's children are swapped.
            enamyGirl.amin.enabled = false;
            StartCoroutine(DoorOpen(tagetdorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            enamyGirl.amin.enabled = true;

        }

        if (check == 4)
        {
            check = 5;
            enamyBoy.amin.enabled = false;
            StartCoroutine(DoorOpen(tagetdorBoy.gameObject));
            yield return new WaitForSeconds(0.3f);
            enamyBoy.amin.enabled = true;
        }
        // Reached from Update once the boy reaches his seat; it ends with story completion, and
        // the scene then stays at step 6 until Play is called.
        if (check == 6)
        {
            enamyBoy.OnSitDown(true);
            yield return new WaitForSeconds(1f);
            enamyBoy.CreateIcon();
            yield return new WaitForSeconds(1.5f);
            enamyBoy.amin.Play("SittingMain");
            enamyBoy.icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);
            enamyBoy.icon.GetComponent<Icon>().Loadicon("0");
            enamyBoy.amin.SetInteger("16check", 1);
            enamyBoy.Turning(-90);
            yield return new WaitForSeconds(1.5f);
            enamyBoy.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1.5f);
            enamyGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            enamyGirl.transform.Translate(-0.2f, 0, 0);
            enamyGirl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("het");
            enamyBoy.icon.GetComponent<Icon>().Loadicon("het");
            enamyGirl.Turning(90);
            yield return new WaitForSeconds(0.5f);
            enamyGirl.amin.enabled = false;
            enamyBoy.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();    
            sound.SetActive(false);
        }
    }
    public void Play()// khi phat dau phim deo play
    {
        StartCoroutine(DelayPlay());
    }    
    public IEnumerator DelayPlay()// Delay bat dau play deo play
    {
        if (check == 6) // bat dau qua cam noai girl
        {
            yield return new WaitForSeconds(1f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(1.5f);
            enamyGirl.icon.GetComponent<Icon>().Loadicon("0");
            enamyGirl.amin.enabled = true;
            check++;
            // From now on Update snaps tagetBCGirl to the girl's right-hand bone each frame, so
            // she carries it while running.
            checkNem = 1;
            enamyGirl.Run(false);
            yield return new WaitForSeconds(0.2f);
            // Unlike DoorOpen, this swap is never reverted.
            tagetdorGirl.GetChild(0).gameObject.SetActive(false);
            tagetdorGirl.GetChild(1).gameObject.SetActive(true);
        }
        else if (check == 8) // huy nem
        {

            enamyGirl.Turning(90);
            enamyGirl.amin.SetFloat("Blend", 1);
            enamyGirl.amin.SetTrigger("nem");
            enamyBoy.amin.enabled = true;
            enamyBoy.amin.SetInteger("16check", 2);
            yield return new WaitForSeconds(1f);
            // Adding the body hands tagetBCGirl to physics; setting checkNem to 2 below stops
            // Update from snapping it back to the hand, so the launch velocity (20, 2.5) is kept.
            tagetBCGirl.gameObject.AddComponent<Rigidbody2D>();
            tagetBCGirl.gameObject.GetComponent<Rigidbody2D>().mass = 3;
            tagetBCGirl.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(20, 2.5f);
            tagetBCGirl.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 500;
            checkNem = 2;
            check = 9;

        }
        // A separate if rather than else: the branches above leave check at 7 or 9, so this runs
        // only when Update starts the coroutine at step 10.
        if (check == 10)
        {
            SoundManager.instance.hitFight.Play();
            // Gives the box's parts their own bodies so they fall apart; this needs that exact
            // child hierarchy under boxRb.
            boxRb.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            boxRb.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            boxRb.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            boxRb.transform.GetChild(2).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.04f);
            enamyBoy.BackPlayerToPosAminXY();
            enamyBoy.Ondie();
            enamyBoy.OnDieFocore2D(new Vector2(5, 0));

        }
    }

    private void Update()
    {
        // The girl walks toward +x; with the door at x = 4, this fires once her animator passes
        // 3.7.
        if (check == 0 && enamyGirl.amin.transform.position.x > tagetdorGirl.position.x-0.3f)
        {
            check = 1;
            StartCoroutine(DelayStart());
        }
        if (check == 2 && enamyGirl.amin.transform.position.x > tagetBCGirl.position.x-0.4f)// het scenr 2 clear bat dau scen 3
        {
            check = 3;
            enamyGirl.OnSitDown(false);
            enamyBoy.OnWaking(false);
        }
        // The boy walks toward −x, so the test uses < and adds the margin instead.
        if (check == 3 && enamyBoy.amin.transform.position.x < tagetdorBoy.position.x + 0.3f)
        {
            check = 4;
            StartCoroutine(DelayStart());
        }
        if (check == 5 && enamyBoy.amin.transform.position.x < tagetBCBoyl.position.x + 0.4f)// het scen 3.1
        {
            check = 6;
            StartCoroutine(DelayStart());
        }
        if(checkNem == 1)
        {
            tagetBCGirl.position = enamyGirl.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }    
        if(check == 7 && enamyGirl.amin.transform.position.x < tagetNem.position.x)
        {
            check = 8;
            StartCoroutine(DelayPlay());
        }
        // Fires when the thrown object gets within 2 units of the boy's target; a target at x = 10
        // triggers past 8.
        if(check == 9 && tagetBCGirl.position.x > tagetBCBoyl.position.x-2)
        {
            check = 10;
            StartCoroutine(DelayPlay());
        }    
    }

    /// <summary>
    /// Shows the door's child 1 instead of child 0 for one scaled second, then restores them; the
    /// door needs at least two children.
    /// </summary>
    IEnumerator DoorOpen(GameObject dor)
    {
        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);
    }
}
