/*
 * Plays a staged fight in which check, from 0 to 10, sequences the scene. Update watches x gaps
 * between the first child of characters' amin transforms, or between spawned bullet objects and
 * their targets, and when a gap is crossed it advances check and starts DelayStart; most stages
 * then set the next even value. From stage 4 on, Update also keeps gun at playerBlack1's
 * right-hand bone. Stage 10 freezes xe's Rigidbody2D and calls
 * Uimanager.instance.OnOnCompleteStartStory. Play then runs DelayPlay, which fires from gun, shows
 * each child of quannn and drives gunXe through DelayGun.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story60 : MonoBehaviour
{
    public static Story60 instance;
    /// <summary>
    /// Stage counter. The values 9 and 10 are set only by Update, because the stages they start
    /// leave check unchanged.
    /// </summary>
    int check;
    public Material mt;
    /// <summary>
    /// Public list; DelayPlay appends every child of quannn to whatever entries it already holds,
    /// then walks the whole list.
    /// </summary>
    public List<Playerlv3> quan = new List<Playerlv3>();
    public Playerlv3 playerBlack;
    public Playerlv3 playerBlack1;
    public Playerlv3 playerBlack2;
    public Playerlv3 playerBlue;
    public Playerlv3 playerBlue1;
    public Playerlv3 playerBlue2;
    public Playerlv3 playerBlue3;
    public GameObject bat;
    public GameObject ax;
    public GameObject gun;
    public GameObject gunXe;
    public GameObject xe;
    public GameObject bullet;
    public Transform stopXe;
    public Transform stopQuan;
    public Transform quannn;
    /// <summary>
    /// Bullets spawned in stages 5 and 7, kept so Update can compare their x with playerBlue1 and
    /// playerBlue2.
    /// </summary>
    GameObject dan;
    GameObject dan1;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // Parenting bat and ax to the right-hand bones makes them follow those bones; every
            // listed character's CapsuleCollider2D is then turned off before the fight starts.
            bat.transform.SetParent(playerBlack.amin.GetBoneTransform(HumanBodyBones.RightHand));
            ax.transform.SetParent(playerBlue1.amin.GetBoneTransform(HumanBodyBones.RightHand));
            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);
            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
            playerBlue3.ColorChange(mt);
            playerBlue.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue2.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue3.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack2.GetComponent<CapsuleCollider2D>().enabled = false;
            // Reparenting playerBlue3's animator transform under xe moves it with xe; Update's
            // last branch compares stopXe with this child's position.
            playerBlue3.amin.transform.SetParent(xe.transform);
            playerBlue3.amin.transform.localPosition = new Vector3(0.35f, -0.73f, 1.68f);
            playerBlue3.OnSitDown(true);


        }
        if (check == 1)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);
            yield return new WaitForSeconds(1);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(5f, 0, 0));
            yield return new WaitForSeconds(1);

            playerBlack.Turning(90);
            playerBlack.amin.SetFloat("Blend", 1);

            playerBlue1.Run(false);
            yield return new WaitForSeconds(1.5f);
            playerBlack.amin.SetFloat("Blend", 0);
            playerBlack.Run(true);
            check = 2;
        }
        if (check == 3)
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);
            playerBlue1.amin.SetFloat("Blend", 0.75f);
            playerBlue1.amin.SetTrigger("kick");
            playerBlue1.Turning(180);
            yield return new WaitForSeconds(1);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-5f, 0, 0));
            yield return new WaitForSeconds(1);
            playerBlue1.Turning(-90);
            playerBlue1.amin.SetFloat("Blend", 1);
           

            playerBlack1.Run(true);
            check = 4;
        }
        if (check == 5)
        {
            // playerBlack1's animator is switched off 0.5 seconds after the trigger and back on
            // 1.5 seconds later, just before dan is spawned at gun's first grandchild.
            playerBlack1.amin.SetTrigger("idie");
            playerBlack1.amin.SetFloat("Blend", 6);
            yield return new WaitForSeconds(0.5f);
            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(0.5f);
            
            playerBlue1.amin.SetFloat("Blend", 0);
            playerBlue2.Run(false);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1);
            playerBlack1.amin.enabled = true;

            dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction = new Vector2(15, 0);
            // check becomes 6 only after dan is assigned, so Update can compare dan's x at once
            // without reading an unset field; the animator stops 0.3 seconds later.
            check = 6;
            yield return new WaitForSeconds(0.3f);
            playerBlack1.amin.enabled = false;
        }
        if (check == 7)
        {
            Destroy(dan);
            playerBlue1.ShowDP3D();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5f, 3, 0));
            yield return new WaitForSeconds(1);
            dan1 = null; 
            // dan1 is assigned before check becomes 8, the value at which Update starts reading
            // it.
            dan1 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(15, 0);
            check = 8;
        }
        if (check == 9)
        {
            playerBlue2.ShowDP3D();
            playerBlue2.Ondie();
            playerBlue2.OnDieFocore3D(new Vector3(5f, 3, 0));
            // With xe moving at -10 on x, Update waits until playerBlue3, carried inside xe, is
            // left of stopXe, then sets check to 10.
            xe.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }
        if (check == 10)
        {
            // Freezing all constraints stops xe; DelayPlay later sets them back to None before
            // moving it again.
            xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            Uimanager.instance.OnOnCompleteStartStory();
        }


        yield return new WaitForSeconds(0);
    }


    /// <summary>
    /// Waits 2 seconds, then fires vl bullets from gunXe's first grandchild at about 0.1 seconds
    /// each, so vl = 100 takes at least 12 seconds and vl = 20 at least 4. Each bullet gets an x
    /// direction of -25 and a random y between -6 and -3.
    /// </summary>
    IEnumerator DelayGun(int vl)
    {
        yield return new WaitForSeconds(2);
        gunXe.transform.eulerAngles = new Vector3(0,0,15);
        for (int i = 0; i < vl; i++)
        {
            // Child 0 moves out by 0.1 here and back by 0.1 below, so it ends every shot where it
            // started.
            gunXe.transform.GetChild(0).Translate(0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5);
            GameObject zz = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            zz.GetComponent<Bullet>().isLine = false;
            zz.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-6f,-3f));

            // Integer Random.Range excludes its maximum, so this angle is 9 to 14 degrees.
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(9,15));
            gunXe.transform.GetChild(0).Translate(-0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Does not read or change check; it is one fixed timeline started by Play.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1);
        playerBlack1.amin.enabled = true;

        GameObject dan5 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
        dan5.GetComponent<Bullet>().isLine = false;
        dan5.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f,0.8f));
        yield return new WaitForSeconds(1);

        // Each pass waits 0.1 seconds and fires once. At i = 6 and i = 12 the animator is also
        // paused for 0.5 seconds. The 18 passes plus the shot above give 19 bullets from gun.
        for (int i = 0; i < 18; i++)
        {
            yield return new WaitForSeconds(0.1f);
            if (i % 6 == 0 && i != 0)
            {
                playerBlack1.amin.enabled = false;
                yield return new WaitForSeconds(0.5f);
                playerBlack1.amin.enabled = true;
            }
            GameObject dan5a = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan5a.GetComponent<Bullet>().isLine = false;
            dan5a.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));

        }
        playerBlack1.amin.enabled = false;
        yield return new WaitForSeconds(1);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 8);
        GameObject dan5ax = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
        dan5ax.GetComponent<Bullet>().isLine = false;
        dan5ax.GetComponent<Bullet>().direction = new Vector2(-25, -3);
        yield return new WaitForSeconds(0.6f);
        Uimanager.instance.timedelay = 18;
        playerBlack1.ShowDP3D();
        playerBlack1.Ondie();
        playerBlack1.OnDieFocore3D(new Vector3(-5f, 3, 0));
        quannn.gameObject.SetActive(true);
        SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());

        // Every child of quannn is hidden and has its collider turned off before any is shown
        // again, so they reappear one by one in the loop below.
        foreach(Transform x in   quannn)
        {
            x.gameObject.SetActive(false);
            x.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
            quan.Add(x.gameObject.GetComponent<Playerlv3>());
        }
        StartCoroutine(DelayGun(100));
        // Each entry takes 0.4 seconds (10 children take 4 seconds) while the DelayGun(100)
        // started just above keeps firing in parallel.
        for (int i = 0; i < quan.Count; i++)
        {
            yield return new WaitForSeconds(0.2f);
            quan[i].gameObject.SetActive(true);
            quan[i].gameObject.AddComponent<QuanSo>();
            quan[i].gameObject.GetComponent<QuanSo>().tageDie = stopQuan;
            quan[i].Run(true);
            yield return new WaitForSeconds(0.2f);

            // Random.Range(0, 4) yields 0 to 3, which maps to Blend 0, 1, 3 or 4; a Blend of 2 is
            // never picked.
            int cr = Random.Range(0,4);
            if(cr == 0)
            {
                quan[i].amin.SetFloat("Blend", 0);
            }
            if (cr == 1)
            {
                quan[i].amin.SetFloat("Blend", 1);
            }
            if (cr == 2)
            {
                quan[i].amin.SetFloat("Blend", 3);
            }
            if (cr == 3)
            {
                quan[i].amin.SetFloat("Blend", 4);
            }
        }
        SoundManager.instance.OnOffHooray();

        yield return new WaitForSeconds(4);
        // Releases the FreezeAll set in stage 10 so the new velocity can move xe, with a second
        // DelayGun of 20 shots running alongside.
        xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        StartCoroutine(DelayGun(20));
        xe.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Triggers when playerBlack's tracked child comes within 6.5 units left of playerBlue's:
        // with playerBlue at x = 10, once playerBlack passes x = 3.5.
        if (check == 0 && playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 6.5f)
        {
            check = 1;
            StartCoroutine(DelayStart());
        }
        if (check == 2 && playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 2.5f)
        {
            check = 3;
            StartCoroutine(DelayStart());
        }
        if (check == 4)
        {
            // From stage 4 on, gun is placed on playerBlack1's right-hand bone every frame; only
            // its position follows, not its rotation.
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            if (playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 12)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 5 || check == 7 || check == 6|| check == 8 || check == 9|| check == 10)
        {
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }
        if (check == 6 && dan.transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x)
        {
            check = 7;
            StartCoroutine(DelayStart());
        }
        // dan1 is destroyed as soon as it passes playerBlue2, before check moves on, so it is
        // never read again.
        if (check == 8 && dan1.transform.position.x > playerBlue2.amin.transform.GetChild(0).transform.position.x)
        {
            Destroy(dan1);
            check = 9;
            StartCoroutine(DelayStart());
        }
        if (check == 9 && stopXe.position.x > playerBlue3.amin.transform.GetChild(0).transform.position.x)
        {
            check = 10;
            StartCoroutine(DelayStart());
        }

    }
}
