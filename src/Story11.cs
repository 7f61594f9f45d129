/*
 * Plays a staged chase and fight, using the check field as a state machine that runs from 0 to 20.
 * Update polls distances between enamyMain and the other characters, x positions against
 * tagetLeoTuong, tagetCheck2 or a bullet, and the camera's x. When a condition holds, Update
 * advances check and restarts DelayStart or DelayPlay, whose if-blocks run the branch matching the
 * new value. Those branches play animations and then move check on to the next stage that Update
 * polls. Start speeds time to 1.5, and the branch at check 20 restores normal time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story11 : MonoBehaviour
{
    #region singleton
    public static Story11 instance;
    private void Awake()
    {
        instance = this;
    }
    #endregion

    public Playerlv3 enamyMain;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public GameObject enamy3;
    public Transform tagetLeoTuong;
    public Transform tagetCheck2;
    public float distinct;
    /// <summary>
    /// Update reads this to choose which condition to poll, and the coroutine branches write the
    /// next value. A new stage therefore needs both a coroutine branch and an Update test.
    /// </summary>
    int check;

    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        // WaitForSeconds and Time.deltaTime both follow timeScale. At 1.5, a 1 second wait lasts
        // about 0.67 real seconds, and the 30 per second camera pan covers about 45 units per real
        // second.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        // The if-blocks are tested in order. Each branch that changes check sets a value with no
        // later block, so one call runs at most one branch; e.g. the check 3 branch ends on 4, and
        // the check 5 block is skipped.
        if (check == 0)
        {
            Uimanager.instance.isChoose = false;
            yield return new WaitForSeconds(0.1f);
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.OnWaking(true);
            enamy1.OnWaking(false);
            check = 1;
        }
        if (check == 2)
        {
            enamy1.Run(false);
        }
        if (check == 3)
        {
            // Animator.Play jumps straight to the named state instead of going through a trigger.
            enamy1.amin.Play("chay lao nga lv11");
            enamyMain.amin.SetFloat("Blend", 1);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.1f);
            enamyMain.OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.5f);
            // Check becomes 4 only after the hit sound and Ondie, so Update's tagetLeoTuong test
            // starts once enamy1 is down.
            enamy1.Ondie();
            check = 4;
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.Run(true);
        }
        if (check == 5)
        {
            enamyMain.amin.SetFloat("Blend", 2);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(2f);
            // The 2 second wait lets the jump play before Update starts panning the camera at
            // check 6.
            check = 6;
        }
        if (check == 7)
        {
            enamy2.amin.SetFloat("Blend", 0.28f);
            enamy2.amin.gameObject.transform.localEulerAngles = new Vector3(0f, -90f, 0f);
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.Run(true);
        }
        if (check == 8)
        {
            enamy2.amin.SetFloat("Blend", 0);
            enamy2.Run(false);
        }
        if (check == 9)
        {
            enamy2.amin.SetFloat("Blend", 1);
            enamy2.amin.SetTrigger("jump");
            enamyMain.amin.SetFloat("Blend", 3);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            enamy2.amin.SetFloat("Blend", 0);
            enamy2.Run(false);
            yield return new WaitForSeconds(2f);
            enamy2.Run(true);
            check = 10;
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0f, -90f, 0f);

        }
        if (check == 11)
        {
            enamyMain.amin.SetFloat("Blend", 4);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            enamy2.amin.SetFloat("Blend", 2);
            enamy2.amin.gameObject.transform.localEulerAngles = new Vector3(0f, -10f, 0f);
            enamy2.Ondie();
            yield return new WaitForSeconds(1f);
            enamyMain.amin.gameObject.transform.Translate(0f, 0.4f, 0f);
            yield return new WaitForSeconds(1f);
            enamyMain.amin.SetFloat("Blend", 0f);
            // Only the local z is reset here. The x and y values, including the effect of the
            // earlier Translate, are kept.
            enamyMain.amin.gameObject.transform.localPosition = new Vector3(enamyMain.amin.gameObject.transform.localPosition.x, enamyMain.amin.gameObject.transform.localPosition.y, 0f);
            enamyMain.Run(true);
            yield return new WaitForSeconds(1f);
            check = 12;
        } 
        if (check == 14)
        {
            enamyMain.amin.SetFloat("Blend", 1);
            enamyMain.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1f);
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0f, 20f, 0f);
            check = 15;
        }
        if (check == 16)
        {
            // Aims enamy3's gun at enamyMain, then freezes enamy3's Rigidbody2D so it no longer
            // moves under physics before the completion call.
            enamy3.GetComponent<GetGun>().DirectionGun(enamyMain.amin.transform.position);
            enamy3.GetComponent<Rigidbody2D>().constraints=RigidbodyConstraints2D.FreezeAll;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        // Play has an effect only when check is 16. The 18 and 20 branches are started by Update
        // after it has moved check there.
        if (check==16)
        {
            yield return new WaitForSeconds(1f);
            // The aim point is one unit above enamyMain's animated object, and the same point is
            // passed to both the aim call and the shoot call.
            Vector3 dir = new Vector3(enamyMain.amin.transform.position.x, enamyMain.amin.transform.position.y + 1f, enamyMain.amin.transform.position.z);
            enamy3.GetComponent<GetGun>().DirectionGun(dir);
            enamy3.GetComponent<GetGun>().OnshootDirection(dir, 1);
            enamyMain.amin.SetFloat("Blend", 5);
            enamyMain.amin.SetTrigger("jump");
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            yield return new WaitForSeconds(1.3f);
            enamyMain.amin.SetFloat("Blend", 0);
            enamyMain.amin.SetTrigger("run");
            check = 17;
        }
        if (check==18)
        {
            enamyMain.amin.SetFloat("Blend", 6);
            enamyMain.amin.SetTrigger("jump");
            enamyMain.amin.gameObject.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
            yield return new WaitForSeconds(0.9f);
            // This aim point takes z from enamyMain's root transform, whereas the earlier shot
            // takes it from the animated object.
            Vector3 dir = new Vector3(enamyMain.amin.transform.position.x, enamyMain.amin.transform.position.y + 1f, enamyMain.transform.position.z);
            enamy3.GetComponent<GetGun>().DirectionGun(dir);
            enamy3.GetComponent<GetGun>().OnshootDirection(dir, 1);
            // GameObject.Find returns an active object with exactly this name. Update's check 19
            // test reads its position, so the shot must have produced it by the time check becomes
            // 19.
            bullet = GameObject.Find("Bullet(Clone)");
            check = 19;
            yield return new WaitForSeconds(1);
        }
        if (check==20)
        {
            yield return new WaitForSeconds(0.15f);
            // Moves enamyMain's root to where its animated child is now, taking z from this
            // script's own transform. The child is then set to a fixed local offset.
            enamyMain.transform.position = new Vector3(enamyMain.amin.transform.position.x, enamyMain.amin.transform.position.y, transform.position.z);
            enamyMain.amin.transform.localPosition = new Vector3(0f, 0f, 0.66f);
            // enamyMain must have at least three children. Child 2 gets a fixed local position and
            // a 44.681 degree z rotation.
            enamyMain.transform.GetChild(2).transform.localPosition = new Vector3(0.67f, 0.6f, 0f);
            enamyMain.transform.GetChild(2).transform.localEulerAngles = new Vector3(0f, 0f, 44.681f);
            yield return new WaitForSeconds(0.25f);
            // Restores the speed changed in Start; 0.02 is Unity's default fixed timestep.
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
        }
    }
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // These tests are separate ifs, not else-ifs. When check turns from 1 to 2, the 6.5
            // test runs in the same frame and can reach 3 at once if the characters are already
            // that close.
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy1.amin.transform.position) <= 17f)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }

        }
        if (check == 2)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy1.amin.transform.position) <= 6.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            if (enamyMain.amin.transform.position.x >= tagetLeoTuong.position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            // Pans the camera along x at 30 units per scaled second until it reaches 19; e.g. from
            // x 0 this takes about 0.63 scaled seconds.
            CameraManager.instance.transform.Translate(30f * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 19f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 7)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 13f)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 7f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 10)
        {
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy2.amin.transform.position) <= 9f)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 12)
        {
            CameraManager.instance.transform.Translate(30f * Time.deltaTime, 0, 0);
            // The second pan stops at x 45.1 and only sets check to 13, without starting a
            // coroutine. The next step waits for enamyMain to pass tagetCheck2.
            if (CameraManager.instance.transform.position.x >= 45.1f)
            {
                check = 13;
            }
        }
        if (check == 13)
        {
            if (enamyMain.amin.transform.position.x >= tagetCheck2.position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 15)
        {
            CameraManager.instance.transform.Translate(30f * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 56f)
            {
                check = 16;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 17)
        {
            // enamy3 must carry an Enamy component, whose animated object is the distance target.
            if (Vector2.Distance(enamyMain.amin.transform.position, enamy3.GetComponent<Enamy>().amin.transform.position) <= 9.5f)
            {
                check = 18;
                StartCoroutine(DelayPlay());
            }
        }
        if (check==19)
        {
            // Fires once enamyMain's animated x is at or left of the bullet's x plus 0.2; e.g. a
            // bullet at x 10 triggers at x 10.2 or less.
            if (enamyMain.amin.transform.position.x<=bullet.transform.position.x+0.2f)
            {
                check = 20;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
