/*
 * Runs an axe-throw scene: the player's axe model sits in a hand object while playerGun fires
 * twice at px. Start fixes the axe's local pose, then after 0.5 s tells Uimanager the intro is
 * done, in story mode only. Play runs Delay, which turns the model, triggers nem, hides the held
 * axe and launches an ax2D clone with velocity and spin. It ends by calling OnWaking(false).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story14 : MonoBehaviour
{
    public static Story14 instance;
    public GameObject playerGun;
    public GameObject player;
    public GameObject ball;
    public GameObject ax;
    public GameObject hand;
    public GameObject ax2D;
    public Transform px;
    void Awake()
    {
        instance = this;
        player.GetComponent<Playerlv3>().amin.SetTrigger("ax");

    }
    void Start()
    {
        ax.transform.SetParent(hand.transform);
        ax.transform.localPosition = new Vector3(0f, 0f, 0f);
        ax.transform.localEulerAngles = new Vector3(-17.716f, 15.903f, -172.496f);
        // Invoke finds the method by its string name, so renaming DelayCall stops the call without
        // a compile error.
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {

        player.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        yield return new WaitForSeconds(1f);
        playerGun.GetComponent<GetGun>().DirectionGun(px.transform.position);
        playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.transform.position.x, px.position.y, px.transform.position.z), 1);

        // Rotate adds to the current turn; the two calls in Delay turn the model by -180 degrees
        // in all.
        player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
        player.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        yield return new WaitForSeconds(0.6f);
        ax.SetActive(false);
        GameObject ax2ds;
        ax2ds = Instantiate(ax2D, new Vector3(player.transform.position.x+1, player.transform.position.y + 2f, player.transform.position.z), player.transform.rotation);
        // The Vector3 converts to a Vector2, dropping z: 6.5 right and 10 up, spinning at 400
        // degrees per second.
        ax2ds.GetComponent<Rigidbody2D>().velocity = new Vector3(6.5f, 10f);
        ax2ds.GetComponent<Rigidbody2D>().angularVelocity = 400;
        yield return new WaitForSeconds((float)0.6);

        // Until now the collider is a trigger and passes through other colliders; after 0.6 s of
        // flight it collides.
        ax2ds.GetComponent<BoxCollider2D>().isTrigger = false;
        yield return new WaitForSeconds(1f);
        playerGun.GetComponent<GetGun>().DirectionGun(px.transform.position);
        playerGun.GetComponent<GetGun>().OnshootDirection(new Vector3(px.transform.position.x, px.position.y, px.transform.position.z), 1);

        player.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        ax.transform.localEulerAngles = new Vector3(6.419f, -246.168f, -18.837f);
        yield return new WaitForSeconds(1f);
        yield return new WaitForSeconds(1f);
        player.GetComponent<Playerlv3>().OnWaking(false);

    }
}
