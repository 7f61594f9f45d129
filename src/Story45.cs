/*
 * Runs a scripted battle cutscene as a state machine on the integer check. Update watches the
 * distances between characters, bullets and markers, bumps check and restarts DelayStart, which
 * runs only the branch matching the new value. Most branches end by setting the next value that
 * Update waits for. Start runs the setup branch at 0, and the chain then passes through fist
 * fights, shots from the hand-held gun, the car-mounted gun and a wave of extra soldiers before
 * reporting completion at 12. Play, called from outside at 12, runs DelayPlay for the tank's two
 * shots. Update flies the shells at 13 and 14 and calls DelayPlay again at 15 for the impact.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story45 : MonoBehaviour
{
    /// <summary>
    /// Set in Start so other scripts can reach the running scene; the last Story45 to run Start is
    /// the one stored.
    /// </summary>
    public static Story45 instance;
    /// <summary>
    /// Scene step. Update moves 0→1, 2→3, 4→5, 6→7, 8→9, 9→10, 11→12 and 14→15. DelayStart moves
    /// 1→2, 3→4, 5→6, 7→8 and 10→11, and DelayPlay sets 13 and 14.
    /// </summary>
    int check;
    public Material mt;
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
    public GameObject xeBox;
    public GameObject bullet;
    public GameObject tank;
    public Transform stopXe;
    public Transform stopQuan;
    public Transform stopTank;
    /// <summary>
    /// Parent of the extra soldiers; its children are collected into quan in the 10 branch.
    /// </summary>
    public Transform quannn;
    /// <summary>
    /// Bullet fired in the 5 branch; at step 6 Update compares its x with playerBlue1's.
    /// </summary>
    GameObject dan;
    public List<Playerlv3> quan = new List<Playerlv3>();
    /// <summary>
    /// Bullet fired in the 7 branch; at step 8 Update destroys it once it passes playerBlue2.
    /// </summary>
    GameObject dan1;
    void Start()
    {
        instance = this;

        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        if (check == 0) // Chỉnh đồng phục người 3 đòn bay cảnh 2	
        {
            // Melee weapons are parented to the right-hand bone so they follow the hand animation.
            // gun is not parented here; Update copies the hand position to it each frame instead.
            bat.transform.SetParent(playerBlack.amin.GetBoneTransform(HumanBodyBones.RightHand));
            ax.transform.SetParent(playerBlue1.amin.GetBoneTransform(HumanBodyBones.RightHand));

            playerBlack.Run(true);
            playerBlue.Run(false);
            playerBlue.ColorChange(mt);

            playerBlue1.ColorChange(mt);
            playerBlue2.ColorChange(mt);
            playerBlue3.ColorChange(mt);

            // Colliders are turned off on the scripted characters, so they do not collide; hits
            // are staged by the distance checks in Update and the timed calls below.
            playerBlue.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue2.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlue3.GetComponent<CapsuleCollider2D>().enabled = false;

            playerBlack.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack1.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBlack2.GetComponent<CapsuleCollider2D>().enabled = false;

            // playerBlue3 is seated in the car and playerBlack2 in the tank at the same local
            // offset. Because they ride as children, moving xe or tank carries them along.
            playerBlue3.amin.transform.SetParent(xe.transform);
            playerBlue3.amin.transform.localPosition = new Vector3(0.35f, -0.73f, 1.68f);
            playerBlue3.OnSitDown(true);
            playerBlack2.amin.transform.SetParent(tank.transform);
            playerBlack2.amin.transform.localPosition = new Vector3(0.35f, -0.73f, 1.68f);
            playerBlack2.OnSitDown(false);
        }

        if (check == 1) // Đánh nhau 3 đòn bay cảnh 2
        {
            // Kick sequence: Blend 0.75 with the kick trigger while facing 0. After 1s the hit
            // sound plays and playerBlue is pushed toward +x.
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);

            yield return new WaitForSeconds(1f);
            SoundManager.instance.hitFight.Play();
            playerBlue.Ondie();
            playerBlue.OnDieFocore3D(new Vector3(5, 0, 0));


            yield return new WaitForSeconds(1f);
            playerBlack.Turning(90);
            playerBlack.amin.SetFloat("Blend", 1);
            playerBlue1.Run(false);

            yield return new WaitForSeconds(1.5f);
            playerBlack.amin.SetFloat("Blend", 0);
            playerBlack.Run(true);
            // Hands control back to Update, which waits for playerBlack to come within 2.5 of
            // playerBlue1.
            check = 2;
        }

        if (check == 3) // Đánh nhau 3 đòn bay cảnh 4
        {
            playerBlack.amin.SetFloat("Blend", 0.75f);
            playerBlack.amin.SetTrigger("kick");
            playerBlack.Turning(0);

            // Both fighters kick at once, facing each other at 0 and 180, but only playerBlack is
            // knocked out, toward -x.
            playerBlue1.amin.SetFloat("Blend", 0.75f);
            playerBlue1.amin.SetTrigger("kick");
            playerBlue1.Turning(180);

            yield return new WaitForSeconds(1);
            SoundManager.instance.hitFight.Play();
            playerBlack.Ondie();
            playerBlack.OnDieFocore3D(new Vector3(-5, 0, 0));

            yield return new WaitForSeconds(1f);
            playerBlue1.Turning(-90);
            playerBlue1.amin.SetFloat("Blend", 1);
            playerBlack1.Run(true);
            // From here Update carries the gun to playerBlack1's hand and waits until playerBlack1
            // is within 12 of playerBlue1.
            check = 4;
        }

        if (check == 5) // Chỉnh thằng đỡ cú phi phiêu say cảnh 4
        {
            playerBlack1.amin.SetTrigger("idie");
            playerBlack1.amin.SetFloat("Blend", 6);
            yield return new WaitForSeconds(0.5f);
            // Turning the animator off freezes playerBlack1 in the pose reached after 0.5s. It is
            // turned back on for the shot and off again 0.3s later.
            playerBlack1.amin.enabled = false;
            yield return new WaitForSeconds(0.5f);
            playerBlue1.amin.SetFloat("Blend", 0);
            playerBlue2.Run(false);
            playerBlue1.Run(false);
            yield return new WaitForSeconds(1f);
            playerBlack1.amin.enabled = true;

            // The muzzle is the gun's first grandchild; the bullet gets direction (15, 0) with
            // isLine off.
            dan = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan.GetComponent<Bullet>().isLine = false;
            dan.GetComponent<Bullet>().direction = new Vector2(15, 0);

            // Set only after dan exists, because Update reads dan's position at step 6.
            check = 6;

            yield return new WaitForSeconds(0.3f);
            playerBlack1.amin.enabled = false;
        }


        if (check == 7) // Chỉnh ngừời gục Say 
        {
            Destroy(dan);
            playerBlue1.ShowDP3D();
            playerBlue1.Ondie();
            playerBlue1.OnDieFocore3D(new Vector3(5, 3, 0));
            yield return new WaitForSeconds(1f);
            dan1 = null;
            // The second shot goes toward playerBlue2. As with dan, check becomes 8 only after
            // dan1 is assigned, since Update reads it at step 8.
            dan1 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan1.GetComponent<Bullet>().isLine = false;
            dan1.GetComponent<Bullet>().direction = new Vector2(15, 0);

            check = 8;
        }


        if (check == 9) // Chỉnh sao lưng, đạn đánh trúng người
        {
            playerBlue2.ShowDP3D();
            playerBlue2.Ondie();
            playerBlue2.OnDieFocore3D(new Vector3(5, 3, 0));
            // The car drives toward -x at 10. Once Update sees the passenger pass stopXe, step 10
            // starts.
            xe.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 0);
        }

        if (check == 10) // Chỉnh mục tiêu xe dừng lại :)) 
        {
            // Freezing all constraints stops the car dead at the marker.
            xe.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBlack1.amin.enabled = true;

            GameObject dan0 = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            dan0.GetComponent<Bullet>().isLine = false;
            // Each bullet gets a y between -0.5 and 0.8, so the shots fan out.
            dan0.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));

            yield return new WaitForSeconds(1f);
            // 18 more shots go out 0.1s apart. At i = 6 and i = 12 the animator is off for 0.5s,
            // freezing the pose, so the burst takes about 18×0.1 + 2×0.5 = 2.8s and fires 19
            // bullets counting dan0.
            for (int i = 0; i < 18; i++)
            {
                yield return new WaitForSeconds(0.1f);
                if (i % 6 == 0 && i != 0)
                {
                    playerBlack1.amin.enabled = false;
                    yield return new WaitForSeconds(0.5f);
                    playerBlack1.amin.enabled = true;
                }

                GameObject burst = Instantiate(bullet, gun.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
                burst.GetComponent<Bullet>().isLine = false;
                burst.GetComponent<Bullet>().direction = new Vector2(25, Random.Range(-0.5f, 0.8f));
            }
            playerBlack1.amin.enabled = false;

            yield return new WaitForSeconds(1f);
            // The car gun answers with one shot down-left at (-25, -3). 0.6s later playerBlack1
            // dies, pushed toward -x.
            gunXe.transform.eulerAngles = new Vector3(0, 0, 8);
            GameObject carShot = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            carShot.GetComponent<Bullet>().isLine = false;
            carShot.GetComponent<Bullet>().direction = new Vector2(-25, -3);
            yield return new WaitForSeconds(0.6f);
            playerBlack1.ShowDP3D();
            playerBlack1.Ondie();
            playerBlack1.OnDieFocore3D(new Vector3(-5, 3, 0));

            // The parent is shown, but each child is hidden with its collider off and stored in
            // quan, so the soldiers can be revealed one at a time below.
            quannn.gameObject.SetActive(true);
            foreach (Transform item in quannn)
            {
                item.gameObject.SetActive(false);
                item.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
                quan.Add(item.gameObject.GetComponent<Playerlv3>());
            }
            // Runs alongside the wave: a 2s wait, then 65 car-gun shots over about 6.5s.
            StartCoroutine(DelayGun(65));

            SoundManager.instance.StartCoroutine(SoundManager.instance.OnHooray());

            // Each soldier takes 0.4s: it is shown, given a QuanSo aimed at stopQuan, set running
            // and then given a random Blend. Integer Random.Range(0, 4) yields 0 to 3, which maps
            // to Blend 0, 1, 3 or 4.
            for (int i = 0; i < quan.Count; i++)
            {   
                yield return new WaitForSeconds(0.2f);
                quan[i].gameObject.SetActive(true);
                quan[i].gameObject.AddComponent<QuanSo>();
                quan[i].gameObject.GetComponent<QuanSo>().tageDie = stopQuan;
                quan[i].Run(true);
                yield return new WaitForSeconds(0.2f);
                int cr = Random.Range(0, 4);
                if (cr == 0)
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
                if(cr == 3)
                {
                    quan[i].amin.SetFloat("Blend", 4);
                }
            }

            yield return new WaitForSeconds(1f);
            // Stops the cheering started just before the wave.
            SoundManager.instance.OnOffHooray();

            // Update now drives the tank right until it passes stopTank.
            check = 11;
        }

        if (check == 12) // Xe dừng lại :))
        {
            yield return new WaitForSeconds(1f);
            // Step 12 ends this branch by reporting completion; the tank shots wait for Play,
            // whose coroutine acts only at 12 or 15.
            Uimanager.instance.OnOnCompleteStartStory();
        }

        // Every pass ends here, including the branches that contain no wait of their own.
        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Fires vl shots from the car gun. Each cycle pushes the barrel child 0.1 forward, waits
    /// 0.05s, fires with y between -6 and -3, sets a random angle of 9 to 14 degrees (integer
    /// Random.Range excludes 15) and pulls the barrel back. The barrel's position therefore nets to
    /// zero per shot. With vl = 65 the volley lasts 65 × 0.1 = 6.5s after the 2s wait.
    /// </summary>
    IEnumerator DelayGun(int vl)
    {
        yield return new WaitForSeconds(2f);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 15);
        for (int i = 0; i < vl; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            // The angle set here decides where the muzzle child sits at spawn; the spawn rotation
            // itself is identity.
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5);
            GameObject shot = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            shot.GetComponent<Bullet>().isLine = false;
            shot.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-6f, -3f));
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(9, 15));
            gunXe.transform.GetChild(0).Translate(-0.1f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }


    /// <summary>
    /// Entry point called from outside. DelayPlay does nothing unless check is 12 or 15.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    public IEnumerator DelayPlay()
    {
        if (check == 12)
        {
            // The car gun keeps firing through the tank sequence: 50 shots over about 5s after a
            // 1s wait.
            StartCoroutine(DelayGunTank(50));

            yield return new WaitForSeconds(3);
            SoundManager.instance.tankShoot.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());

            // Shows the first shell (child 0) and child 2. While check is 13, Update moves child 0
            // along +x at 50 units/s.
            tank.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(true);
            tank.transform.GetChild(0).GetChild(0).GetChild(2).gameObject.SetActive(true);
            check = 13;
            // Recoil: 7 steps of -0.05 followed by 7 of +0.05 move the barrel back 0.35 and return
            // it over 0.7s.
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.05f);

                if (i < 7)
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(-0.05f, 0, 0);
                }
                else
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(0.05f, 0, 0);
                }
            }

            yield return new WaitForSeconds(1f);
            // Lowers the turret by 20 × 0.32 = 6.4 degrees over 1s before the second shot.
            for (int i = 0; i < 20; i++)
            {
                yield return new WaitForSeconds(0.05f);
                tank.transform.GetChild(0).Rotate(0, 0, -0.32f);
            }

            yield return new WaitForSeconds(1f);
            SoundManager.instance.tankShoot.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());

            // Shows the second shell (child 1) and child 3. At step 14 Update flies child 1 and
            // starts step 15 once it is within 1 of playerBlue3.
            tank.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.SetActive(true);
            tank.transform.GetChild(0).GetChild(0).GetChild(3).gameObject.SetActive(true);
            check = 14;
            for (int i = 0; i < 14; i++)
            {
                yield return new WaitForSeconds(0.05f);

                if (i < 7)
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(-0.05f, 0, 0);
                }
                else
                {
                    tank.transform.GetChild(0).GetChild(0).Translate(0.05f, 0, 0);
                }
            }
        }

        else if(check == 15)
        {
            // Impact: the second shell's TNT gets dt 0 and No is called on it. The car is then
            // swapped for xeBox at the car's position, and playerBlue3 is thrown straight up.
            tank.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<TNT>().dt = 0;
            tank.transform.GetChild(0).GetChild(0).GetChild(1).GetComponent<TNT>().No();
            xeBox.transform.position = xe.transform.position;
            xe.gameObject.SetActive(false);
            xeBox.gameObject.SetActive(true);
            playerBlue3.Ondie();
            playerBlue3.ShowDP3D();
            playerBlue3.OnDieFocore3D(new Vector3(0, 8, 0));
        }
    }


    /// <summary>
    /// Same volley pattern as DelayGun with smaller moves: a 0.05 barrel push, y between -3 and 2
    /// and an angle of -4 to 3 degrees. With vl = 50 it lasts 5s after a 1s wait.
    /// </summary>
    IEnumerator DelayGunTank(int vl)
    {
        yield return new WaitForSeconds(1f);
        gunXe.transform.eulerAngles = new Vector3(0, 0, 0);
        for (int i = 0; i < vl; i++)
        {
            gunXe.transform.GetChild(0).Translate(0.05f, 0, 0);
            yield return new WaitForSeconds(0.05f);
            gunXe.transform.eulerAngles = new Vector3(0, 0, 5);
            GameObject shot = Instantiate(bullet, gunXe.transform.GetChild(0).GetChild(0).position, Quaternion.identity);
            shot.GetComponent<Bullet>().isLine = false;
            shot.GetComponent<Bullet>().direction = new Vector2(-25, Random.Range(-3f, 2f));
            gunXe.transform.eulerAngles = new Vector3(0, 0, Random.Range(-4, 4));
            gunXe.transform.GetChild(0).Translate(-0.05f, 0, 0);
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Polls positions every frame and starts the next branch when a threshold is crossed. Each
    /// test sets the new check before starting the coroutine, so a crossing fires only once.
    /// </summary>
    void Update()
    {
        if (check == 0)  // Chỉnh vị trí đánh nhau 3 đòn bay cảnh 2
        {
            // Compares the x of each animator's first child. For example, with playerBlue at 20,
            // playerBlack triggers the kick once it passes 13.5.
            if (playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue.amin.transform.GetChild(0).transform.position.x - 6.5f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2) // Chỉnh vị trí đánh nhau 3 đòn bay cảnh 4
        {
            if (playerBlack.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 2.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 4) // Chỉnh thằng đỡ cú phi phiêu say cảnh 4
        {

            // gun is not parented, so its position is copied from playerBlack1's hand every frame
            // from step 4 through 10.
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            if (playerBlack1.amin.transform.GetChild(0).transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x - 12)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 5 || check == 7 || check == 6 || check == 8 || check == 9 || check == 10) // Chỉnh vị trí súng có theo tay cầm súng
        {
            gun.transform.position = playerBlack1.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }

        if (check == 6) // Chỉnh ngừời gục Say 
        {
            // Step 7 starts as soon as dan passes playerBlue1's x; that branch destroys the
            // bullet.
            if (dan.transform.position.x > playerBlue1.amin.transform.GetChild(0).transform.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 8) // Chỉnh ngừời gục Say 
        {
            if (dan1.transform.position.x > playerBlue2.amin.transform.GetChild(0).transform.position.x)
            {
                Destroy(dan1);
                check = 9;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 9) // Chỉnh mục tiêu xe dừng lại :)) 
        {
            // stopXe stays put while the car moves toward -x, so this becomes true once the
            // passenger drives past the marker.
            if (stopXe.position.x > playerBlue3.amin.transform.GetChild(0).transform.position.x)
            {
                check = 10;
                StartCoroutine(DelayStart());
            }
        }

        if(check == 11)
        {
            // Translate uses the tank's own x axis at 3 units/s, scaled by frame time.
            tank.transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));
            if(tank.transform.position.x > stopTank.position.x)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }

        if(check == 13)
        {
            tank.transform.GetChild(0).GetChild(0).GetChild(0).Translate(50 * Time.deltaTime, 0,0);
        }

        if (check == 14)
        {
            // The shell sinks at 3 units/s while advancing at 50, giving a slight downward arc.
            tank.transform.GetChild(0).GetChild(0).GetChild(1).Translate(50 * Time.deltaTime, -3 * Time.deltaTime, 0);
            if(tank.transform.GetChild(0).GetChild(0).GetChild(1).position.x > playerBlue3.amin.transform.GetChild(0).position.x - 1)
            {
                check = 15;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
