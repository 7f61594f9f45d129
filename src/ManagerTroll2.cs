/*
 * Starts one of four gameplay openings, chosen by number, after a short delay. StartGame stores
 * the number in script and runs DelayPlay, which after 0.25 s sets GetGun.instance.moveGun.
 * Depending on the number, DelayPlay also starts PlayerNogun's PlayGame or runs a timed two-shot
 * sequence. Start publishes the instance and schedules DelayCall.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll2 : MonoBehaviour
{
    public bool isPlay;
    [SerializeField] public static ManagerTroll2 instance;
    public int script;

    void Start()
    {
        // Assigned in Start, not Awake, so it is unset for any code that runs before this Start.
        instance = this;
        Invoke("DelayCall", 0.5f);

    }
    void DelayCall()
    {

        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void StartGame(int vl)
    {
        script = vl;
        StartCoroutine(DelayPlay());
    }

    public IEnumerator DelayPlay()
    {
        // The switch reads script before the first yield, inside StartCoroutine, so a later
        // StartGame changes only the branch of the new run.
        switch (script)
        {
            case 1:
                yield return new WaitForSeconds(0.25f);
                // PlayGame runs as a coroutine owned by this component, so it stops if this
                // GameObject is deactivated.
                StartCoroutine(PlayerNogun.instance.PlayGame());
                GetGun.instance.moveGun = true;
                break;
            case 2:
                yield return new WaitForSeconds(0.25f);
                GetGun.instance.moveGun = true;
                break;
            case 3:
                yield return new WaitForSeconds(0.25f);
                StartCoroutine(PlayerNogun.instance.PlayGame());
                GetGun.instance.moveGun = true;
                break;
            case 4:
                yield return new WaitForSeconds(0.25f);
                GetGun.instance.moveGun = true;

                // Shrinks the player's capsule to 1 by 1 around a lower centre for both shots;
                // timeline: shots at 2.35 s and 4.5 s, capsule restored and OnThrow at 6.55 s.
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().offset = new Vector2(0f, -0.4f);
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().size = new Vector2(1f, 1f);

                for (int i = 0; i < 2; i++)
                {
                    yield return new WaitForSeconds(2f);
                    // Only the second pass plays the enemy's "ngam" state, just before the second
                    // shot.
                    if (i == 1)
                    {
                        Enamy.instance.amin.Play("ngam");
                    }
                    PlayerNogun.instance.amin.SetInteger("ne", 1);
                    yield return new WaitForSeconds(0.1f);
                    GetGun.instance.OnShoot();
                    yield return new WaitForSeconds(0.05f);
                    PlayerNogun.instance.amin.SetInteger("ne", 10);
                }
                yield return new WaitForSeconds(2f);
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().offset = new Vector2(0f, 0.28f);
                PlayerNogun.instance.GetComponent<CapsuleCollider2D>().size = new Vector2(1f, 2.37f);
                GetGun.instance.OnThrow();
                break;
        }
        yield return new WaitForSeconds(0);
    }
    void Update()
    {

    }
}
