/*
 * Plays one of three scripted sequences: playerMain pushes the ball, and in later variants
 * playerRun runs briefly and a triangle tilts. Start registers the instance and, after 0.5 s,
 * completes the story start when in story mode. KichBan stores the variant, starts Delay and
 * destroys the ObjectShowInfor object if one exists.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll10 : MonoBehaviour {
    public GameObject playerMain;
    public GameObject playerRun;
    public GameObject ball;
    public static ManagerTroll10 instance;
    public GameObject triangle;
    public int scrpt;
    // Use this for initialization
    void Start () {
        instance = this;
        Invoke("DelayCall", 0.5f);
    }
    public void KichBan(int kb)
    {
        scrpt = kb;
        StartCoroutine(Delay());
        if(ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
    }
    private void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    /// <summary>
    /// Troll level 10 picks a variant from 1 to 3 and story level 30 passes 1, so each value
    /// matches one of the branches below.
    /// </summary>
    IEnumerator Delay()
    {
        // Each branch has playerMain push the ball, then waits 4 s before setting constraints to
        // FreezeRotation alone. This replaces any earlier constraint flags and leaves the body
        // free to move in x and y.
        if(scrpt==1)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4f);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        }
        if(scrpt==2)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4f);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            yield return new WaitForSeconds(1f);
            playerRun.GetComponent<CapsuleCollider2D>().enabled = false;
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("run");
            // The animator turns 90° about y for the run and back by -90° afterwards, so the two
            // Rotate calls must stay paired or the model stays turned.
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            yield return new WaitForSeconds(1f);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
        }
        if (scrpt == 3)
        {
            playerMain.GetComponent<Playerlv3>().OnPush(ball);
            yield return new WaitForSeconds(4f);
            playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            // A zero-second wait still suspends the coroutine until a later frame.
            yield return new WaitForSeconds(0f);
            playerRun.GetComponent<CapsuleCollider2D>().enabled = false;
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("run");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, 90, 0);
            yield return new WaitForSeconds(0.6f);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerRun.GetComponent<Playerlv3>().amin.transform.Rotate(0, -90, 0);
            playerRun.GetComponent<Playerlv3>().amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.6f);
            // Ten steps of -1.5° turn the triangle by -15° about z, spread over at least ten waits
            // of 0.01 s.
            for(int i=0;i<10;i++)
            {
                triangle.transform.Rotate(0,0,-1.5f);
                yield return new WaitForSeconds(0.01f);
            }
        }
    }
    // Update is called once per frame
    void Update () {
        
    }
}
