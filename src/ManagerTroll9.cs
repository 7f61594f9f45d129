/*
 * Scripted shooting sequences for a level with a gunner, a roped character and a ball. Start
 * registers the singleton and puts the roped character into its drag animation. Half a second
 * later it starts the story through Uimanager, but only when Managerlv's AdModStyle is 0. KichBan
 * stores a scenario number and starts Delay. For each scenario, Delay aims the gun with
 * GetGun.DirectionGun, waits, then fires with OnshootDirection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll9 : MonoBehaviour
{
    public static ManagerTroll9 instance;
    public int scrpt;
    public GameObject playerGun;
    public GameObject playerRope;
    public GameObject ball;
    void Start()
    {
        instance = this;
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag",true);
        Invoke("DelayCall",0.5f);
    }

    void DelayCall()
    {
        if(Managerlv.instance.AdModStyle == 0)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void KichBan(int kb)
    {
        // scrpt is read again at each block of Delay, after every wait, not only when the
        // coroutine starts.
        scrpt = kb;
        StartCoroutine(Delay());
    }

    IEnumerator Delay()
    {
        // A KichBan call made during one of the waits can let a later block also run in the same
        // coroutine. Values other than 1 to 4 run no block.
        if(scrpt == 1)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1);
            playerGun.GetComponent<GetGun>().OnshootDirection(playerRope.transform.position,1);
        }
        if(scrpt == 2)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1);
            // Fires one unit below the point it aimed at. A second later it releases the rope and
            // ends the drag animation.
            playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(playerRope.transform.position.x,playerRope.transform.position.y - 1,playerRope.transform.position.z),1);
            yield return new WaitForSeconds(1);
            Rope.instance.OnRope();
            playerRope.GetComponent<Playerlv3>().amin.SetBool("drag",false);
        }
        if(scrpt == 3)
        {
            // Aims and fires 2.5 units above the roped character's position.
            playerGun.GetComponent<GetGun>().DirectionGun(new Vector3(playerRope.transform.position.x,playerRope.transform.position.y + 2.5f,playerRope.transform.position.z));
            yield return new WaitForSeconds(1);
            playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(playerRope.transform.position.x,playerRope.transform.position.y + 2.5f,playerRope.transform.position.z),1);
        }
        if(scrpt == 4)
        {
            playerGun.GetComponent<GetGun>().DirectionGun(playerRope.transform.position);
            yield return new WaitForSeconds(1);
            playerGun.GetComponent<GetGun>().OnshootDirection(playerRope.transform.position,1);
            yield return new WaitForSeconds(0.5f);
            // After the first shot at the roped character, it re-aims at the ball 0.5 seconds
            // later and fires after another 0.5 seconds.
            playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
            yield return new WaitForSeconds(0.5f);
            playerGun.GetComponent<GetGun>().OnshootDirection(ball.transform.position,1);
        }
    }
    void Update()
    {
        
    }
}
