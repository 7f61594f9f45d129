/*
 * Plays a second scripted cutscene on the same pattern: Update polls the gap between two fighters,
 * advances check and restarts DelayStart to run the branch for the new value. Starting at -3, the
 * lead pair black0 and blue0 arm, charge, halt, trade kicks and are removed. The same coroutine
 * then falls straight into the branch at 0, which releases both armies one soldier every 0.3s. The
 * second pair, black and blue, then close in, stop at step 2 and report completion to Uimanager.
 * Play, called from outside, stages blue's jumping attack and its defeat.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story46 : MonoBehaviour
{
    public static Story46 instance;
    /// <summary>
    /// Scene step, starting at -3. Update moves -3→-2, -2→-1 and 1→2, while DelayStart moves -1→0
    /// and 0→1 itself.
    /// </summary>
    int check = -3;
    public Transform blackPost;
    public Transform blackPost1;
    public Transform bluePost;
    public Material mtBlue;
    public Transform tagetActtack;
    public Playerlv3 black;
    public Playerlv3 blue;
    public Playerlv3 black0;
    public Playerlv3 blue0;
    public GameObject bat;
    public GameObject batQuan;
    public GameObject batblue;
    public Transform postTaget;
    public Transform postBack;
    GameObject dan;
    GameObject dan1;
    public List<Playerlv3> blackList = new List<Playerlv3>();
    public List<Playerlv3> blackList1 = new List<Playerlv3>();
    public List<Playerlv3> blueList = new List<Playerlv3>();
    void Start()
    {
        instance = this;

        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        if (check == -3) // chỉnh vũ khí của black và blue
        {
            // Each weapon is moved to the hand bone first and then parented, so it keeps that spot
            // and follows the hand. batQuan on black is also the template copied for every spawned
            // soldier.
            bat.transform.position = black0.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            batblue.transform.position = blue0.amin.GetBoneTransform(HumanBodyBones.RightHand).position;

            bat.transform.SetParent(black0.amin.GetBoneTransform(HumanBodyBones.RightHand));
            batblue.transform.SetParent(blue0.amin.GetBoneTransform(HumanBodyBones.RightHand));

            batQuan.transform.position = black.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            batQuan.transform.SetParent(black.amin.GetBoneTransform(HumanBodyBones.RightHand));

            blue0.ColorChange(mtBlue);

            blue0.Run(false);
            black0.Run(true);
        }


        if (check == -2) // phim tắt trúng nhau trên không trung 
        {
            blue0.amin.SetFloat("Blend", 1);
            black0.amin.SetFloat("Blend", 1);

            blue0.amin.SetTrigger("idie");
            black0.amin.SetTrigger("idie");

            // Both hold the idie pose with Blend 1 for 2s and then run again, while Update waits
            // for the gap to shrink to 1.5.
            yield return new WaitForSeconds(2f);

            blue0.amin.SetFloat("Blend", 0);
            black0.amin.SetFloat("Blend", 0);

            blue0.Run(false);
            black0.Run(true);
        }

        if (check == -1) // Đánh ngã black bị blue đánh bay
        {
            blue0.amin.SetFloat("Blend", 0.75f);
            black0.amin.SetFloat("Blend", 0.75f);
            black0.Turning(0);
            blue0.Turning(180);
            blue0.amin.SetTrigger("kick");
            black0.amin.SetTrigger("kick");

            // The 0.95s wait times the hit sound and knockback to the kick; blue0 is pushed toward
            // +x and black0 toward -x.
            yield return new WaitForSeconds(0.95f);

            SoundManager.instance.hitFight.Play();

            blue0.Ondie();
            black0.Ondie();
            blue0.ShowDP3D();
            black0.ShowDP3D();
            blue0.OnDieFocore3D(new Vector3(5, 0, 0));
            black0.OnDieFocore3D(new Vector3(-5, 0, 0));

            yield return new WaitForSeconds(1f);
            // Both leads are destroyed 5s later, about 6s after the hit.
            Destroy(blue0.gameObject, 5);
            Destroy(black0.gameObject, 5);

            // The if blocks run in order inside this coroutine, so setting 0 here lets this same
            // pass continue straight into the spawning branch below without Update.
            check = 0;
        }

        if (check == 0) // Tạo quân
        {
            blackPost.gameObject.SetActive(true);
            bluePost.gameObject.SetActive(true);

            // Children are hidden with colliders off and collected, so MakeQuan can reveal them
            // one by one; the post parents themselves are shown first.
            foreach (Transform item in blackPost)
            {
                item.gameObject.SetActive(false);
                item.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blackList.Add(item.GetComponent<Playerlv3>());
            }

            foreach (Transform item in bluePost)
            {
                item.gameObject.SetActive(false);
                item.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                blueList.Add(item.GetComponent<Playerlv3>());
            }


            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
            // Both armies spawn at the same time on separate coroutines. The 14s wait times the
            // cheering, not the spawn, which takes 0.3s per soldier in each list.
            StartCoroutine(MakeQuan(blackList, true));
            StartCoroutine(MakeQuan(blueList, false));
            yield return new WaitForSeconds(14);
            SoundManager.instance.OnOffHooray();

            yield return new WaitForSeconds(2f);
            blue.ColorChange(mtBlue);
            black.Run(true);
            blue.Run(false);

            yield return new WaitForSeconds(0.5f);
            // Update now waits until black is within 7 of blue.
            check = 1;
        }

        if (check == 2) // Đánh nhau trúng gân
        {
            black.amin.SetFloat("Blend", 1);
            blue.amin.SetFloat("Blend", 1);

            black.amin.SetTrigger("idie");
            blue.amin.SetTrigger("idie");

            yield return new WaitForSeconds(1f);
            // After both hold idie for 1s, the story reports completion; the rest of the scene
            // runs when Play is called.
            Uimanager.instance.OnOnCompleteStartStory();
        }

        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Shows each soldier at once, gives it a BackTaget with postBack and postTaget, sets it
    /// running and, 0.3s later, gives it a random Blend. Random.Range(0, 5) yields 0 to 4, with 2
    /// mapped to 0 and 1 mapped to 3. Blend is therefore 0 or 3 with chance 2/5 each, and 4 with
    /// chance 1/5.
    /// </summary>
    IEnumerator MakeQuanCuoi(List<Playerlv3> list)
    {
        int cr = 0;
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());
        for (int i = 0; i < list.Count; i++)
        {   
            list[i].gameObject.SetActive(true);
            list[i].gameObject.AddComponent<BackTaget>();
            list[i].gameObject.GetComponent<BackTaget>().postBack = postBack;
            list[i].gameObject.GetComponent<BackTaget>().postTaget = postTaget;
            list[i].Run(true);
            yield return new WaitForSeconds(0.3f);
            cr = Random.Range(0, 5);
            if (cr == 2)
            {
                cr = 0;
            }
            if (cr == 1)
            {
                cr = 3;
            }
            list[i].amin.SetFloat("Blend", cr);

        }
    }
    
    /// <summary>
    /// Releases one soldier every 0.3s. Each is shown, has SetBox(false) called and gets a
    /// QuanDanhNhauCamGay holding its own copy of batQuan, the side flag and tagetActtack. The blue
    /// branch also recolors each soldier and calls Run(false) instead of Run(true).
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
                list[i].gameObject.AddComponent<QuanDanhNhauCamGay>();
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().bat = Instantiate(batQuan);
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().isBlack = true;
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().taget = tagetActtack;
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
                list[i].gameObject.AddComponent<QuanDanhNhauCamGay>();
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().bat = Instantiate(batQuan);
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().isBlack = false;
                list[i].gameObject.GetComponent<QuanDanhNhauCamGay>().taget = tagetActtack;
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
    /// Timed attack with no check guard. Blue runs, then jumps 0.65s later with Blend 8, and black
    /// turns and kicks 0.35s after that. The hit lands 0.8s later and throws blue up and toward +x;
    /// 1.5s on, black gets an icon and OnWaking(true).
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        blue.amin.SetFloat("Blend", 0);
        blue.Run(false);
        yield return new WaitForSeconds(0.65f);
        blue.amin.SetFloat("Blend", 8);
        blue.amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.35f);
        
        black.Turning(0);
        black.amin.SetTrigger("kick");
        black.amin.SetFloat("Blend", 0.75f);

        yield return new WaitForSeconds(0.8f);
        SoundManager.instance.hitFight.Play();
        blue.Ondie();
        blue.ShowDP3D();
        blue.OnDieFocore3D(new Vector3(5, 3, 0));

        yield return new WaitForSeconds(1.5f);
        black.CreateIcon();
        black.OnWaking(true);
        black.amin.SetFloat("Blend", 0f);


    }

    /// <summary>
    /// Each threshold sets the next value before starting DelayStart, so a branch starts only once
    /// per crossing.
    /// </summary>
    void Update()
    {
        if (check == -3) // Chỉnh đồng phục người phi đánh bay cảnh 2	
        {
            // Compares the animators' root x. For example, with blue0 at 30, black0 moving right
            // starts the halt once it passes 19.
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x - 11)
            {
                check = -2;
                StartCoroutine(DelayStart());
            }
        }

        if (check == -2) // Chỉnh đánh nhau trên không
        {
            if (black0.amin.transform.position.x > blue0.amin.transform.position.x - 1.5f)
            {
                check = -1;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 1) // Chỉnh dánh ngã người
        {
            if(black.amin.transform.position.x > blue.amin.transform.position.x - 7)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
    }
}
