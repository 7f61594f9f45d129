/*
 * Plays a two-part scene driven by the check field. Start runs DelayStart, which seats playerMain
 * and attaches an EnamyIK component to playerSmoke's animated object so its right hand reaches
 * tagetSmoke. It then shows the smoke, swaps icons and calls
 * Uimanager.instance.OnOnCompleteStartStory about ten seconds in. Play runs DelayPlay, where
 * playerMain throws lap, ghe and ban in turn. Odd check values make Update pin the current object
 * to taynem, and the following even value releases it to physics.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story10 : MonoBehaviour
{
    #region singleton
    public static Story10 instance;
    private void Awake()
    {
        instance = this;
    }
    #endregion

    public GameObject playerMain;
    public GameObject playerSmoke;
    public GameObject lap;
    public GameObject ghe;
    public GameObject ban;
    /// <summary>
    /// Stage counter shared by the coroutines and Update: 0 before the intro, 1, 3 and 5 while lap,
    /// ghe or ban is held at taynem, and 2, 4 and 6 once each has been thrown.
    /// </summary>
    int check;
    public Transform tagetSmoke;
    public Transform tagetSmokeHand;
    public Transform smoke;
    public Transform taynem;

    public Transform posghecuasmokeboy;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // The intro runs only while check is 0. Its waits add up to 1 + 3 + 2 + 2 + 2 = 10 seconds
        // before the completion call.
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            smoke.gameObject.SetActive(false);
            Camera.main.orthographicSize = 5f;
            yield return new WaitForSeconds(1f);
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
            playerSmoke.GetComponent<Playerlv3>().OnSitDown(false);
            playerMain.GetComponent<Playerlv3>().CreateIcon();
            playerSmoke.GetComponent<Playerlv3>().CreateIcon();
            yield return new WaitForSeconds(3f);
            // EnamyIK is added at runtime, so the GetComponent calls that follow find it only
            // because this line runs first.
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetSmoke;
            playerSmoke.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().handValue = 1f;
            smoke.gameObject.SetActive(true);
            yield return new WaitForSeconds(2f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2f);
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(2f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        // Each throw follows the same pattern: set Blend, face 90 degrees, trigger "nem", disable
        // the collider, load the icon, and set an odd check so Update holds the object in the
        // hand.
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<Playerlv3>().GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        // Setting check to 1 makes Update copy taynem's position to lap every frame until the
        // throw below.
        check = 1;
        yield return new WaitForSeconds(0.5f);
        // The Rigidbody2D has to be added before the GetComponent calls that set its velocity.
        // Changing check to 2 stops Update from overriding the physics position. Angular velocity
        // is in degrees per second, so 500 is about 1.4 turns per second.
        lap.AddComponent<Rigidbody2D>();
        lap.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 1f);
        lap.GetComponent<PolygonCollider2D>().enabled = true;
        lap.GetComponent<Rigidbody2D>().angularVelocity = 500f;
        check = 2;
        yield return new WaitForSeconds(0.4f);
        // The hit sound is timed 0.4 seconds after release, not tied to any collision.
        SoundManager.instance.hit.Play();
        yield return new WaitForSeconds(0.6f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0f);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<Playerlv3>().GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 3;
        yield return new WaitForSeconds(0.5f);
        ghe.AddComponent<Rigidbody2D>();
        ghe.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0f);
        ghe.GetComponent<PolygonCollider2D>().enabled = true;
        ghe.GetComponent<Rigidbody2D>().angularVelocity = 500f;
        // Iterating a Transform visits its direct children. Each child of posghecuasmokeboy gets
        // its own Rigidbody2D and enabled collider, so it falls loose along with ghe.
        foreach (Transform tf in posghecuasmokeboy)
        {
            tf.gameObject.AddComponent<Rigidbody2D>();
            tf.GetComponent<PolygonCollider2D>().enabled = true;
        }
        check = 4;
        yield return new WaitForSeconds(0.4f);
        SoundManager.instance.hit.Play();

        yield return new WaitForSeconds(0.6f);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1f);
        playerMain.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("nem");
        playerMain.GetComponent<Playerlv3>().GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
        check = 5;
        yield return new WaitForSeconds(1f);
        // The last throw is heavier and faster than the other two: mass 5, velocity (20, -3) and
        // 1000 degrees per second of spin.
        ban.AddComponent<Rigidbody2D>();
        ban.GetComponent<Rigidbody2D>().mass = 5f;
        ban.GetComponent<Rigidbody2D>().velocity = new Vector2(20f, -3f);
        ban.GetComponent<PolygonCollider2D>().enabled = true;
        ban.GetComponent<Rigidbody2D>().angularVelocity = 1000f;
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.28f);
        check = 6;
        yield return new WaitForSeconds(0.3f);
        SoundManager.instance.hit.Play();
    }
    // Update is called once per frame
    void Update()
    {
        // Runs every frame whatever check is, so smoke stays on tagetSmokeHand both before and
        // after it is shown.
        smoke.transform.position = tagetSmokeHand.transform.position;
        // Only the odd stages pin an object; at the even stages the thrown object is left to its
        // Rigidbody2D.
        if (check == 1)
        {
            lap.transform.position = taynem.position;
        }
        if (check == 3)
        {
            ghe.transform.position = taynem.position;
        }
        if (check == 5)
        {
            ban.transform.position = taynem.position;
        }
    }
}
