/*
 * Runs a short scripted scene. On start, two Playerlv3 characters get their "dance" and "slip"
 * triggers, and four seconds later Uimanager gets isChoose set and OnOnCompleteStartStory called.
 * KichBan starts the second part, where the checkrun field drives Update through a
 * carry-and-return sequence with tntTake following hand. BackDelay then swaps scene objects on a
 * timer. The static instance is assigned in Awake, so other scripts can reach it only after this
 * object has woken.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story1 : MonoBehaviour
{
    #region singleton
    public static Story1 instance;
    private void Awake()
    {
        instance = this;
    }
    #endregion

    public GameObject playerDance;
    public GameObject playerSlip;
    public GameObject tnt;
    public GameObject tntTake;
    public Transform hand;
    public GameObject loa;
    public GameObject paticcal;
    public GameObject paticcalloa;
    public GameObject home;
    /// <summary>
    /// Stage of the KichBan sequence: 0 idle, 1 carrying, 2 returning, 3 finished. At 3 neither
    /// Update branch matches, so the sequence plays once.
    /// </summary>
    int checkrun;
    IEnumerator DelayStart()
    {
        yield return new WaitForSeconds(3f);
        yield return new WaitForSeconds(1f);
        Uimanager.instance.isChoose = true;
        Uimanager.instance.OnOnCompleteStartStory();
    }
    // Start is called before the first frame update
    void Start()
    {
        Uimanager.instance.isChoose = false;
        playerDance.GetComponent<Playerlv3>().amin.SetTrigger("dance");
        playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("slip");
        playerSlip.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0f, -90f, 0f);
        StartCoroutine(DelayStart());
    }
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2f);
        tntTake.gameObject.SetActive(true);
        checkrun = 1;
        playerSlip.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
        playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("run");
        yield return 0;
    }
    // Update is called once per frame
    void Update()
    {
        if (checkrun == 1)
        {
            tntTake.transform.position = hand.position;
            // Compares x only, so the swap fires once the carried copy reaches or passes the
            // placed tnt from the left; e.g. tnt at x 3 swaps when hand reaches x 3 or more.
            if (tntTake.transform.position.x >= tnt.transform.position.x)
            {
                tnt.SetActive(true);
                tntTake.SetActive(false);
                playerSlip.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0f, 180f, 0f);
                checkrun = 2;
            }
        }
        if (checkrun == 2)
        {
            // With playerSlip at x 0, this fires once hand is at x 0.5 or less.
            if (hand.transform.position.x <= playerSlip.transform.position.x + 0.5f)
            {
                // This second 180 degree turn cancels the one made when the TNT was placed,
                // restoring the facing set in Start.
                playerSlip.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0f, 180f, 0f);
                playerSlip.GetComponent<Playerlv3>().amin.SetTrigger("slip");
                checkrun = 3;
                StartCoroutine(BackDelay());
            }
        }
    }
    IEnumerator BackDelay()
    {
        // The steps below are spaced 2, 0.2 and 1 seconds apart, so the audio on loa is disabled
        // about 3.2 seconds after this coroutine starts.
        paticcal.SetActive(false);
        yield return new WaitForSeconds(2f);
        tnt.transform.GetChild(0).GetComponent<TNT>().No();
        yield return new WaitForSeconds(0.2f);
        home.transform.GetChild(0).gameObject.SetActive(false);
        home.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        paticcalloa.SetActive(false);
        loa.GetComponent<AudioSource>().enabled = false;
        yield return 0;
    }
}
