/*
 * Plays a scripted scene as a state machine driven by the integer check. Update polls positions
 * every frame for the walkers, the vehicles and the camera. When a threshold is crossed, it
 * advances check and starts DelayStart or DelayPlay. Each coroutine runs the timed block for the
 * current check, and most blocks end by setting check to a waiting value that Update tests next.
 * Vehicles are moved through the Rigidbody2D on the first child of byke, moto and car: freezing
 * its constraints stops it, a velocity launches it, and the sign of localScale.x sets which way it
 * faces.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story58 : MonoBehaviour
{
    /// <summary>
    /// Static handle, assigned in Start, that gives other scripts this component and its public
    /// Play method.
    /// </summary>
    public static Story58 instance;
    /// <summary>
    /// Stage counter shared by Update, DelayStart and DelayPlay. Update sets 3, 5, 7, 9, 11, 12,
    /// 14, 18, 20, 24, 26, 27 and 29 just before starting a coroutine, so those values select a
    /// block. The coroutines set 4, 8, 10, 13, 15, 19, 21, 23, 25, 28 and 30, which Update then
    /// waits on. Update also sets 1, 2, 6, 16, 17 and 22 on its own.
    /// </summary>
    int check = 0;
    /// <summary>
    /// Each of these has an Animator in amin. Seating a rider on a vehicle disables its
    /// CapsuleCollider2D and makes its Rigidbody2D kinematic, so physics no longer pushes it once
    /// it is parented.
    /// </summary>
    public Playerlv3 playerGirl, playerBoyWalk,playerBoyByke,playerBoyMoto,playerBoyCar,playerBoyTau;
    /// <summary>
    /// Shared hand target that Update moves each frame while check is below 4. Both EnamyIK
    /// components added in DelayStart point at it.
    /// </summary>
    public Transform tagetIK;
    /// <summary>
    /// World x positions that Update compares against to pan the camera, stop the car near
    /// stopCheck and stop tau at tauCheck.
    /// </summary>
    public Transform camCheck1, camCheck2, camCheck3, camCheck4,camCheck5, stopCheck, tauCheck;
    /// <summary>
    /// Only the first child of byke, moto and car carries the moving Rigidbody2D. The first two
    /// children of cau get bodies added at stage 18, and tau is moved by Translate in stages 26 and
    /// 30.
    /// </summary>
    public GameObject byke, moto, car, cau, tau;
    /// <summary>
    /// Arrival x positions for vehicles approaching from the right. Update compares with &lt;=
    /// because those vehicles move at -10.
    /// </summary>
    public Transform tagetByke, tagetMoto, tagetCar;
    /// <summary>
    /// Uses three children. Children 0 and 1 are placed at hand bones, child 1 later travels to the
    /// car, and child 2 is hidden in DelayPlay.
    /// </summary>
    public GameObject day;

    /// <summary>
    /// Runs DelayStart while check is still 0, so only its setup block executes.
    /// </summary>
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Each stage block tests check where it stands. Blocks that change check set it to a value
    /// that no later test in this method matches, and Update decides when the next stage starts.
    /// </summary>
    public IEnumerator DelayStart()
    {
        // Setup stage: playerGirl and playerBoyWalk start walking, and an EnamyIK with handValue 1
        // is added to each. The walker's left hand and playerGirl's right hand both aim at
        // tagetIK.
        if (check == 0)
        {
            playerGirl.IsGirl(true);
            playerGirl.OnWaking(true);
            playerBoyWalk.OnWaking(true);
            playerBoyWalk.amin.gameObject.AddComponent<EnamyIK>();
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;

            playerGirl.amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetIK;

            // Loops the music so it lasts for the whole scene.
            SoundManager.instance.sadLoveStory.loop = true;
            SoundManager.instance.sadLoveStory.Play();
            yield return new WaitForSeconds(0.1f);
            // Time scale 1.5 also speeds up every later WaitForSeconds, which uses scaled time. A
            // 1-second wait therefore lasts about 0.67 real seconds.
            Time.timeScale = 1.5f;
            // Seats the byke rider on the first child of byke: sitdown pose, physics off, then
            // parented so he moves with the vehicle body at a fixed local offset and tilt.
            playerBoyByke.amin.SetFloat("Blend", 0.25f);
            playerBoyByke.amin.SetTrigger("sitdown");
            playerBoyByke.amin.gameObject.transform.Rotate(0, -90, 0);
            playerBoyByke.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyByke.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyByke.transform.SetParent(byke.transform.GetChild(0));
            playerBoyByke.transform.localPosition = Vector2.zero;
            playerBoyByke.transform.localPosition = new Vector3(-0.112f,0.223f,-0.19f);
            playerBoyByke.transform.localEulerAngles = new Vector3(0, 0, -5);

            // Same seating for the moto rider, using a different local offset on the first child
            // of moto.
            playerBoyMoto.amin.SetFloat("Blend", 0.25f);
            playerBoyMoto.amin.SetTrigger("sitdown");
            playerBoyMoto.amin.gameObject.transform.Rotate(0, -90, 0);
            playerBoyMoto.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyMoto.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyMoto.transform.SetParent(moto.transform.GetChild(0));
            playerBoyMoto.transform.localPosition = Vector2.zero;
            playerBoyMoto.transform.localPosition = new Vector3(0.26f, 0.137f, -0.19f);
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, -5);

            // The car rider is turned 90 and parented at the car body's origin. Translate then
            // shifts him 0.3 along his own negative x.
            playerBoyCar.amin.SetTrigger("sitdown");
            playerBoyCar.Turning(90);
            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0, 0);
        }

        // Byke body reached tagetByke, so it is frozen in place. Animators are disabled during the
        // icon exchange so both walkers hold their pose.
        if (check == 3)
        {
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerGirl.amin.enabled = false;
            playerBoyWalk.amin.enabled = false;
            // CreateIcon is called on each character before its icon field is used with Loadicon.
            playerBoyByke.CreateIcon();
            yield return new WaitForSeconds(1f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.CreateIcon();
            playerBoyWalk.CreateIcon();
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            // Removing the IK components releases the linked hands before the animators resume.
            // Setting check to 4 makes Update wait for playerGirl to pass the byke body.
            Destroy(playerGirl.amin.gameObject.GetComponent<EnamyIK>());
            Destroy(playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>());
            playerGirl.amin.enabled = true;
            playerBoyWalk.amin.enabled = true;
            playerBoyWalk.amin.SetTrigger("idie");
            check = 4;
        }
        // Seats playerGirl behind the byke rider. Her amin transform, not the Playerlv3 root, is
        // parented, and her collider and body are disabled first.
        if (check == 5)
        {
            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            playerGirl.amin.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.Turning(180);
            playerGirl.amin.transform.localPosition = new Vector3(-0.7f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyWalk.amin.SetFloat("Blend", 4);
            // Unfreezes the byke body and flips its scale. Velocity +10 sends it right, opposite
            // to its -10 arrival, and Update keeps check at 5 while it pans the camera.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);
        }

        // Moto body reached tagetMoto. Both vehicles freeze, and after the icons playerGirl is
        // unparented, lowered 0.2 along her own y, and walks again. Check 8 waits for her to pass
        // the moto body.
        if(check == 7)
        {
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyMoto.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0,-0.2f,0));
            playerGirl.OnWaking(true);
            check = 8;
        }
        // Moves playerGirl from the byke to the moto and sends the moto right at 10. Check 10
        // makes Update pan the camera until x is past 70.
        if (check == 9)
        {
            playerGirl.amin.SetFloat("Blend", 0);
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.amin.transform.SetParent(moto.transform.GetChild(0));
            playerGirl.Turning(180);
            playerGirl.amin.transform.localPosition = new Vector3(-0.47f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("0");
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);
            check = 10;
        }

        // After a 2-second delay, the car body is turned and sent left at -10. Update at check 11
        // stops it at tagetCar.
        if(check == 11)
        {
            yield return new WaitForSeconds(2f);
            car.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0);
        }
        // Car body reached tagetCar. This repeats the stage-7 exchange with playerBoyCar, then
        // check 13 waits for playerGirl to pass the car.
        if (check == 12)
        {
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0, -0.2f, 0));
            playerGirl.OnWaking(true);
            check = 13;
        }
        // Seats playerGirl in the car facing -90, starts the car's AudioSource, and sends the car
        // right at 10. Check 15 hands camera panning to Update.
        if (check == 14)
        {
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.Turning(-90);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.amin.transform.SetParent(car.transform.GetChild(0));
            playerGirl.amin.transform.localPosition = Vector2.zero;
            playerGirl.amin.transform.localPosition = new Vector3(0.5f, -0.51f, 0.5f);
            yield return new WaitForSeconds(1f);
            car.GetComponent<AudioSource>().Play();
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("0");
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);
            check = 15;
        }

        // Adding a Rigidbody2D gives the first two children of cau dynamic bodies that gravity
        // acts on. After 0.62 s the car body is frozen and playerBoyCar dies with a force of (3,
        // 0, 0).
        if(check == 18)
        {
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.62f);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.Ondie();
            playerBoyCar.ShowDP3D();
            playerBoyCar.OnDieFocore3D(new Vector3(3, 0, 0));
            yield return new WaitForSeconds(1f);
            playerGirl.Turning(90);
            playerGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.SetFloat("Blend",0.14f);
            // Text is shown above playerGirl through her icon.
            playerGirl.icon.GetComponent<Icon>().MakeText("救救我... !");
            // Places the walker, byke and moto at fixed offsets left of cau and sends the two
            // vehicles right at 10. For cau at x 130: walker at 105, byke at 108 and moto at 115.
            // Update at check 19 then freezes byke at 122 and moto at 124, and stops the walker at
            // 119.
            playerBoyWalk.amin.transform.position = new Vector3(cau.transform.position.x - 25,playerBoyWalk.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            playerBoyWalk.amin.SetFloat("Blend", 0);
            playerBoyWalk.OnWaking(true);

            byke.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 22, byke.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);

            moto.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 15, moto.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1, 1, 1);
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);
            check = 19;
        }
        // Shows four text lines one second apart, then love icons, then reports completion to
        // Uimanager. Check stays 20, which is the value DelayPlay's first block waits for.
        if (check == 20)
        {
            playerGirl.icon.GetComponent<Icon>().MakeText("救救我... !");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().MakeText("嗨宝贝儿... !");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().MakeText("我很抱歉... !");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().MakeText("我爱你... !");
            yield return new WaitForSeconds(1f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(0.3f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(0.3f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }
    /// <summary>
    /// Public entry for the second half. DelayPlay only acts when check is 20, 24, 26, 27 or 29.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    /// <summary>
    /// Runs stages 20 to 29 of the second half. Update restarts it at 24, 26, 27 and 29, and the
    /// stage-20 block changes check twice while it is still running.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if(check == 20)
        {
            yield return new WaitForSeconds(1f);
            playerBoyByke.OnWaking(true);
            yield return new WaitForSeconds(1.5f);
            playerBoyByke.amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.5f);
            // Animator speed 8 plays the push at eight times normal rate. The speed is reset to 1
            // a moment later.
            playerBoyByke.amin.speed = 8f;
            playerBoyByke.amin.SetTrigger("push");
            playerBoyByke.amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.3f);
            // Unfreezes the moto body and pushes it right at 9 while the push animation plays.
            moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(9, 0);
            yield return new WaitForSeconds(0.3f);
            Uimanager.instance.timedelay = 30;
            playerBoyMoto.Ondie();
            playerBoyByke.amin.speed = 1;
            yield return new WaitForSeconds(0.5f);
            // Puts both day children at the byke rider's left hand before the "nem" trigger. Check
            // 21 then lets Update carry child 1 toward the car.
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            day.transform.GetChild(1).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            playerBoyByke.amin.SetTrigger("nem");
            day.transform.GetChild(2).gameObject.SetActive(false);
            yield return new WaitForSeconds(0.8f);
            // Check 21 runs Update's day tracking for 0.8 s. Check 23 then drags the car body and
            // waits for the walker to come within 1.5 of the byke rider.
            check = 21;
            yield return new WaitForSeconds(0.8f);
            playerBoyByke.amin.SetFloat("Blend", 1);
            check = 23;
            yield return new WaitForSeconds(1f);
            playerBoyWalk.OnWaking(true);
        }
        // Walker kicks, and after 0.5 s the byke rider dies with a force of (5, 0, 0). Check 25
        // makes Update drag the car at 1 unit/s with day child 0 in the walker's hand.
        if (check == 24)
        {
            playerBoyWalk.amin.SetFloat("Blend", 0.25f);
            playerBoyWalk.amin.SetTrigger("kick");
            yield return new WaitForSeconds(0.5f);
            playerBoyByke.Ondie();
            playerBoyByke.OnDieFocore3D(new Vector3(5, 0, 0));
            playerBoyWalk.OnWaking(true);
            yield return new WaitForSeconds(0.8f);
            playerBoyWalk.amin.SetTrigger("idie");
            playerBoyWalk.amin.SetFloat("Blend", 1);
            check = 25;
        }
        // Animator.Play jumps straight to the named states, bypassing transitions. playerGirl is
        // unparented from the car before climbing, then raised 0.3 along her own y.
        if(check == 26)
        {
            playerBoyWalk.amin.SetFloat("Blend", 0.85f);
            yield return new WaitForSeconds(0.8f);
            playerGirl.amin.Play("leo len");
            playerGirl.amin.transform.SetParent(null);
            yield return new WaitForSeconds(1.3f);
            playerGirl.amin.SetFloat("Blend", 0.85f);
            playerGirl.amin.transform.Translate(0, 0.3f, 0);
            playerGirl.amin.Play("idle");
            playerGirl.icon.GetComponent<Icon>().Loadicon("love1");
        }
        // Tau stopped at tauCheck. After the icons, check is set to 28 before Run so that Update
        // can watch playerGirl close in on playerBoyTau.
        if (check == 27)
        {
            playerBoyTau.Turning(-90);
            playerBoyTau.amin.SetFloat("Blend", 0.14f);
            playerBoyTau.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyTau.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.Turning(-90);
            yield return new WaitForSeconds(1.5f);
            playerGirl.amin.SetFloat("Blend", 0);
            check = 28;
            playerGirl.Run(true);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerBoyWalk.amin.SetFloat("Blend", 4);
        }

        // playerGirl is parented to tau so she moves with it. Check 30 makes Update translate tau
        // right on every frame from then on.
        if (check == 29)
        {
            playerGirl.amin.SetFloat("Blend", 0.85f);
            playerBoyTau.amin.SetFloat("Blend", 0.85f);
            playerGirl.amin.Play("idle");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.transform.SetParent(tau.transform);
            check = 30;
            yield return new WaitForSeconds(6f);
            playerBoyWalk.amin.SetFloat("Blend", 0.25f);
            playerBoyWalk.OnWaking(false);
        }
        yield return new WaitForSeconds(0f);
    }

    // Update is called once per frame
    void Update()
    {
        // Update polls world positions each frame and advances check at each threshold. While the
        // hands are linked, tagetIK follows the walker: a walker at (10, 2, 0) puts the target at
        // (9.7, 2.9, 0).
        if(check < 4)
        {
            tagetIK.position = new Vector3(playerBoyWalk.amin.transform.position.x - 0.3f, playerBoyWalk.amin.transform.position.y + 0.9f ,playerBoyWalk.amin.transform.position.z) ;
        }

        // The first stage starts only when the walker passes camCheck1.
        if ((check == 0) && playerBoyWalk.amin.transform.position.x > camCheck1.position.x) check = 1;
        if (check == 1)
        {
            // The camera pans 50 units per scaled second. At time scale 1.5 that is 75 units per
            // real second, and panning stops once x passes 20.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 20)
            {
                // At x 20 the byke root is flipped and its body sent left at -10 toward tagetByke.
                byke.transform.localScale = new Vector3(-1, 1, 1);
                byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0);
                check = 2;
            }
        }

        // The test fires once, because check becomes 3 before the coroutine starts.
        if ((check == 2) && byke.transform.GetChild(0).transform.position.x <= tagetByke.position.x)
        {
            check = 3;
            StartCoroutine(DelayStart());
        }

        if ((check == 4) && playerGirl.amin.transform.position.x > byke.transform.GetChild(0).transform.position.x) 
        {
            check = 5;
            StartCoroutine(DelayStart());
        }
        // Panning waits until the byke rider is past camCheck2, then continues until camera x
        // passes 50. At that point the moto body is flipped and sent left.
        if ((check == 5) && playerBoyByke.amin.transform.position.x > camCheck2.position.x)
        {
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if(CameraManager.instance.transform.position.x > 50)
            {
                moto.transform.GetChild(0).localScale = new Vector3(-1, 1, 1);
                moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0);
                check = 6;
            }
        }
        if ((check == 6) && moto.transform.GetChild(0).transform.position.x <= tagetMoto.position.x)
        {
            check = 7;
            StartCoroutine(DelayStart());
        }

        if ((check == 8) && playerGirl.amin.transform.position.x > moto.transform.GetChild(0).transform.position.x)
        {
            check = 9;
            StartCoroutine(DelayStart());
        }

        // No position gate here: the camera pans right until x passes 70, then stage 11 sends the
        // car.
        if ((check == 10) )
        {
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 70)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }

        if ((check == 11) && car.transform.GetChild(0).transform.position.x <= tagetCar.position.x)
        {
            check = 12;
            StartCoroutine(DelayStart());
        }

        if ((check == 13) && playerGirl.amin.transform.position.x > car.transform.GetChild(0).transform.position.x)
        {
            check = 14;
            StartCoroutine(DelayStart());
        }

        // Two pan segments, to x 90 and then to x 120. Each moves only while playerBoyCar is past
        // camCheck4 or camCheck5.
        if ((check == 15) && playerBoyCar.amin.transform.position.x > camCheck4.position.x)
        {
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if(CameraManager.instance.transform.position.x > 90)
            {
                check = 16;
            }
        }
        if ((check == 16) && playerBoyCar.amin.transform.position.x > camCheck5.position.x)
        {
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 120)
            {
                check = 17;
            }
        }

        // Stage 18 starts when playerBoyCar comes within 3 units left of cau.
        if ((check == 17) && playerBoyCar.amin.transform.position.x > cau.transform.position.x - 3)
        {
            check = 18;
            StartCoroutine(DelayStart());
        }

        // Each body is frozen once it reaches its offset from cau. The stage ends only when the
        // walker's first amin child reaches cau x - 11.
        if (check == 19)
        {
            if(byke.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 8)
            {
                byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            if (moto.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 6)
            {
                moto.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            if (playerBoyWalk.amin.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 11)
            {
                playerBoyWalk.amin.SetTrigger("idie");
                check = 20;
                StartCoroutine(DelayStart());
            }
        }

        // Day child 0 stays on the right hand while child 1 moves toward the car body at 15
        // units/s. MoveTowards returns the target exactly once within one step, so the equality
        // test can match. A 6-unit gap closes in 0.4 s.
        if(check == 21)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.RightHand).position;
            day.transform.GetChild(1).position = Vector3.MoveTowards(day.transform.GetChild(1).position, car.transform.GetChild(0).position, 15 * Time.deltaTime);
            if (day.transform.GetChild(1).position == car.transform.GetChild(0).position)
            {
                // Parenting to the car body makes child 1 ride along with the car after it
                // arrives.
                day.transform.GetChild(1).transform.SetParent(car.transform.GetChild(0));
                check = 22;
            }
        }

        if (check == 22)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        // Moves the car body 0.25 units/s along its own x while day child 0 tracks the left hand.
        // The stage ends when the walker comes within 1.5 of the byke rider.
        if (check == 23)
        {
            day.transform.GetChild(0).position = playerBoyByke.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            car.transform.GetChild(0).Translate(0.25f * Time.deltaTime, 0, 0);
            if(playerBoyWalk.amin.transform.position.x > playerBoyByke.amin.transform.position.x - 1.5f)
            {
                check = 24;
                StartCoroutine(DelayPlay());
            }
        }

        // Day child 0 switches to the walker's left hand. Stage 26 starts once playerGirl's x is
        // left of stopCheck.
        if(check == 25)
        {
            day.transform.GetChild(0).position = playerBoyWalk.amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
            car.transform.GetChild(0).Translate(1 * Time.deltaTime, 0, 0);
            if (stopCheck.position.x > playerGirl.amin.transform.position.x)
            {
                check = 26;
                StartCoroutine(DelayPlay());
            }
        }

        // Tau slides left at 3 units/s until it passes tauCheck, then DelayPlay runs stage 27.
        if(check == 26)
        {
            tau.transform.Translate(new Vector3(-3 * Time.deltaTime, 0, 0));
            if (tau.transform.position.x < tauCheck.position.x)
            {
                check = 27;
                StartCoroutine(DelayPlay());
            }
        }
        // Stage 29 starts when playerGirl comes within 0.7 units of playerBoyTau.
        if((check == 28) && playerGirl.amin.transform.position.x > playerBoyTau.amin.transform.position.x - 0.7f)
        {
            check = 29;
            StartCoroutine(DelayPlay());
        }
        // Final state with no exit: tau keeps moving right at 3 units/s, carrying playerGirl with
        // it.
        if(check == 30)
        {
            tau.transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));
        }
    }
}
