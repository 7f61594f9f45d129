/*
 * Runs numbered, timed sequences in which the player throws an object and playerGun is sent target
 * points. Awake publishes the instance and sets the player's "ax" animator trigger. Start attaches
 * ax to hand with a fixed pose and schedules DelayCall 0.5 s later. KichBan starts the Delay
 * coroutine, which picks one of six sequences; these mix GetGun's DirectionGun and
 * OnshootDirection calls, player animator triggers and a spawned copy of ax2D launched through its
 * Rigidbody2D. Each step reads the positions of ball, px and player when that step runs, not when
 * KichBan was called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll11 : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened ManagerTroll11; each Awake overwrites it.
    /// </summary>
    [SerializeField] public static ManagerTroll11 instance;
    [SerializeField] public GameObject playerGun, player, ball, ax, hand, ax2D;
    [SerializeField] public Transform px;

    private void Awake()
    {
        // Assigned in Awake rather than Start, so the reference exists before any Start method in
        // the scene runs.
        instance = this;
        // Fires before the first frame; case 6 of Delay sets the same trigger again partway
        // through its sequence.
        player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
    }
    void Start()
    {
        // Parenting makes ax follow the hand as it animates; the zero local position and fixed
        // local angles fix its grip, and Delay overwrites these angles before each throw.
        ax.transform.SetParent(hand.transform);
        ax.transform.localPosition = new Vector3(0, 0, 0);
        ax.transform.localEulerAngles = new Vector3(-17.716f, 15.903f, -172.496f);
        // Invoke finds DelayCall by its name string, so renaming the method also requires updating
        // this string.
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {

        // The story screen starts on its own only in story mode; in other modes this
        // call never starts it.
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }

    //Kich ban
    public void KichBan(int kb)
    {
        // Each call starts its own coroutine on this component, which stops if this GameObject is
        // deactivated or destroyed; values outside 1 to 6 only reset Blend.
        StartCoroutine(Delay(kb));
    }
    IEnumerator Delay(int script)
    {
        // This runs synchronously inside StartCoroutine, so Blend is zeroed in the same frame
        // KichBan is called, for every script value.
        player.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        switch (script)
        {
            // Timeline from the KichBan call: shot at the ball and throw animation at 1 s,
            // projectile spawned at 1.6 s, made solid at 2.2 s.
            case 1:
                yield return new WaitForSeconds(1f);
                // DirectionGun gets the ball's centre while OnshootDirection gets a point 0.9
                // units higher; a ball at (4, 1, 0) gives a shot target of (4, 1.9, 0).
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                // Turns the animated model, not the player root, by -90 degrees about Y; Rotate is
                // relative, so repeated calls add up.
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                // Overwrites the grip angles set in Start just before the throw trigger.
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                // The held ax is hidden and a fresh ax2D instance flies instead, so ax itself
                // stays parented to hand.
                ax.SetActive(false);
                // Spawn point is 1 unit right of and 2 units above the player root; a player at
                // (0, 0, 0) spawns it at (1, 2, 0).
                GameObject ax2ds = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                // The Vector3 converts to Vector2, dropping z; the copy moves up and right at
                // (6.5, 10) while spinning 400 degrees per second.
                ax2ds.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                // From here on the box collider collides physically instead of only reporting
                // overlaps.
                ax2ds.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
            // First shot targets px exactly, with no 0.9 offset; the throw then runs as in case 1,
            // and one second after the copy turns solid a shot goes at the ball.
            case 2:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(px.transform.position);
                // px is itself a Transform, so px.position and px.transform.position give the same
                // y.
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.transform.position.x, px.position.y, px.transform.position.z), 1);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds1 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds1.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds1.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax2ds1.GetComponent<BoxCollider2D>().isTrigger = false;
                yield return new WaitForSeconds(1f);
                // This second pass repeats the shot, turn and trigger but spawns no new ax2D, and
                // ax stays hidden; the two turns leave the model 180 degrees from where case 2
                // began.
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                break;
            // Throws first with no opening shot; once the copy is solid its circle collider is
            // enabled, a shot goes just ahead of it, and 2 s later a shot goes at the ball.
            case 3:
                yield return new WaitForSeconds(1f);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds12 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds12.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds12.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax2ds12.GetComponent<BoxCollider2D>().isTrigger = false;
                ax2ds12.GetComponent<CircleCollider2D>().enabled = true;
                // The target is read 1.2 s after the spawn: 2 units right of and 2 above the copy,
                // with z from the ball; a copy at (3, 4, 0.5) and ball z 0 give (5, 6, 0).
                playerGun.GetComponent<GetGun>().DirectionGun(new Vector3(ax2ds12.transform.position.x + 2, ax2ds12.transform.position.y + 2, ball.transform.position.z));
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ax2ds12.transform.position.x + 2, ax2ds12.transform.position.y + 2, ball.transform.position.z), 1);
                yield return new WaitForSeconds(2f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);

                break;
            // Same timeline as case 1, with the copy's circle collider enabled together with the
            // box collider change.
            case 4:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds1234 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds1234.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds1234.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax2ds1234.GetComponent<BoxCollider2D>().isTrigger = false;
                ax2ds1234.GetComponent<CircleCollider2D>().enabled = true;
                break;
            // Plays the throw animation without spawning ax2D; the ball itself is launched 2.7 s
            // after KichBan (waits of 1, 1.2 and 0.5 s).
            case 5:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                yield return new WaitForSeconds(1.2f);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.5f);
                // Sets velocity outright rather than adding force, so any earlier motion of the
                // ball is replaced by (6, 10).
                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(6f, 10);

                break;
            // Starts like case 5, then sets "ax" 0.2 s after the ball launch and throws ax2D 2 s
            // later with no extra -90 turn; spawn at 5.5 s, solid at 6.1 s.
            case 6:
                yield return new WaitForSeconds(1f);
                playerGun.GetComponent<GetGun>().DirectionGun(ball.transform.position);
                playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(ball.transform.position.x, ball.transform.position.y + 0.9f, ball.transform.position.z), 1);
                yield return new WaitForSeconds(1.2f);
                player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
                ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.5f);
                ball.GetComponent<Rigidbody2D>().velocity = new Vector2(6f, 10);
                yield return new WaitForSeconds(0.2f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("ax");
                yield return new WaitForSeconds(2f);
                player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
                yield return new WaitForSeconds(0.6f);
                ax.SetActive(false);
                GameObject ax2ds123 = Instantiate(ax2D, new Vector3(player.transform.position.x + 1, player.transform.position.y + 2, player.transform.position.z), player.transform.rotation);
                ax2ds123.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
                ax2ds123.GetComponent<Rigidbody2D>().angularVelocity = 400;
                yield return new WaitForSeconds(0.6f);
                ax2ds123.GetComponent<BoxCollider2D>().isTrigger = false;
                break;
        }
        // Waits one more frame before the coroutine ends.
        yield return 0;
    }
}
