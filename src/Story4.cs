/*
 * Plays a short two-character scene as steps on check. Start runs DelayStart's branch 0. Update
 * advances check when wcBoyTuc's animated model crosses checkRun's x. DelayStart and DelayPlay run
 * the timed animation and icon changes for each step. After DelayStart's check 2 branch hands over
 * to Uimanager, Play continues in DelayPlay, whose check 4 branch gives the WC pieces physics and
 * turns wcBoyTuc around.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story4 : MonoBehaviour
{
    public static Story4 instance;
    public GameObject wcBoy,wcBoyTuc;
    public Transform checkRun;
    public GameObject fart,bom;
    public Transform WC;
    public GameObject sound;
    /// <summary>
    /// Starts at 0 and only this class changes it: 1 and 3 are Update waits, 2 belongs to
    /// DelayStart and then Play, and 4 to DelayPlay.
    /// </summary>
    private int check;
    private void Awake()
    {
        instance = this;
       
    }
    void Start()
    {
        Uimanager.instance.isChoose = false;
        StartCoroutine(DelayStart());
    }
    IEnumerator DelayStart()
    {
        if(check == 0)
        {
            wcBoy.GetComponent<Playerlv3>().OnSitDown(false);
            wcBoy.GetComponent<Playerlv3>().CreateIcon();
            wcBoyTuc.GetComponent<Playerlv3>().CreateIcon();
            // Icons are created first, and Loadicon is called on each icon field only after this
            // 0.3 second wait.
            yield return new WaitForSeconds(0.3f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            yield return new WaitForSeconds(3f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("run");
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 1);
            // A yaw of 90 points the model toward rising x, which is what Update's check 1 test
            // waits for.
            wcBoyTuc.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 90, 0);
        
            check = 1;
        }
        if(check == 2)
        {
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("Angry");
            yield return new WaitForSeconds(1f);
            wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);        
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("leluoi");
            yield return new WaitForSeconds(1.5f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
            // Moves the root to where the animated child has walked, then resets the child's local
            // offset, so later motion starts from the root's new place.
            wcBoyTuc.transform.position = new Vector3(wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x, wcBoyTuc.transform.position.y, wcBoyTuc.transform.position.z);
            wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(0, -0.533f, 0.66f);
            yield return new WaitForSeconds(2f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
           
        }
    }
    /// <summary>
    /// Has an effect only while check is 2, where DelayStart leaves it after handing over, or 4.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {
        if(check == 2)
        {
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(1f);
            // A yaw of -90 turns the model back, so its x falls. Update waits for it to get 4
            // units left of checkRun; with checkRun at 6, that means x at or below 2.
            wcBoyTuc.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, -90, 0);

            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.25f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            check = 3;
        }
        if(check == 4)
        {
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("ram");
            yield return new WaitForSeconds(2f);
            wcBoyTuc.GetComponent<CapsuleCollider2D>().enabled = false;
            SoundManager.instance.fart.Play();
            fart.SetActive(true);
            yield return new WaitForSeconds(0.1f);
            bom.SetActive(true);
            bom.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            bom.transform.GetChild(0).GetComponent<TNT>().No();
            yield return new WaitForSeconds(0.2f);
            // Iterating a Transform visits only its direct children, and each one gets its own
            // Rigidbody2D so it falls separately.
            foreach(Transform p in WC)
            {
                p.gameObject.AddComponent<Rigidbody2D>();
            }
            yield return new WaitForSeconds(1f);        
            wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
            wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("0");
            yield return new WaitForSeconds(1f);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            wcBoyTuc.GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0, 180, 0);
            wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.5f);
        }
    }
    // Update is called once per frame
    void Update()
    {
        if(check == 1)
        {
            if(wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x >= checkRun.transform.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 3)
        {
            if (wcBoyTuc.GetComponent<Playerlv3>().amin.transform.position.x <= checkRun.transform.position.x - 4)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
