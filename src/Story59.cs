/*
 * Plays a staged fight driven by the integer check. Update polls the x gap between the first child
 * of two characters' amin transforms. When the moving character closes in, Update bumps check to
 * an odd value and starts the coroutine for that stage, which plays it and sets the next even
 * value for Update to watch. After stage 5 calls Uimanager.instance.OnOnCompleteStartStory, the
 * scene only moves on when Play takes check from 5 to 6.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story59 : MonoBehaviour
{
    public static Story59 instance;
    /// <summary>
    /// Stage counter starting at 0. Odd values mark a stage whose coroutine is running and even
    /// values mark a wait that Update polls. Because Update only tests even values, a stage cannot
    /// start twice while its coroutine is still yielding.
    /// </summary>
    int check;
    public Material mt;
    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // Stage 0 runs only from Start, before check changes; it has no yield, so it finishes
        // within that first call.
        if (check == 0)
        {
            playerBlack.transform.localScale = new Vector3(1.3f, 1.3f, 1.3f);
            playerBlue1.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            playerBlack1.transform.localScale = new Vector3(2f, 2f, 2f);
            playerBlue2.transform.localScale = new Vector3(2.5f, 2.5f, 2.5f);
            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
        }
        if (check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.5f);
            playerBlack.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(3, 3, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack.amin.SetFloat("Blend", 1);

            playerBlue1.Run(false);

            // Set only after both waits, so Update starts polling the playerBlue1 gap once this
            // stage is over; the value 2 also makes the later if blocks in this same run fall
            // through.
            check = 2;
        }
        if (check == 3)
        {
            playerBlue1.amin.SetFloat("Blend", 0.125f);
            playerBlue1.Turning(0);
            playerBlue1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.7f);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-4f, 4, 0));
            yield return new WaitForSeconds(0.5f);

            playerBlue1.amin.SetFloat("Blend", 1);

            playerBlack1.Run(true);

            check = 4;
        }
        if (check == 5)
        {

            playerBlack1.amin.SetFloat("Blend", 0.25f);
            playerBlack1.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.SetFloat("Blend", 1);
            yield return new WaitForSeconds(1);
            playerBlue2.Run(false);
            yield return new WaitForSeconds(1);

            playerBlack1.amin.enabled = false;
            playerBlue2.amin.enabled = false;
            // check is left at 5 and Update has no branch for 5, so with both animators off the
            // scene holds until Play runs DelayPlay.
            Uimanager.instance.OnOnCompleteStartStory();
        }


        yield return new WaitForSeconds(0);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Only the 5 and 7 stages exist here; for any other check value the coroutine just yields
        // once and ends. The 1-second wait comes before the animators switched off at the end of
        // stage 5 are turned back on.
        if (check == 5)
        {
            yield return new WaitForSeconds(1);
            playerBlack1.amin.enabled = true;
            playerBlue2.amin.enabled = true;
            check = 6;
        }
        if (check == 7)
        {
            playerBlue2.amin.SetFloat("Blend", 0.25f);
            playerBlue2.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            playerBlack1.Ondie();
            playerBlack1.OnDieFocore3D(new Vector3(-5f, 5, 0));
            yield return new WaitForSeconds(0.5f);
            playerBlue2.amin.SetFloat("Blend", 1);
            yield return new WaitForSeconds(1);
            playerBlue2.amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(1);
            playerBlue2.OnWaking(false);

        }
        yield return new WaitForSeconds(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Fires when playerBlack's tracked child comes within 5 units left of playerBlue's: with
        // playerBlue at x = 10, it triggers once playerBlack passes x = 5. Setting check to 1
        // first keeps later frames from re-entering.
        if (check == 0 && playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 5)
        {
            check = 1;
            StartCoroutine(DelayStart());
        }
        if (check == 2 && playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 2)
        {
            check = 3;
            StartCoroutine(DelayStart());
        }
        if (check == 4 && playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 3)
        {
            check = 5;
            StartCoroutine(DelayStart());
        }
        // The last trigger starts DelayPlay rather than DelayStart; stage 7 leaves check at 7, so
        // no further branch fires.
        if (check == 6 && playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue2.amin.transform.GetChild(0).transform.position.x - 4)
        {
            check = 7;
            StartCoroutine(DelayPlay());
        }
    }
}
