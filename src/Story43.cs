/*
 * Stages a brawl scene as steps on check, which starts at -3. Update compares the x positions of a
 * black and a blue fighter and advances check, and DelayStart runs each step's timed animations.
 * The opening pair collides and is destroyed, then DelayStart falls straight into step 0. Step 0
 * fills blackList and blueList from the children of blackPost and bluePost and releases them
 * through MakeQuan while a cheer plays. When a second pair meets, the UI is told. Play later runs
 * DelayPlay, which ends the fight and sends another crowd in through MakeQuanCuoi.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story43 : MonoBehaviour
{
    public static Story43 instance;
    public Transform blackPost,blackPost1, bluePost;
    public Material mtBlue;  
    public Transform tagetActtack;
    public Playerlv3 black, blue,blue1, black0, blue0;
    public Transform postTaget, postBack;
    /// <summary>
    /// Starting at -3 runs the opening pair's steps first. Update moves -3 to -1 and 1 to 2, and
    /// DelayStart moves -1 to 0 and then 1.
    /// </summary>
    private int check = -3;
    GameObject dan,dan1;
   public List<Playerlv3> blackList = new List<Playerlv3>();
    public List<Playerlv3> blackList1 = new List<Playerlv3>();
    public List<Playerlv3> blueList = new List<Playerlv3>();
    void Start()
    {
        // Set in Start, not Awake, so it stays null for any code that reads it before this Start
        // runs.
        instance = this;
        StartCoroutine(DelayStart());

    }

    public IEnumerator DelayStart()
    {
        if (check == -3)
        {
            blue0.ColorChange(mtBlue);
            blue0.Run(false);
            black0.Run(true);
        }
        if(check == -2)
        {
            blue0.amin.SetFloat("Blend", 1f);
            black0.amin.SetFloat("Blend", 1f);
            blue0.amin.SetTrigger("idie");
            black0.amin.SetTrigger("idie");
            yield return new WaitForSeconds(2f);
            blue0.amin.SetFloat("Blend", 0);
            black0.amin.SetFloat("Blend", 0);
            blue0.Run(false);
            black0.Run(true);
        }
        if(check == -1)
        {
            blue0.amin.SetFloat("Blend", 8f);
            black0.amin.SetFloat("Blend", 8f);
            blue0.amin.SetTrigger("jump");
            black0.amin.SetTrigger("jump");
            yield return new WaitForSeconds(1.05f);
            SoundManager.instance.hitFight.Play();
            blue0.Ondie();
            black0.Ondie();
            blue0.ShowDP3D();
            black0.ShowDP3D();
            blue0.OnDieFocore3D(new Vector3(5, 0, 0));
            black0.OnDieFocore3D(new Vector3(-5, 0, 0));
            yield return new WaitForSeconds(1f);
            // The defeated pair is removed 5 seconds later, after their knock-back has played out.
            Destroy(blue0.gameObject, 5f);
            Destroy(black0.gameObject, 5f);
            // Setting 0 here lets the check 0 block below run in this same coroutine, straight
            // after the 1 second wait.
            check = 0;
        }
        if (check == 0)
        {
            blackPost.gameObject.SetActive(true);
           
            bluePost.gameObject.SetActive(true);
            // Each child is hidden and its CapsuleCollider2D turned off before it is added, so
            // MakeQuan can show them one at a time.
            foreach (Transform p in blackPost)
            {
                p.gameObject.SetActive(false);

                p.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blackList.Add(p.GetComponent<Playerlv3>());
            }
            foreach (Transform k in bluePost)
            {
                k.gameObject.SetActive(false);
                k.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blueList.Add(k.GetComponent<Playerlv3>());
            }
            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Both releases run in parallel at one fighter every 0.3 seconds; 20 children per side
            // take 6 seconds, which fits inside the 14 second wait before the cheer stops.
            StartCoroutine(MakeQuan(blackList, true));
            StartCoroutine(MakeQuan(blueList, false));
            yield return new WaitForSeconds(14f);
            SoundManager.instance.OnOffHooray();
            yield return new WaitForSeconds(2f);
            blue.ColorChange(mtBlue);
            blue1.ColorChange(mtBlue);
            black.Run(true);
            blue.Run(false);
            yield return new WaitForSeconds(0.5f);
            blue1.Run(false);
            // Setting check 1 hands the step to Update, which waits for black to come within 7
            // units of blue.
            check = 1;
        }
        if(check == 2)
        {
            black.amin.SetFloat("Blend", 1f);
            blue.amin.SetFloat("Blend", 1f);
            blue1.amin.SetFloat("Blend", 1f);
            black.amin.SetTrigger("idie");
            blue.amin.SetTrigger("idie");
            blue1.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
          
        }

        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Every 0.3 seconds, shows one member, gives it a BackTaget aimed between postBack and
    /// postTaget, and starts it running. It then picks a Blend from Random.Range(0, 5), which
    /// returns 0 to 4. Values 0 and 2 become 0, 1 and 3 become 3, and 4 stays 4.
    /// </summary>
    IEnumerator MakeQuanCuoi(List<Playerlv3> list)
    {
        int ransdom = 0;
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        for (int i = 0; i < list.Count; i++)
        {
            list[i].gameObject.SetActive(true);
            list[i].gameObject.AddComponent<BackTaget>();
            list[i].gameObject.GetComponent<BackTaget>().postBack = postBack;
            list[i].gameObject.GetComponent<BackTaget>().postTaget = postTaget;
            list[i].Run(true);
            yield return new WaitForSeconds(0.3f);
            ransdom = Random.Range(0, 5);
            if (ransdom == 2)
            {
                ransdom = 0;
            }
            if (ransdom == 1)
            {
                ransdom = 3;
            }
            list[i].amin.SetFloat("Blend", ransdom);
        }

    }
    /// <summary>
    /// Waits 0.3 seconds before each member, then shows it with a QuanDanhNhau aimed at
    /// tagetActtack. Black members run with Run(true); blue ones get mtBlue and Run(false).
    /// </summary>
    IEnumerator MakeQuan(List<Playerlv3> list, bool isBlack)
    {
        if (isBlack)
        {
            for (int i = 0; i < list.Count; i++)
            {
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhau>();
                list[i].gameObject.GetComponent<QuanDanhNhau>().isBlack = true;
                list[i].gameObject.GetComponent<QuanDanhNhau>().taget = tagetActtack;
                list[i].Run(true);
                list[i].amin.SetFloat("Blend", 0);
            }
        }
        else
        {

            for (int i = 0; i < list.Count; i++)
            {
                yield return new WaitForSeconds(0.3f);
                list[i].gameObject.SetActive(true);
                list[i].SetBox(false);
                list[i].gameObject.AddComponent<QuanDanhNhau>();
                list[i].gameObject.GetComponent<QuanDanhNhau>().isBlack = false;
                list[i].gameObject.GetComponent<QuanDanhNhau>().taget = tagetActtack;
                list[i].ColorChange(mtBlue);
                list[i].Run(false);
                list[i].amin.SetFloat("Blend", 0);
            }
        }
    }

    IEnumerator DelayGun(int vl)
    {
       
        yield return new WaitForSeconds(2f);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());

    }
    /// <summary>
    /// Has no check guard, so each call replays it. black's jump knocks blue away after 0.8
    /// seconds, blue1 knocks black away 1.2 seconds later, and blue1 then turns and runs off.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);   
        black.amin.SetTrigger("jump");
        blue.Run(false);
        blue.amin.SetFloat("Blend", 0);
        blue1.Run(false);
        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.hitFight.Play();
        blue.Ondie();
        blue.ShowDP3D();
        blue.OnDieFocore3D(new Vector3(5, 3, 0));
        blue1.amin.SetTrigger("jump");
        blue1.amin.SetFloat("Blend", 8);
        yield return new WaitForSeconds(1.2f);
        SoundManager.instance.hitFight.Play();
        black.Ondie();
        black.ShowDP3D();
        black.OnDieFocore3D(new Vector3(-5, 0, 0));
        yield return new WaitForSeconds(0.5f);
        blue1.CreateIcon();
        blue1.amin.transform.Translate(0, 0.5f, 0);
        blue1.Turning(180f);
        blue1.amin.SetFloat("Blend", 2);
        yield return new WaitForSeconds(2f);
        blue1.icon.GetComponent<Icon>().Loadicon("het");
        blue1.amin.SetFloat("Blend", 1);
        blue1.Run(true);
        // blackList1 gathers blackPost1's children and then bluePost's, so MakeQuanCuoi releases
        // both groups in one stream.
        blackPost1.gameObject.SetActive(true);
       foreach (Transform p in blackPost1)
        {
            p.gameObject.SetActive(false);

            p.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            blackList1.Add(p.GetComponent<Playerlv3>());
        }
        foreach (Transform k in bluePost)
        {
            k.gameObject.SetActive(false);
            k.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            blackList1.Add(k.GetComponent<Playerlv3>());
        }
        StartCoroutine(MakeQuanCuoi(blackList1));
    }
    // Update is called once per frame
    void Update()
    {
        if(check == -3)
        {
            // Moves to -2 when black0 is within 11 units in x of blue0, and to -1 within 6; with
            // blue0 at 20, that is past 9 and then past 14.
            if(black0.amin.transform.position.x > blue0.amin.transform.position.x - 11)
            {
                check = -2;
                StartCoroutine(DelayStart());
            }
        }
        if (check == -2)
        {
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x - 6)
            {
                check = -1;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 1)
        {
            if(black.amin.transform.position.x > blue.amin.transform.position.x - 7)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
    }
}
