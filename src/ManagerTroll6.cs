/*
 * Runs a rope-and-drag level: Start enables the player's animator and sets its "drag" bool, and
 * KichBan releases the rope through Rope.instance, either at once or after a helper character runs
 * in. Cases 1 to 3 tune ball's physics at the release. Cases 4 and 5 start DelayScript and also
 * arm Update through the script field. Update waits for the helper to pass a marker, triggers its
 * drag animation and records chop's horizontal gap from the helper's hand. After 0.1 s it moves
 * chop with that hand every frame through the step field.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll6 : MonoBehaviour
{
    [SerializeField] public Playerlv3 player;
    [SerializeField] public GameObject playerRight, playerLeft;
    [SerializeField] public static ManagerTroll6 instance;
    [SerializeField] public GameObject ball;
    [SerializeField] public Transform postDrag, postDragLeft, postHandDrag, postHandDragLeft;
    [SerializeField] public GameObject chop;
    /// <summary>
    /// script picks which helper Update watches (4 right, 5 left, 0 none); step stays 0 until a
    /// drag starts, then 1 or 2 picks which hand chop follows.
    /// </summary>
    int script, step;
    /// <summary>
    /// Horizontal gap between hand and chop, captured once when the helper reaches its marker.
    /// </summary>
    float distinct;
    void Start()
    {
        instance = this;
        player.amin.enabled = true;
        player.amin.SetBool("drag", true);
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {

        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    //Kich ban
    public void KichBan(int kb)
    {
        script = kb;
        // The sound plays for every kb, including values that match no case.
        SoundManager.instance.whell.Play();
        switch (kb)
        {
            case 1:

                Rope.instance.OnRope();
                player.amin.SetBool("drag", false);
                ball.GetComponent<Rigidbody2D>().mass = 20;
                ball.GetComponent<Rigidbody2D>().drag = 0;
                ball.GetComponent<Rigidbody2D>().angularDrag = 0;

                break;
            case 2:
                Rope.instance.OnRope();
                player.amin.SetBool("drag", false);
                ball.GetComponent<Rigidbody2D>().mass = 20;
                ball.GetComponent<Rigidbody2D>().drag = 0;
                ball.GetComponent<Rigidbody2D>().angularDrag = 0;
                // AddForce defaults to ForceMode2D.Force, so the -300 push is applied over one
                // physics step rather than as an instant velocity change.
                ball.GetComponent<Rigidbody2D>().AddForce(new Vector2(-300, 0));
                break;
            case 3:
                Rope.instance.OnRope();
                player.amin.SetTrigger("fall");
                ball.GetComponent<Rigidbody2D>().mass = 20;
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<Rigidbody2D>().angularDrag = 0.2f;
                // The second assignment replaces the first, so the player ends with only rotation
                // frozen before the (3, 0) velocity is set.
                player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
                player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
                player.GetComponent<Rigidbody2D>().velocity = new Vector2(3, 0);
                break;
            case 4:
                // script is already 4 or 5 at this point, so Update checks the helper's position
                // from the next frame on, while the rope is released only after DelayScript's 0.8
                // s wait.
                StartCoroutine(DelayScript(4));
                break;
            case 5:
                StartCoroutine(DelayScript(5));
                break;
        }
    }
    IEnumerator DelayScript(int scrp)
    {
        if (scrp == 4)
        {
            playerRight.transform.Rotate(0, 90, 0);
            playerRight.GetComponent<Animator>().SetTrigger("run");
            yield return new WaitForSeconds(0.8f);
            Rope.instance.OnRope();
            player.amin.SetBool("drag", false);
        }
        if (scrp == 5)
        {
            playerLeft.transform.Rotate(0, -90, 0);
            playerLeft.GetComponent<Animator>().SetTrigger("run");
            yield return new WaitForSeconds(0.8f);
            Rope.instance.OnRope();
            player.amin.SetBool("drag", false);
        }
    }

    void Update()
    {
        if (script == 4 && playerRight)
        {
            if (playerRight.transform.position.x <= postDrag.transform.position.x)
            {
                playerRight.GetComponent<Animator>().SetTrigger("dragbject");
                // Resetting script to 0 makes this branch fire once; a hand at x 5 and chop at x 3
                // store a distinct of 2.
                script = 0;
                distinct = postHandDrag.position.x - chop.transform.position.x;
                Invoke("DelayDrag", 0.1f);
            }
        }
        if (step == 1)
        {
            // Keeps chop at the stored gap left of the hand, plus 0.1: with a distinct of 2 and
            // the hand moved to x 4, chop goes to x 1.9; only x changes.
            chop.transform.position = new Vector3(postHandDrag.transform.position.x - distinct - 0.1f, chop.transform.position.y, chop.transform.position.z);
        }
        if (script == 5)
        {
            if (playerLeft.transform.position.x >= postDragLeft.transform.position.x)
            {
                playerLeft.GetComponent<Animator>().SetTrigger("dragbject");
                script = 0;
                // Mirrored gap, chop minus hand; chop at 6 and the left hand at 4 store 2.
                distinct = chop.transform.position.x - postHandDragLeft.position.x;
                Invoke("DelayLeft", 0.1f);

            }
        }
        if (step == 2)
        {
            // With a distinct of 2 and the left hand at x 5, chop is placed at 5 + 2 - 0.7 = 6.3.
            chop.transform.position = new Vector3(postHandDragLeft.transform.position.x + distinct - 0.7f, chop.transform.position.y, chop.transform.position.z);
        }
    }
    void DelayDrag()
    {
        // Following starts 0.1 s after the trigger; nothing in this class resets step, so chop
        // follows the hand every frame from then on.
        step = 1;
    }
    void DelayLeft()
    {
        step = 2;
    }
}
