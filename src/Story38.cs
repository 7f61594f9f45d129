/*
 * Runs a scripted fight scene among three Playerlv3 characters as a step machine keyed on the
 * integer check. Update polls character x positions every frame. When the threshold for the
 * current step is crossed, it advances check and starts DelayStart, or DelayPlay at steps 26, 28,
 * 30 and 32. Each coroutine runs the block that matches check: a timed chain of animator
 * parameters, turns, sounds and icon changes. Most blocks end by advancing check again, so Update
 * waits for the next threshold. Play is public and also starts DelayPlay; that coroutine's step 24
 * block is reached only through Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story38 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach the scene. If several instances exist, the last one
    /// to run Awake is stored.
    /// </summary>
    public static Story38 instance;
    /// <summary>
    /// amin on each is the Animator, driven through the shared integer parameter "17check", the
    /// triggers run, walking and idie, and the float Blend. Turning is given angles such as 90,
    /// -90, 0 and 180.
    /// </summary>
    public Playerlv3 boy, girl, enamy;
    /// <summary>
    /// tagetIK is moved each frame while the IK is in use and is the hand target of the EnamyIK
    /// components. tagetStop's x is the first stopping threshold, and its y is the ground height
    /// used by FixPosition. tagetStopP1's x gates steps 14 and 15.
    /// </summary>
    public Transform tagetIK, tagetStop, tagetStopP1;
    /// <summary>
    /// Scene step, starting at 0. Update raises it when a threshold is crossed, and the coroutines
    /// raise it at the end of their blocks. Only values that have a block or an Update test do
    /// anything.
    /// </summary>
    public int check = 0;
    public Material mtBlue;
    public GameObject animator17,effct,sound,sound1;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Runs the check 0 setup block; the rest of that block runs after its 0.1 s wait.
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        // Setup creates the icons first, and the Loadicon calls on them come only after the 0.1 s
        // wait below.
        if (check == 0)
        {
            girl.IsGirl(true);
            boy.OnWaking(false);
            girl.OnWaking(false);
            enamy.CreateIcon();
            boy.CreateIcon();
            girl.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            // WaitForSeconds uses scaled time, so from here every wait in both coroutines passes
            // 1.5 times faster in real time. A 1 s wait lasts about 0.67 s, until Update sets
            // timeScale back to 1 at step 32.
            Time.timeScale = 1.5f;
            girl.icon.GetComponent<Icon>().Loadicon("0");
            boy.icon.GetComponent<Icon>().Loadicon("0");
            enamy.icon.GetComponent<Icon>().Loadicon("0");
            enamy.amin.Play("idieBoxing17");
            // The enemy's animator object stays hidden until step 2 reactivates it and replays the
            // same state.
            enamy.amin.gameObject.SetActive(false);
            // Needs a first child whose own first child holds a SkinnedMeshRenderer. Assigning
            // material gives that renderer its own copy of mtBlue.
            enamy.transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            // Boy and girl both get tagetIK as left-hand target with handValue 1. The IK stays on
            // until step 2 disables it, and step 32 re-enables the boy's.
            boy.amin.gameObject.AddComponent<EnamyIK>();
            boy.amin.gameObject.GetComponent<EnamyIK>().handValue = 1f;
            boy.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
            girl.amin.gameObject.AddComponent<EnamyIK>();
            girl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1f;
            girl.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
        }
        if (check == 2)
        {
      
            // Step 2, started by Update once the boy reaches tagetStop. Each 17check value is held
            // for the wait after it: here 1 for 1 s, 0 for 0.8 s, then 2.
            enamy.Turning(90);
            enamy.amin.gameObject.SetActive(true);
            enamy.amin.Play("idieBoxing17");
            enamy.amin.SetInteger("17check", 1);
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 0);
            yield return new WaitForSeconds(0.8f);
            enamy.amin.SetInteger("17check", 2);
            yield return new WaitForSeconds(0.6f);
            boy.amin.Play("nga");
            SoundManager.instance.hitFight.Play();
            boy.Turning(180);
            boy.amin.GetComponent<EnamyIK>().enabled = false;
            girl.amin.GetComponent<EnamyIK>().enabled = false;
            // DelayAni runs alongside this block and zeroes the enemy's 17check 0.3 s later.
            // Anything set on the enemy inside that window would also be cleared; the next enemy
            // change here comes 0.8 s later.
            StartCoroutine(DelayAni(enamy));
            girl.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(0.8f);
            enamy.amin.SetTrigger("turn");
            girl.Turning(90);
            girl.amin.Play("idieBoxing17");
            yield return new WaitForSeconds(1.5f);
            girl.icon.GetComponent<Icon>().Loadicon("0");
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 3);
            yield return new WaitForSeconds(0.6f);
            girl.amin.SetInteger("17check", 4);
            girl.Turning(0);
            SoundManager.instance.hitFight.Play();
            // FixPosition returns the enemy to ground height after the hit, keeping its x.
            FixPosition(enamy);
            yield return new WaitForSeconds(0.5f);
            enamy.Turning(90);
            enamy.amin.SetInteger("17check", 7);
            yield return new WaitForSeconds(0.5f);
            enamy.Turning(90);
            yield return new WaitForSeconds(1f);
            boy.amin.SetInteger("17check", 6);
            FixPosition(enamy);
            yield return new WaitForSeconds(1.8f);
            // Ends step 2 with the boy running toward 90 and check 3, so Update waits until he is
            // within 2.2 of the enemy.
            OnRun(boy, true);
            check = 3;
        }
        if (check == 4)
        {
            // Step 4 gives both heroes one-shot states that DelayAni clears after 0.3 s.
            boy.amin.SetInteger("17check", 8);
            StartCoroutine(DelayAni(boy));
            girl.amin.SetInteger("17check", 10);
            StartCoroutine(DelayAni(girl));
            // Two waits of 0.5 s in a row give one 1 s pause.
            yield return new WaitForSeconds(0.5f);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.die.Play();
            enamy.Turning(180);
            enamy.amin.SetInteger("17check", 9);
            yield return new WaitForSeconds(1f);
            OnRun(boy, false);
            // check 5 is set before the last turns. Update can therefore start step 6 while this
            // block still has 1 s of waiting and turning left.
            check = 5;
            yield return new WaitForSeconds(1f);
            girl.Turning(90);
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 6);

        }
        if (check == 6)
        {
            // Step 6 begins once the boy is within 1.5 of the girl. Both are grounded and then
            // sent running toward 90 together.
            boy.amin.SetTrigger("idie");
            boy.Turning(90);
            FixPosition(boy);
            FixPosition(girl);
            yield return new WaitForSeconds(0.5f);
            OnRun(boy, true);
            // No yield separates these lines, so check 7 and the girl's run take effect in the
            // same frame.
            check = 7;
            OnRun(girl, true);


        }
        if (check == 8)

        {
            // Step 8 does not advance check. Update's check == 8 test moves it on when the girl
            // comes within 4 of the enemy.
            boy.amin.SetInteger("17check", 11);
            // SetTriger writes 3 into the enemy's 17check integer; it sets no animator trigger.
            SetTriger(enamy, 3);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.1f);
        }
        if (check == 9)
        {
            // Step 9, started when the girl is within 4 of the enemy.
            girl.amin.SetInteger("17check", 12);
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 0);
            yield return new WaitForSeconds(1f);
            girl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            FixPosition(girl);
            girl.Turning(-90);
            enamy.Turning(90);
            // check becomes 10 just after the enemy starts running. Update then waits until the
            // enemy's x passes the girl's x minus 1.8.
            enamy.Run(true);
            check = 10;
            yield return new WaitForSeconds(0.1f);
            girl.Turning(0);
            girl.amin.SetInteger("17check", 3);
        }
        if (check == 11)
        {
            // Step 11 is a timed exchange in which 13 and 14 alternate on the enemy and the girl.
            // Each 13 is held 1 s with a hit sound and each 14 for 0.3 s; the step ends with the
            // enemy on 15 and the girl on 9.
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            FixPosition(enamy);
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            girl.Turning(180);
            girl.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            girl.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            girl.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            boy.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(1f);
            girl.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.3f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 15);
            yield return new WaitForSeconds(0.7f);
            girl.amin.SetInteger("17check", 9);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.4f);
            // OnRun with false turns to -90 before the run trigger.
            OnRun(enamy, false);

            // Step 12: Update waits for the boy to come within 4 of the enemy.
            check = 12;
            girl.icon.GetComponent<Icon>().Loadicon("met");
        }
        if (check == 13)
        {
            // Step 13 ends with both running toward -90. Update then compares them with
            // tagetStopP1.
            enamy.amin.SetInteger("17check", 16);
            boy.Turning(-90);
            yield return new WaitForSeconds(0.5f);
            boy.amin.SetInteger("17check", 17);
            yield return new WaitForSeconds(0.5f);
            enamy.amin.SetInteger("17check", 0);
            yield return new WaitForSeconds(1f);
            OnRun(boy, false);
            OnRun(enamy, false);
            check = 14;
        }
        if (check == 16)
        {
            // Step 16 follows steps 14 and 15, which Update handles without a coroutine.
            enamy.amin.SetInteger("17check", 12);
            yield return new WaitForSeconds(2.3f);
            enamy.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            FixPosition(boy);
            FixPosition(enamy);
            enamy.Turning(90);
            enamy.amin.SetInteger("17check", 0);
            OnRun(enamy, true);
            check = 17;
        }
        if (check == 18)
        {
            // Step 18 is a longer duel. While the boy holds 19, five hit sounds play at 0.3, 2.0,
            // 2.5, 2.8 and 3.4 s after it is set, and the enemy gets 2 at 4.1 s.
            boy.Turning(180);
            boy.amin.SetInteger("17check", 14);
            yield return new WaitForSeconds(0.075f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetTrigger("idie");
            boy.amin.SetInteger("17check", 15);
            yield return new WaitForSeconds(0.7f);
            enamy.amin.SetInteger("17check", 13);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy.amin.SetInteger("17check", 18);
            boy.amin.SetInteger("17check", 19);
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.7f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.6f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.7f);
            enamy.amin.SetInteger("17check", 2);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.5f);
            boy.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            // Translate defaults to local space, so the push follows the boy's facing: 30 steps of
            // 0.1 move him 3 units along his local x. Each wait lasts at least one frame, so the
            // push takes 30 frames or more rather than a fixed 0.3 s.
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.01f);
                boy.transform.Translate(0.1f, 0, 0);
            }
            yield return new WaitForSeconds(0.4f);
            boy.Turning(-90);
            boy.amin.SetInteger("17check", 6);
            yield return new WaitForSeconds(0.2f);
            enamy.amin.SetTrigger("walking");
            FixPosition(enamy);
            // check 19: Update waits until the enemy is within 1.3 of the boy.
            check = 19;
        }
        if (check == 20)
        {
            // Step 20 raises the enemy 0.3 on its local y 0.25 s in. FixPosition returns it to
            // ground height after the boy's 3-unit slide.
            enamy.Turning(0);
            enamy.amin.SetInteger("17check", 20);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.25f);
            enamy.transform.Translate(0, 0.3f, 0);
            boy.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.01f);
                boy.transform.Translate(0.1f, 0, 0);
            }
            yield return new WaitForSeconds(0.5f);
            FixPosition(enamy);
            boy.icon.GetComponent<Icon>().Loadicon("met");
            boy.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(1.4f);
            enamy.Turning(90);
            enamy.amin.SetTrigger("walking");
            girl.amin.SetInteger("17check", 10);
            // check 21: Update waits for the enemy to come within 1.3 of the boy again.
            check = 21;
        }
        if (check == 22)
        {
            // In step 22 the girl switches to Blend 1 and walks toward -90, while the enemy holds
            // the "Read" icon for 1.5 s.
            enamy.amin.SetInteger("17check", 15);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.55f);
            boy.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            girl.amin.SetFloat("Blend", 1);
            girl.Turning(-90);
            girl.amin.SetTrigger("walking");
            yield return new WaitForSeconds(1.4f);
            enamy.Turning(90);
            enamy.amin.SetTrigger("idie");
            enamy.icon.GetComponent<Icon>().Loadicon("Read");
            yield return new WaitForSeconds(1.5f);
            enamy.icon.GetComponent<Icon>().Loadicon("0");
            girl.icon.GetComponent<Icon>().Loadicon("0");
            // check 23 moves the next threshold to the girl: the enemy within 1.3 of her.
            check = 23;
        }
        if (check == 24)
        {
            // Step 24 is the last block here. After the girl's push, 30 steps of 0.22 move her 6.6
            // units along her local x, 0.012 s per step.
            enamy.amin.SetInteger("17check", 15);
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.55f);
            girl.amin.SetInteger("17check", 4);
            yield return new WaitForSeconds(0.2f);
            SoundManager.instance.hitFight.Play();
            for (int i = 0; i < 30; i++)
            {
                yield return new WaitForSeconds(0.012f);
                girl.transform.Translate(0.22f, 0, 0);
            }
            yield return new WaitForSeconds(1f);
            boy.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(3.5f);
            enamy.Turning(90);
            enamy.amin.SetTrigger("idie");
            boy.amin.SetFloat("Blend", 1);
            boy.Turning(90);
            // Slows the boy's animation to 0.8 while effct is shown; DelayPlay's step 24 block
            // restores speed 1.
            boy.amin.speed = 0.8f;
            effct.SetActive(true);
            boy.amin.SetTrigger("walking");
            girl.icon.GetComponent<Icon>().Loadicon("met");
        
            yield return new WaitForSeconds(0.5f);
            girl.amin.SetInteger("17check", 10);
            yield return new WaitForSeconds(3.5f);
        
            // Disables the die sound's AudioSource component.
            SoundManager.instance.die.enabled=false;
          
            girl.Ondie();
            girl.amin.SetTrigger("die");
           
            yield return new WaitForSeconds(1f);
            boy.amin.SetInteger("17check", 21);
            // Raises the boy 0.1 on his local y for the pose set just before.
            boy.transform.Translate(0, 0.1f, 0);
           boy.icon.GetComponent<Icon>().Loadicon("buon");
            girl.icon.GetComponent<Icon>().Loadicon("0");
            sound.SetActive(false);
            SoundManager.instance.sadLove.Play();
            yield return new WaitForSeconds(1.4f);
        
            // timedelay is assigned before OnOnCompleteStartStory is called. check stays 24, so
            // the matching DelayPlay block waits for a Play call.
            Uimanager.instance.timedelay = 11f;
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    /// <summary>
    /// Writes value straight into the given character's 17check integer.
    /// </summary>
    void SetTriger(Playerlv3 enamy, int value)
    {
        enamy.amin.SetInteger("17check", value);
    }
    /// <summary>
    /// true turns to 90 and false to -90, then fires the run trigger; every run in the scene is
    /// aimed through this.
    /// </summary>
    void OnRun(Playerlv3 enamy, bool isRight)
    {
        enamy.Turning(isRight ? 90 : -90);
        enamy.amin.SetTrigger("run");
    }
    /// <summary>
    /// Turns a 17check value into a short pulse: after 0.3 s of scaled time it is reset to 0,
    /// alongside the caller. A value the caller sets within that window is reset too.
    /// </summary>
    IEnumerator DelayAni(Playerlv3 enamy)
    {
        yield return new WaitForSeconds(0.3f);

        enamy.amin.SetInteger("17check", 0);
    }
    /// <summary>
    /// Keeps the animator's x, takes y from tagetStop and forces z to 0. For example, an animator
    /// at (4.2, 1.7, 0.5) with tagetStop at y -1 ends at (4.2, -1, 0).
    /// </summary>
    void FixPosition(Playerlv3 enamy)
    {
        enamy.amin.transform.position = new Vector3(enamy.amin.transform.position.x, tagetStop.transform.position.y, 0);

    }
    /// <summary>
    /// Enables sound1 and starts DelayPlay. When check is not 24, 26, 28, 30 or 32, DelayPlay runs
    /// no block and only sound1 changes.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
        sound1.SetActive(true);
    }
    public IEnumerator DelayPlay()
    {
        
        if(check== 24)
        {
            // Step 24, reached only through Play, hides effct and restores the boy's speed. It
            // then sends him running toward -90 with check 25.
            yield return new WaitForSeconds(0.5f);
            effct.SetActive(false);
          
            boy.icon.GetComponent<Icon>().Loadicon("tucgian");
            boy.amin.speed = 1;
            yield return new WaitForSeconds(1.5f);
            OnRun(boy, false);
            boy.icon.GetComponent<Icon>().Loadicon("0");
            check = 25;
        }
        if(check==26)
        {
            // In step 26 DelayAni clears the boy's 20 and the enemy's value after 0.3 s. The enemy
            // is then pushed 20 steps of -0.2, 4 units along its local x.
            boy.Turning(180);
            boy.amin.SetInteger("17check", 20);
            StartCoroutine(DelayAni(boy));
            StartCoroutine(DelayAni(enamy));
            yield return new WaitForSeconds(0.25f);
            boy.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.3f);
            enamy.Turning(90);
            enamy.amin.SetInteger("17check", 4);
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.012f);
                enamy.transform.Translate(-0.2f, 0, 0);
            }
            yield return new WaitForSeconds(0.3f);
            boy.Turning(180);
            boy.Turning(-90);
            boy.amin.SetTrigger("walking");
            yield return new WaitForSeconds(0.3f);
            enamy.amin.SetInteger("17check", 10);
            // check 27: Update waits for the enemy within 1.3 of the boy.
            check = 27;
        }
        if (check == 28)
        {
            // In step 28 the boy's 18 and the enemy's 19 are held while five hit sounds play, as
            // in step 18. Six steps of 0.15 in opposite directions then move the two 0.9 units
            // each along their local x.
            boy.amin.SetInteger("17check", 18);
            enamy.amin.SetInteger("17check", 19);
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.7f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.6f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.7f);
            for (int i = 0; i < 6; i++)
            {
                yield return new WaitForSeconds(0.012f);
                enamy.transform.Translate(0.15f, 0, 0);
                boy.transform.Translate(-0.15f, 0, 0);
            }
            FixPosition(boy);
            FixPosition(enamy);
            boy.amin.SetInteger("17check", 22);
            enamy.amin.SetInteger("17check", 23);
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(2.2f);
            boy.amin.SetTrigger("walking");
            // check 29 is set before the last 1.5 s wait. Update then waits for the boy's x to
            // drop below the enemy's minus 3.3.
            check = 29;
            enamy.icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(1.5f);
            enamy.amin.SetInteger("17check", 10);
        }
        else if(check == 30)
        {
            // Step 30 is an else-if of step 28, so one pass runs at most one of them.
            boy.Turning(90);
            boy.amin.SetInteger("17check", 16);
            StartCoroutine(DelayAni(boy));
            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.hitFight.Play();
            // The enemy's death runs in this order: position reset, Ondie, a fixed local animator
            // offset of (-0.2, 0.95, 0), then OnDieFocore2D with (15, 3).
            enamy.BackPlayerToPosAminXY();
            enamy.Ondie();
            enamy.amin.transform.localPosition = new Vector3(-0.2f, 0.95f, 0);
            enamy.OnDieFocore2D(new Vector2(15,3));
            yield return new WaitForSeconds(1f);
            boy.icon.GetComponent<Icon>().Loadicon("buon");
            enamy.icon.GetComponent<Icon>().Loadicon("0");
            boy.amin.SetFloat("Blend", 2);
            boy.Turning(90);
            boy.amin.SetTrigger("run");
            // check 31: Update waits for the boy's x to pass the girl's.
            check = 31;
            sound1.SetActive(false);
            SoundManager.instance.sadLove.Play();
        }
        if(check== 32)
        {
            // Step 32 re-enables the boy's IK with both hands on tagetIK and turns the girl's
            // animator to a fixed 172 degrees around y. Update then moves tagetIK and the girl
            // every frame.
            effct.SetActive(true);
            boy.Turning(-90);
            boy.amin.SetTrigger("walking");
            boy.amin.GetComponent<EnamyIK>().enabled = true;
            boy.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;
            boy.amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetIK;
            girl.amin.transform.localEulerAngles =new Vector3(0,172,0);

        }
    }
    // Update is called once per frame
    void Update()
    {
        // Each test below compares x positions for one waiting step; on crossing, it advances
        // check and starts the matching coroutine. The tests run in order within a frame, so an
        // advance can meet a later test in the same frame.
        if (check == 0)
        {
            // Step 0 waits for the boy's animator x to be at or below tagetStop's x.
            if (boy.amin.transform.position.x <= tagetStop.transform.position.x) {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        // Until step 3, tagetIK tracks a point 0.3 up in x and 0.9 above the boy, so the hand IK
        // set in step 0 follows him. A boy at (2, 0, 0) puts it at (2.3, 0.9, 0).
        if (check < 3)
        {
            tagetIK.position = new(boy.amin.transform.position.x + 0.3f, boy.amin.transform.position.y + 0.9f, boy.amin.transform.position.z);
        }
        if (check == 3)
        {
            // Fires when the boy nears the enemy from lower x: with the enemy at x 10, the boy
            // must pass 7.8.
            if (boy.amin.transform.position.x > enamy.amin.transform.position.x - 2.2f) {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            if (boy.amin.transform.position.x < girl.amin.transform.position.x + 1.5f) {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }


        if (check == 7)
        {
            if (boy.amin.transform.position.x > enamy.amin.transform.position.x - 4.5f) {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            if (girl.amin.transform.position.x > enamy.amin.transform.position.x - 4.0f) {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 10)
        {
            if (enamy.amin.transform.position.x > girl.amin.transform.position.x - 1.8f)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12)
        {
            if(boy.amin.transform.position.x> enamy.amin.transform.position.x - 4)
            {
                check = 13;
                StartCoroutine(DelayStart());
            }
        }
        if(check ==14)
        {
            // Step 14 needs no coroutine: once the boy's x drops below tagetStopP1's, he idles.
            // Step 15 then waits for tagetStopP1's x to exceed the enemy's x minus 3.
            if(tagetStopP1.position.x > boy.amin.transform.position.x)
            {
                check = 15;

                boy.amin.SetTrigger("idie");
            }
        }
        if(check ==15)
        {
            if(tagetStopP1.position.x> enamy.amin.transform.position.x - 3)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if(check ==17)
        {
            if(enamy.amin.transform.position.x > boy.amin.transform.position.x - 2.5f)
            {
                check = 18;
                StartCoroutine(DelayStart());
                   
            }
        }
        if(check ==19)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 20;
                StartCoroutine(DelayStart());              
            }
        }
        if (check == 21)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 22;
                StartCoroutine(DelayStart());    
      
            }
        }
        if (check == 23)
        {
            if (enamy.amin.transform.position.x > girl.amin.transform.position.x - 1.3f)
            {
                check = 24;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 25)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 26;
                StartCoroutine(DelayPlay());
            }
        }
        if (check == 27)
        {
            if (enamy.amin.transform.position.x > boy.amin.transform.position.x - 1.3f)
            {
                check = 28;
                StartCoroutine(DelayPlay());     
            }
        }
        if(check ==29)
        {
            if(boy.amin.transform.position.x < enamy.amin.transform.position.x - 3.3f)
            {
                check = 30;
                StartCoroutine(DelayPlay());
            }
        }
        if(check ==31)
        {
            // When the boy passes the girl's x, step 32 starts and the time scale returns to 1, so
            // later waits are no longer sped up.
            if(boy.amin.transform.position.x > girl.amin.transform.position.x)
            {
                check = 32;
                StartCoroutine(DelayPlay());
                Time.timeScale =1;
            }
        }
        if(check == 32)
        {
            // Each frame in step 32, tagetIK sits 0.3 lower in x and 1 above the boy, and the
            // girl's animator is placed on it. The girl moves with the boy while his hands hold
            // that same point.
            tagetIK.position = new(boy.amin.transform.position.x - 0.3f, boy.amin.transform.position.y + 1f, boy.amin.transform.position.z);
            girl.amin.transform.position = tagetIK.position;
        }
    }
}
