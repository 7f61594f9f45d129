/*
 * Runs a scripted cutscene as a stage machine held in the integer check. Update polls the
 * positions of the characters, the vehicles and the camera each frame, and moves check on when a
 * threshold is crossed. For some stages it starts DelayStart, which plays that stage's timed
 * steps: icons, animation triggers, seating riders on vehicles and setting velocities. DelayStart
 * often raises check again, so Update then waits on the next condition. Start runs DelayStart once
 * with check at 0 as setup, and Play runs DelayPlay, which acts only once check is 20. The moving
 * body of byke, moto and car is always their first child, which carries the Rigidbody2D.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Story57 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until this object's Start has run.
    /// </summary>
    public static Story57 instance;
    /// <summary>
    /// Stage counter. Update sets 1, 2, 3, 5, 6, 7, 9, 11, 12, 14, 16, 17, 18 and 20. DelayStart
    /// ends its blocks at 4, 8, 10, 13, 15 and 19, and DelayPlay sets 21. A value that no branch of
    /// Update tests, such as 4, means the scene waits for a position to change.
    /// </summary>
    int check = 0;
    public Playerlv3 playerGirl;
    public Playerlv3 playerBoyWalk;
    public Playerlv3 playerBoyByke;
    public Playerlv3 playerBoyMoto;
    public Playerlv3 playerBoyCar;
    /// <summary>
    /// Shared hand target for the walking boy's left hand and the girl's right hand. While check is
    /// below 4, Update keeps it just beside the boy.
    /// </summary>
    public Transform tagetIK;
    /// <summary>
    /// Only the x position of these markers is read, as a point a character must pass before the
    /// camera pans.
    /// </summary>
    public Transform camCheck1;
    public Transform camCheck2;
    public Transform camCheck3;
    public Transform camCheck4;
    public Transform camCheck5;

    public GameObject byke;
    public GameObject moto;
    public GameObject car;
    /// <summary>
    /// Its x position anchors the stage 17 and stage 19 thresholds. Stage 18 gives its first two
    /// children a Rigidbody2D of their own.
    /// </summary>
    public GameObject cau;

    /// <summary>
    /// Stopping points for the incoming bike, moto and car. Each approaches from the right at -10
    /// units/s, so Update tests its x with &lt;=.
    /// </summary>
    public Transform tagetByke;
    public Transform tagetMoto;
    public Transform tagetCar;

    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Runs the check 0 block: the opening setup.
        StartCoroutine(DelayStart());
    }

    public IEnumerator DelayStart()
    {
        // The if blocks are tested one after another, each after any earlier waits. No block sets
        // check to a value that a later block tests, so each block that runs ends this pass.
        if(check == 0)
        {
            playerGirl.IsGirl(true);
            playerGirl.OnWaking(true);
            playerBoyWalk.OnWaking(true);

            // The boy and the girl each get an EnamyIK with handValue 1, aimed at the same
            // tagetIK, so their hands meet at the point Update moves with the boy.
            playerBoyWalk.amin.gameObject.AddComponent<EnamyIK>();
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().handValue = 1f;
            playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>().leftHand = tagetIK;

            playerGirl.amin.gameObject.AddComponent<EnamyIK>();
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().handValue = 1f;
            playerGirl.amin.gameObject.GetComponent<EnamyIK>().rightHand = tagetIK;
            // The music is set to loop here and is not stopped anywhere in this class.
            SoundManager.instance.sadLoveStory.loop = true;
            SoundManager.instance.sadLoveStory.Play();

            yield return new WaitForSeconds(0.1f);
            playerBoyByke.amin.SetFloat("Blend", 0.25f);
            playerBoyByke.amin.SetTrigger("sitdown");
            // Each rider is seated the same way: collider off and body kinematic, so physics does
            // not push it off. Then it is parented to the vehicle's first child and placed at a
            // local offset. The zero assignment is overwritten by the next line.
            playerBoyByke.amin.gameObject.transform.Rotate(0f, -90, 0f);
            playerBoyByke.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyByke.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyByke.transform.SetParent(byke.transform.GetChild(0));
            playerBoyByke.transform.localPosition = Vector2.zero;
            playerBoyByke.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
            playerBoyByke.transform.localEulerAngles = new Vector3(0, 0, -5f);

            playerBoyMoto.amin.SetFloat("Blend", 0.25f);
            playerBoyMoto.amin.SetTrigger("sitdown");
            playerBoyMoto.amin.gameObject.transform.Rotate(0f, -90, 0f);
            playerBoyMoto.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyMoto.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyMoto.transform.SetParent(moto.transform.GetChild(0));
            playerBoyMoto.transform.localPosition = Vector2.zero;
            playerBoyMoto.transform.localPosition = new Vector3(0.26f, 0.137f, -0.19f);
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, -5f);

            // The car driver is turned with Turning rather than by rotating the animator. After
            // zeroing, he is shifted 0.3 units along his own x axis.
            playerBoyCar.amin.SetTrigger("sitdown");
            playerBoyCar.Turning(90f);
            playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
            playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerBoyCar.transform.SetParent(car.transform.GetChild(0));
            playerBoyCar.transform.localPosition = Vector2.zero;
            playerBoyCar.transform.Translate(-0.3f, 0f, 0f);
        }
        // Stage 3 begins once the bike reaches tagetByke. The bike is frozen and both walkers'
        // animators are paused while the icons play.
        if (check == 3)
        {
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerGirl.amin.enabled = false;
            playerBoyWalk.amin.enabled = false;
            playerBoyByke.CreateIcon();
            yield return new WaitForSeconds(1f);
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("love");
            playerGirl.CreateIcon();
            playerBoyWalk.CreateIcon();
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("het");
            // Removing the EnamyIK components releases the joined hands. Animators come back on,
            // and check 4 makes Update wait until the girl walks past the bike.
            Destroy(playerGirl.amin.gameObject.GetComponent<EnamyIK>());
            Destroy(playerBoyWalk.amin.gameObject.GetComponent<EnamyIK>());
            playerGirl.amin.enabled = true;
            playerBoyWalk.amin.enabled = true;
            playerBoyWalk.amin.SetTrigger("idie");
            check = 4;
        }
        if(check == 5)
        {
            playerGirl.amin.SetFloat("Blend", 0f);
            playerGirl.amin.SetTrigger("sitdown");
            // The girl's animator transform, not playerGirl's own transform, is what gets parented
            // to the bike. Later stages unparent that same transform.
            playerGirl.amin.transform.SetParent(byke.transform.GetChild(0));
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.Turning(180f);
            playerGirl.amin.transform.localPosition = new Vector3(-0.7f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyWalk.amin.SetFloat("Blend", 4f);
            // The bike is unfrozen, its first child is flipped on x, and it is sent right at 10
            // units/s with the girl aboard. Check stays 5, so Update pans the camera once the bike
            // rider passes camCheck2.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0f);
        }
        // Stage 7 begins when the moto reaches tagetMoto. Both bikes are frozen, and after the
        // icons the girl is unparented, dropped 0.2 units and set walking. Check 8 then waits for
        // her to pass the moto.
        if (check == 7)
        {
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyMoto.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0f, -0.2f, 0f));
            playerGirl.OnWaking(true);
            check = 8;
        }
        // Same seating as stage 5, on the moto. The local x is -0.47 instead of -0.7, and the
        // collider and body are not touched again here.
        if (check == 9)
        {
            playerGirl.amin.SetFloat("Blend", 0f);
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.amin.transform.SetParent(moto.transform.GetChild(0));
            playerGirl.Turning(180f);
            playerGirl.amin.transform.localPosition = new Vector3(-0.47f, -0.49f, -1.09f);
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("0");
            // The moto's first child gets scale x = 1 and a velocity of 10 units/s to the right.
            // Check 10 makes Update pan the camera on toward x 70.
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0f);
            check = 10;
        }
        // Update set check 11 and started this run. It keeps polling the car's x against tagetCar
        // while this block waits 2 s and then sends the car in from the right.
        if (check == 11)
        {
            yield return new WaitForSeconds(2f);
            car.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
        }
        // Mirrors stage 7 with the car. Both moto and car are frozen, the girl gets off the moto,
        // and check 13 waits for her to pass the car.
        if (check == 12)
        {
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.CreateIcon();
            yield return new WaitForSeconds(0.1f);
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.transform.SetParent(null);
            playerGirl.amin.transform.Translate(new Vector3(0f, -0.2f, 0f));
            playerGirl.OnWaking(true);
            check = 13;
        }
        // The girl is seated in the car at local (0.5, -0.51, 0.5). The car's AudioSource plays,
        // and the car leaves right at 10 units/s, with check 15 handing the camera pans back to
        // Update.
        if (check == 14)
        {
            playerGirl.amin.SetTrigger("sitdown");
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("buon");
            playerGirl.Turning(-90f);
            playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
            playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            playerGirl.amin.transform.SetParent(car.transform.GetChild(0));
            playerGirl.amin.transform.localPosition = Vector2.zero;
            playerGirl.amin.transform.localPosition = new Vector3(0.5f, -0.51f, 0.5f);
            yield return new WaitForSeconds(1f);
            car.GetComponent<AudioSource>().Play();
            playerGirl.icon.GetComponent<Icon>().Loadicon("0");
            playerBoyCar.icon.GetComponent<Icon>().Loadicon("0");
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0f);
            check = 15;
        }
        // Stage 18 begins when the car is within 3 units of cau. A Rigidbody2D added this way is
        // dynamic by default, so the two children start falling under gravity. 0.62 s later the
        // car is frozen and its driver dies.
        if(check == 18)
        {
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(0.62f);
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.Ondie();
            playerBoyCar.ShowDP3D();
            playerBoyCar.OnDieFocore3D(new Vector3(3,0,0));
            yield return new WaitForSeconds(1f);
            playerGirl.Turning(90f);
            playerGirl.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            playerGirl.amin.SetFloat("Blend", 0.14f);
            playerGirl.icon.GetComponent<Icon>().Loadicon("help");
            // The walker, the bike and the moto are moved to fixed distances before cau, at 25, 22
            // and 15 units. All take the moto's z, so they share one depth, and the two vehicles
            // are sent right at 10 units/s. Check 19 lets Update stop each one short of the gap.
            playerBoyWalk.amin.transform.position = new Vector3(cau.transform.position.x - 25, playerBoyWalk.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            playerBoyWalk.amin.SetFloat("Blend", 0f);
            playerBoyWalk.OnWaking(true);
            byke.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 22, byke.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0f);
            moto.transform.GetChild(0).transform.position = new Vector3(cau.transform.position.x - 15, moto.transform.GetChild(0).transform.position.y, moto.transform.GetChild(0).transform.position.z);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).localScale = new Vector3(1f, 1f, 1f);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0f);
            check = 19;
        }
        // Stage 20 is entered only from Update. After 1 s the UI is told the story part is done,
        // and from then on Play can act.
        if(check == 20)
        {
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0f);
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    /// <summary>
    /// Acts only at stage 20. The moto driver gets off, the moto is pushed into the frozen car, the
    /// car is released and the girl dies. Then the bike leaves left and the walker stops.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if (check == 20)
        {
            // Stage 21 is set at once, before the wait, so later calls to Play do nothing.
            check = 21;
            yield return new WaitForSeconds(1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("tuc");
            playerBoyMoto.transform.SetParent(null);
            playerBoyMoto.amin.SetTrigger("idie");
            playerBoyMoto.transform.Translate(-0.5f, -0.1f, 0f);
            yield return new WaitForSeconds(0.5f);
            // The push animation plays at 8x speed for 0.6 s, over the two 0.3 s waits, before the
            // speed returns to 1. The moto is given 20 units/s halfway through.
            playerBoyMoto.amin.speed = 8f;
            playerBoyMoto.amin.SetTrigger("push");
            playerBoyMoto.amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.3f);
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(20f, 0f);
            yield return new WaitForSeconds(0.3f);
            playerBoyMoto.amin.speed = 1f;
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            // The car's constraints are cleared at the same moment the hit sound plays. Its body
            // was frozen since stage 18, so only now can the moto's impact move it.
            car.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            playerGirl.Ondie();
            yield return new WaitForSeconds(1f);
            playerBoyMoto.icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoyByke.icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoyMoto.transform.localEulerAngles = new Vector3(0, 0, 0);
            playerBoyMoto.OnWaking(false);
            yield return new WaitForSeconds(2f);
            // The bike's child was left with x scale -1 at stage 18. Here it is set back to 1 and
            // the bike drives off left at -10 units/s.
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            byke.transform.GetChild(0).transform.localScale = new Vector3(1, 1, 1);
            byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
            yield return new WaitForSeconds(1f);
            playerBoyWalk.icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1.5f);
            playerBoyWalk.OnWaking(false);
        }
        yield return new WaitForSeconds(0f);
    }
    // Update is called once per frame
    void Update()
    {
        // The blocks below are plain ifs, not else-if. A stage set in one block is handled by the
        // next block in the same frame. For example, reaching 1 moves the camera at once, and
        // reaching 5 is tested against camCheck2 in that frame.
        if(check < 4)
        {
            // The hand target sits 0.3 units left of the boy and 0.9 units up. It stops following
            // at stage 4, after the IK components are destroyed.
            tagetIK.position = new Vector3(playerBoyWalk.amin.transform.position.x - 0.3f, playerBoyWalk.amin.transform.position.y + 0.9f, playerBoyWalk.amin.transform.position.z);
        }
        if(check == 0)
        {
            if(playerBoyWalk.amin.transform.position.x > camCheck1.position.x)
            {
                check = 1;
            }
        }
        if (check == 1)
        {
            // The camera pans 50 units per second, framerate independent. At 60 fps that is about
            // 0.83 units a frame, so x 20 is passed a fraction of a unit late.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 20f)
            {
                // At stage 1 the flip is applied to the bike's root, while the velocity goes to
                // its first child.
                byke.transform.localScale = new Vector3(-1f, 1f, 1f);
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
                check = 2;
            }
            
        }
        if (check == 2)
        {
            if(byke.transform.GetChild(0).transform.position.x <= tagetByke.position.x)
            {
                check = 3;
                StartCoroutine(DelayStart());    
            }
        }
        if(check == 4)
        {
            if(playerGirl.amin.transform.position.x > byke.transform.GetChild(0).transform.position.x)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 5)
        {
            // The pan waits for the bike rider to pass camCheck2. Past camera x 50, the moto is
            // flipped and sent left toward tagetMoto.
            if(playerBoyByke.amin.transform.position.x > camCheck2.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                if (CameraManager.instance.transform.position.x > 50f)
                {
                    moto.transform.GetChild(0).localScale = new Vector3(-1f, 1f, 1f);
                    moto.transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
                    check = 6;
                }
            }
        }
        if (check == 6)
        {
            if (moto.transform.GetChild(0).transform.position.x <= tagetMoto.position.x)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 8)
        {
            if(playerGirl.amin.transform.position.x > moto.transform.GetChild(0).transform.position.x)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 10)
        {
            // Stage 10 pans with no position gate. Passing camera x 70 sets check 11 and starts
            // the car's entry.
            CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
            if (CameraManager.instance.transform.position.x > 70f)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 11)
        {
            if(car.transform.GetChild(0).transform.position.x <= tagetCar.position.x)
            {
                check = 12;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 13)
        {
            if(playerGirl.amin.transform.position.x > car.transform.GetChild(0).transform.position.x)
            {
                check = 14;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 15)
        {
            // Stages 15 and 16 pan only while the car driver is past camCheck4 and then camCheck5.
            // They stop at camera x 90 and 120 respectively.
            if (playerBoyCar.amin.transform.position.x > camCheck4.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                if (CameraManager.instance.transform.position.x > 90f)
                {
                    check = 16;
                }
            }
        }
        if (check == 16)
        {
            if (playerBoyCar.amin.transform.position.x > camCheck5.position.x)
            {
                CameraManager.instance.transform.Translate(new Vector3(50 * Time.deltaTime, 0, 0));
                if (CameraManager.instance.transform.position.x > 120f)
                {
                    check = 17;
                }
            }
        }
        if(check == 17)
        {
            if(playerBoyCar.amin.transform.position.x > (cau.transform.position.x - 3f))
            {
                check = 18;
                StartCoroutine(DelayStart());
            }
        }
        // The bike starts 22 units before cau and is frozen at 8, a 14-unit run. The moto goes
        // from 15 to 6, a 9-unit run. These tests repeat every frame while the condition holds,
        // re-freezing a body that is already frozen.
        if(check == 19)
        {
            if(byke.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 8f)
            {
                byke.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            if (moto.transform.GetChild(0).transform.position.x >= cau.transform.position.x - 6f)
            {
                moto.transform.GetChild(0).GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            }
            // The walker's position is read from his animator's first child. Reaching 11 units
            // before cau idles him and sets check 20, which DelayStart and then Play act on.
            if(playerBoyWalk.amin.transform.GetChild(0).transform.position.x >=  cau.transform.position.x - 11f)
            {
                playerBoyWalk.amin.SetTrigger("idie");
                check = 20;
                StartCoroutine(DelayStart());
            }
        }
    }
}
