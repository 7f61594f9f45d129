/*
 * Prepares a level's props from the current level number and script, then launches ball on a
 * numbered choice. Start publishes the instance, starts Delay and schedules DelayCall. Delay waits
 * 0.2 s, tilts ball's first child for some script values and seats the character under aminsit,
 * skipping each step on one level number. KichBan destroys the ObjectShowInfor instance, adds a
 * Rigidbody2D to ball with a mass for each choice and optional scene changes, and hands ball to
 * Playerlv3.OnPush.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll4 : MonoBehaviour
{
    [SerializeField] public Playerlv3 player;
    [SerializeField] public GameObject ball, ball2, boxChanBapbenh, boxFireBall;
    [SerializeField] public PhysicsMaterial2D mt2D;
    [SerializeField] public static ManagerTroll4 instance;
    [SerializeField] public Animator aminsit;

    void Start()
    {
        instance = this;
        StartCoroutine(Delay());
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public IEnumerator Delay()
    {
        // ValueLevel and script are read after this wait, so they need to be set within 0.2 s of
        // Start.
        yield return new WaitForSeconds(0.2f);
        // Level 34 with script 3 tilts the child by 35 degrees but skips the seating block; level
        // 35 seats the character without any tilt.
        if (Managerlv.instance.ValueLevel != 35)
        {
            if (Managerlv.instance.script == 2)
            {
                ball.transform.GetChild(0).transform.Rotate(0, 0, -100);
            }
            if (Managerlv.instance.script == 3 || Managerlv.instance.script == 4 || Managerlv.instance.script == 5)
            {
                ball.transform.GetChild(0).transform.Rotate(0, 0, 35);
            }
        }
        if (Managerlv.instance.ValueLevel != 34)
        {
            aminsit.enabled = true;
            aminsit.SetTrigger("sit");
            // Rotations are relative: scripts 4 and 5 add 180 more below, leaving the model 270
            // degrees from its start, and move the parent 1.3 units along its own negative x axis.
            aminsit.transform.Rotate(0, 90, 0);
            // Shrinks the parent's capsule to 0.14 by 0.14, centred 0.42 below its origin.
            aminsit.transform.parent.gameObject.GetComponent<CapsuleCollider2D>().offset = new Vector2(-0.047f, -0.42f);
            aminsit.transform.parent.gameObject.GetComponent<CapsuleCollider2D>().size = new Vector2(0.14f, 0.14f);
            if (Managerlv.instance.script == 5 || Managerlv.instance.script == 4)
            {
                aminsit.transform.Rotate(0, 180, 0);
                aminsit.transform.parent.Translate(-1.3f, 0, 0);
            }
        }
    }
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            case 1:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 20;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 1;
                // This case only fetches ball2's Rigidbody2D, so ball2 must already carry one; its
                // mass of 100 is a hundred times ball's.
                ball2.GetComponent<Rigidbody2D>().mass = 100;
                // mt2D is a shared asset, so bounciness 0.7 applies to every collider that uses
                // it.
                mt2D.bounciness = 0.7f;
                ball.GetComponent<CircleCollider2D>().sharedMaterial = mt2D;
                boxChanBapbenh.SetActive(false);
                player.OnPush(ball);

                break;
            case 4:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                boxFireBall.SetActive(true);
                player.OnPush(ball);
                break;
            // Cases 4 and 5 do the same thing; case 6 matches case 1.
            case 5:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                boxFireBall.SetActive(true);
                player.OnPush(ball);
                break;
            case 6:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 10;
                player.OnPush(ball);
                break;
        }

    }

    void Update()
    {

    }
}
