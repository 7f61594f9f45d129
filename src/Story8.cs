/*
 * Plays a scripted scene as a stage machine on the integer check: DelayStat runs the block for the
 * current stage, and Update advances check when a character's animated body crosses a checkpoint,
 * then restarts DelayStat. Stage 0 does setup, stage 1 pans the camera, stages 2–4 bring in and
 * seat the first couple, and stages 5–8 do the same for the second couple before
 * Uimanager.instance.OnOnCompleteStartStory is called. Play starts DelayPlay, which moves the main
 * player under xeUi's first child, resets the four extras and sets runXe so that FixedUpdate
 * drives that child. Time scale is 1.5 from setup until the end of stage 8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story8 : MonoBehaviour
{
    public static Story8 instance;

    public GameObject playerMain;
    public GameObject girld1;
    public GameObject boyd1;
    public GameObject girld2;
    public GameObject boyd2;
    public GameObject loveEffct1;
    public GameObject loveEffct2;
    public GameObject xeUi;

    /// <summary>
    /// Update compares characters' x positions with these: the first covers stages 2–3 and the
    /// second covers stages 5–7.
    /// </summary>
    public Transform chekShiDowGhe1;
    public Transform chekShiDowGhe2;


    /// <summary>
    /// Current stage. DelayStat sets 1, 5 and 7 when a block finishes, and Update sets 2, 3, 4, 6
    /// and 8 when a position test passes.
    /// </summary>
    int check;
    /// <summary>
    /// Once true, FixedUpdate overwrites the horizontal velocity of xeUi's first child on every
    /// physics step. Nothing in this class sets it back to false.
    /// </summary>
    bool runXe;
    private void Awake()
    {
        instance = this;

    }
    private void Start()
    {
        StartCoroutine(DelayStat());
    }

    IEnumerator DelayStat()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            // WaitForSeconds uses scaled time, so the waits below run 1.5 times faster until stage
            // 8 restores 1. For example, the 4 s wait lasts about 2.67 real seconds.
            Time.timeScale = 1.5f;

            Uimanager.instance.isChoose = false;
            playerMain.GetComponent<Playerlv3>().CreateIcon();

            // Pushes the camera 25 units along its local x. Stage 1 in Update pans it back at 30
            // units per second.
            CameraManager.instance.transform.Translate(25, 000, 00);

            // The four extras start hidden and appear in pairs at stages 3 and 6.
            girld1.SetActive(false);
            boyd1.SetActive(false);
            girld2.SetActive(false);
            boyd2.SetActive(false);
            girld1.GetComponent<Playerlv3>().IsGirl(true);
            girld2.GetComponent<Playerlv3>().IsGirl(true);

            yield return new WaitForSeconds(0.2f);
            playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerMain.GetComponent<Playerlv3>().OnWaking(false);
            yield return new WaitForSeconds(4);
            // Update starts panning the camera back only after the 4 s wait.
            check = 1;
        }

        if (check == 3)
        {
            // Stage 3: the player sits at the first checkpoint. The 0.1 drop is undone at stage 4
            // before the player walks on.
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            girld1.SetActive(true);
            boyd1.SetActive(true);

            girld1.GetComponent<Playerlv3>().OnWaking(false);
            boyd1.GetComponent<Playerlv3>().OnWaking(false);
        }

        if (check == 4)
        {
            // Stage 4 seats the first couple. The girl is shifted 0.4 along her local x, and after
            // 1 s the pair are tilted by -11 and 8 degrees about z; stage 8 mirrors these values.
            boyd1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            boyd1.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            boyd1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

            girld1.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            girld1.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            girld1.GetComponent<Playerlv3>().amin.transform.Translate(-0.4f, -0.1f, 0);
            yield return new WaitForSeconds(1);

            girld1.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -11);
            boyd1.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, 8);
            loveEffct1.SetActive(true);
            yield return new WaitForSeconds(1.5f);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(2);

            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, 0.1f, 0);
            playerMain.GetComponent<Playerlv3>().OnWaking(false);
            // Stage 5 lets Update watch for the second checkpoint while the last icon is still
            // pending.
            check = 5;
            yield return new WaitForSeconds(2);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
        }

        if (check == 6)
        {
            // Stage 6: the player sits at the second checkpoint. The second couple walks with
            // OnWaking(true), and Update's stage 7 test checks for a rising x.
            playerMain.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            playerMain.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            playerMain.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
            yield return new WaitForSeconds(1);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("fa");
            girld2.SetActive(true);
            boyd2.SetActive(true);

            girld2.GetComponent<Playerlv3>().OnWaking(true);
            boyd2.GetComponent<Playerlv3>().OnWaking(true);

            check = 7;
        }

        if (check == 8)
        {
            boyd2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            boyd2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            boyd2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

            girld2.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
            girld2.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            girld2.GetComponent<Playerlv3>().amin.transform.Translate(0.4f, -0.1f, 0);

            // Stage 8 ends by restoring normal time scale and reporting the scene complete.
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("liec");
            yield return new WaitForSeconds(1.5f);


            girld2.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, 11);
            boyd2.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 0, -8);
            loveEffct2.SetActive(true);
            yield return new WaitForSeconds(2);
            playerMain.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tucgian");
            yield return new WaitForSeconds(2);
            Time.timeScale = 1f;
            Uimanager.instance.OnOnCompleteStartStory();

        }
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1);
        playerMain.GetComponent<Playerlv3>().Run(true);
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;

        yield return new WaitForSeconds(5);

        // After the 5 s run, the player's animated body is reparented under xeUi's first child at
        // a fixed local offset, so it moves with that child.
        playerMain.GetComponent<Playerlv3>().amin.transform.SetParent(xeUi.transform.GetChild(0));
        playerMain.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(1, -0.4f, 1);
        playerMain.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
        playerMain.GetComponent<Playerlv3>().OnSitDown(false);

        yield return new WaitForSeconds(0.5f);

        // Each extra goes through BackPlayerToPosAmin and is then lowered by the same 0.1 used
        // when seated.
        boyd2.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        boyd2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
        girld2.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        girld2.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);

        boyd1.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        boyd1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
        girld1.GetComponent<Playerlv3>().BackPlayerToPosAmin();
        girld1.GetComponent<Playerlv3>().amin.transform.Translate(0, -0.1f, 0);
        runXe = true;


        yield return new WaitForSeconds(1);
        SoundManager.instance.OnCar();

        yield return new WaitForSeconds(5);
        loveEffct1.SetActive(false);
        loveEffct2.SetActive(false);

    }

    private void Update()
    {
        if (check == 1)
        {
            // Stage 1 moves the camera left by 30 units per scaled second. At x <= 0 it snaps to
            // (0, -2.18, 0), so no overshoot from the last frame remains.
            CameraManager.instance.transform.Translate(-30 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x <= 0)
            {
                check = 2;
                CameraManager.instance.transform.position = new Vector3(0, -2.18f, 00);
            }
        }

        // Each test sets the next stage before starting DelayStat, so it cannot fire again on the
        // following frame.
        if (check == 2 && playerMain.GetComponent<Playerlv3>().amin.transform.position.x <= chekShiDowGhe1.position.x)
        {
            check = 3;
            StartCoroutine(DelayStat());
        }
        // Stage 4 fires while the boy is still 0.9 units right of the first checkpoint.
        if (check == 3 && boyd1.GetComponent<Playerlv3>().amin.transform.position.x <= chekShiDowGhe1.position.x + 0.9f)
        {
            check = 4;
            StartCoroutine(DelayStat());
        }
        if (check == 5 && playerMain.GetComponent<Playerlv3>().amin.transform.position.x <= chekShiDowGhe2.position.x)
        {
            check = 6;
            StartCoroutine(DelayStat());
        }
        // Uses >= and -0.9: stage 8 fires when the second boy reaches 0.9 units left of the second
        // checkpoint.
        if (check == 7 && boyd2.GetComponent<Playerlv3>().amin.transform.position.x >= chekShiDowGhe2.position.x - 0.9f)
        {
            check = 8;
            StartCoroutine(DelayStat());
        }
    }

    private void FixedUpdate()
    {
        if (runXe)
        {
            // The current y velocity is kept so gravity still acts, while x is forced to -5.
            xeUi.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-5, xeUi.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity.y);
        }
    }
}
