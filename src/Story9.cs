/*
 * Stages a three-character scene around a chair as a state machine on check. Update compares the
 * characters' animated x positions with the chair, advances check, and restarts DelayStat for
 * stages up to 7 or DelayPlay for stage 9. Stage 7 saves slayerSit's local position and reports
 * the start story complete without changing check, so the scene waits there until Play runs
 * DelayPlay. DelayPlay's stage-7 block plays a kick that knocks slayerIdie away and sets check to
 * 8. When slayerWalk then reaches the chair, stage 9 seats it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story9 : MonoBehaviour
{
    public static Story9 instance;

    public GameObject slayerSit;
    public GameObject slayerWalk;
    public GameObject slayerIdie;
    public Transform chair;

    /// <summary>
    /// Current stage. Update sets 2, 3, 5, 7 and 9, DelayStat sets 1, 4 and 6, and DelayPlay sets
    /// 8.
    /// </summary>
    int check;
    /// <summary>
    /// slayerSit's animated local position, saved at the end of stage 7 and restored just before
    /// the kick.
    /// </summary>
    Vector3 post;
    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        StartCoroutine(DelayStat());
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        // Only stages 7 and 9 act, so a Play call at any other stage does nothing.
        if (check == 7)
        {
            yield return new WaitForSeconds(1);

            // Restores slayerSit's saved spot, turns it to -120 degrees and fires the kick. The
            // hit sound and knockback follow 0.6 s later.
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -120, 0);
            slayerSit.GetComponent<Playerlv3>().amin.transform.localPosition = post;

            slayerSit.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.125f);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("kick");

            yield return new WaitForSeconds(0.6f);

            SoundManager.instance.hit.Play();

            slayerIdie.GetComponent<Playerlv3>().BackPlayerToPosAmin();

            // With both capsules off, slayerIdie is pushed by (15, 22) without colliding with
            // slayerSit.
            slayerIdie.GetComponent<CapsuleCollider2D>().enabled = false;
            slayerSit.GetComponent<CapsuleCollider2D>().enabled = false;

            slayerIdie.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(15, 22));
            slayerIdie.GetComponent<Playerlv3>().Ondie();

            yield return new WaitForSeconds(1);

            // Re-enables slayerWalk's animator, which has been frozen since stage 7.
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = true;

            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            slayerIdie.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");

            check = 8;
        }
        if (check == 9)
        {
            slayerWalk.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            slayerWalk.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        }
    }
    IEnumerator DelayStat()
    {
        // The icons are created here, and Loadicon is only used on them after the 0.1 s wait.
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            Camera.main.orthographicSize = 5f;
            slayerSit.GetComponent<Playerlv3>().CreateIcon();
            slayerWalk.GetComponent<Playerlv3>().CreateIcon();
            slayerIdie.GetComponent<Playerlv3>().CreateIcon();

            yield return new WaitForSeconds(0.1f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            slayerWalk.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.375f);
            slayerWalk.GetComponent<Playerlv3>().OnWaking(false);
            slayerIdie.GetComponent<Playerlv3>().OnWaking(true);

            check = 1;
        }
        // Stage 2 leaves check unchanged; Update moves on when slayerWalk is within 2.2 right of
        // the chair.
        if (check == 2)
        {
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, -180, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        }
        if (check == 3)
        {
            // Stage 3 freezes slayerWalk by disabling its animator. slayerSit then stands, turns
            // to 90 degrees and walks.
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            yield return new WaitForSeconds(1f);
            slayerSit.GetComponent<Playerlv3>().OnWaking(false);
            check = 4;
        }
        if (check == 5)
        {
            // Stage 5: slayerSit greets, slayerWalk resumes at 0.7 speed, and slayerIdie runs
            // until Update sees it reach the chair.
            slayerSit.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 90, 0);
            slayerSit.GetComponent<Playerlv3>().amin.SetTrigger("hello");
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");

            yield return new WaitForSeconds(1.5f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = true;
            slayerWalk.GetComponent<Playerlv3>().amin.speed = 0.7f;

            yield return new WaitForSeconds(1f);
            slayerIdie.GetComponent<Playerlv3>().Run(true);
            check = 6;
        }
        if (check == 7)
        {
            // Stage 7: slayerIdie sits while slayerWalk freezes again, and check stays at 7 until
            // Play is called.
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            slayerWalk.GetComponent<Playerlv3>().amin.enabled = false;
            yield return new WaitForSeconds(1.5f);
            slayerWalk.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(1.5f);
            slayerIdie.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(1.5f);
            slayerIdie.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 140, 0);
            slayerIdie.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            slayerSit.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            slayerSit.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.28f);

            yield return new WaitForSeconds(1f);
            post = slayerSit.GetComponent<Playerlv3>().amin.transform.localPosition;
            Uimanager.instance.OnOnCompleteStartStory();


        }
    }
    private void Update()
    {
        // The offsets from chair.x are -2.7 and -1.4 to the left, +2.2 to the right, and 0 at the
        // chair. check is set before each coroutine starts so that no test fires twice.
        if (check == 1 && slayerIdie.GetComponent<Playerlv3>().amin.transform.position.x >= chair.position.x - 2.7f)
        {
            check = 2;
            StartCoroutine(DelayStat());
        }
        if (check == 2 && slayerWalk.GetComponent<Playerlv3>().amin.transform.position.x <= chair.position.x + 2.2f)
        {
            check = 3;
            StartCoroutine(DelayStat());
        }
        if (check == 4 && slayerSit.GetComponent<Playerlv3>().amin.transform.position.x <= chair.position.x - 1.4f)
        {
            check = 5;
            StartCoroutine(DelayStat());
        }
        if (check == 6 && slayerIdie.GetComponent<Playerlv3>().amin.transform.position.x >= chair.position.x)
        {
            check = 7;
            StartCoroutine(DelayStat());
        }      
       // Starts DelayPlay rather than DelayStat, because only DelayPlay has a stage-9 block.
       if(check == 8 && slayerWalk.GetComponent<Playerlv3>().amin.transform.position.x <= chair.position.x)
        {
            check = 9;
            StartCoroutine(DelayPlay());
        }
    }
}
