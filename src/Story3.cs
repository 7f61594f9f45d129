/*
 * Runs a multi-stage roadside scene driven by the integer check. DelayStart sends the bike off
 * three seconds after Awake. Update watches positions against tagetByke and tagetCar and advances
 * check when each mark is crossed, and DelayScrpt1 plays the timed icon and animation steps for
 * whichever stage check holds. The first part ends at stage 6, when the girl is seated in the car
 * and Uimanager is told the opening is complete. KichBan then moves the scene to stage 7, which
 * drives the car off and walks the boy over to throw cau. It ends with Ondie and a leftward force
 * on the girl and playerBoyCar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story3 : MonoBehaviour
{
    public static Story3 instance;
    public GameObject playerBoy, playerBoyCar, playerGirl;
    public Material mtGirl;
    public GameObject byke, car;

    public Transform tagetByke, tagetCar;
    public GameObject sky, rain;
    public GameObject sound, cau, box;
    /// <summary>
    /// Stage counter shared by Update and DelayScrpt1. The stages are: 1 bike moving, 2 bike
    /// stopped, 3 car moving, 4 car stopped, 5 girl walking, 6 girl seated and idle until KichBan,
    /// 7 car leaving, 8 boy walking, 9 boy at the car, 10 cau following his hand, 11 cau thrown, 12
    /// end.
    /// </summary>
    int check;
    void Awake()
    {
        instance = this;
        // Started from Awake, so the bike's three-second launch timer runs from object creation.
        // Start still runs before the coroutine resumes.
        StartCoroutine(DelayStart());
    }

    void Start()
    {
        Uimanager.instance.isChoose = false;
        playerBoy.GetComponent<Playerlv3>().CreateIcon();
        playerGirl.GetComponent<Playerlv3>().CreateIcon();
        playerBoyCar.GetComponent<Playerlv3>().CreateIcon();

        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", .25f);

        playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        // With the collider off and the body kinematic, the boy stops reacting to physics and
        // follows the bike's first child that he is parented to.
        playerBoy.GetComponent<CapsuleCollider2D>().enabled = false;
        playerBoy.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerBoy.transform.SetParent(byke.transform.GetChild(0));
        playerBoy.transform.localPosition = Vector2.zero;
        playerBoy.transform.localPosition = new Vector3(-0.112f, 0.223f, -0.19f);
        playerBoy.transform.localEulerAngles = new Vector3(0, 0, -5);

        playerBoyCar.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoyCar.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 90, 0);
        playerBoyCar.GetComponent<CapsuleCollider2D>().enabled = false;
        playerBoyCar.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerBoyCar.transform.SetParent(car.transform.GetChild(0));
        playerBoyCar.transform.localPosition = Vector2.zero;
        // playerBoyCar gets the same treatment inside the car, shifted -0.3 along his local x.
        playerBoyCar.transform.Translate(-0.3f, 0, 0);

        playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", .5f);
        playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
        playerGirl.GetComponent<Playerlv3>().IsGirl(true);
    }
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);
        // Jumps to stage 7 one second after KichBan, whatever stage is current, and then runs that
        // branch of DelayScrpt1.
        check = 7;
        StartCoroutine(DelayScrpt1());
    }
    IEnumerator DelayStart()
    {
        yield return new WaitForSeconds(3f);
        check = 1;
        // Stage 1 begins with the bike's first child pushed at 10 units per second in +x. Update
        // stops it at tagetByke.
        byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 0);
    }
    void Update()
    {
        if (check == 1)
        {
            // Each mark is tested once per frame. Switching check before starting DelayScrpt1
            // makes each transition fire only once.
            if (byke.transform.GetChild(0).transform.position.x >= tagetByke.position.x)
            {
                check = 2;
                StartCoroutine(DelayScrpt1());
            }
        }
        if (check == 3)
        {
            if (car.transform.GetChild(0).transform.position.x <= tagetCar.position.x)
            {
                check = 4;
                StartCoroutine(DelayScrpt1());
            }
        }
        if (check == 5)
        {
            // When her x reaches tagetCar she is seated in the car. Her collider is disabled and
            // her body made kinematic before parenting, so she rides with the car instead of
            // colliding with it.
            if (playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.transform.position.x >= tagetCar.position.x)
            {
                check = 6;
                sound.SetActive(false);
                Debug.Log("cccccxx");
                playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 180, 0);
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.localPosition = Vector3.zero;
                playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0.5f, -0.5f, 0);
                playerGirl.GetComponent<CapsuleCollider2D>().enabled = false;
                playerGirl.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                playerGirl.transform.SetParent(car.transform.GetChild(0));
                playerGirl.transform.localPosition = Vector2.zero;
                Uimanager.instance.OnOnCompleteStartStory();

            }
        }
        if (check == 8)
        {
            // The boy stops 0.9 units short of tagetCar's x.
            if (playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.transform.position.x >= tagetCar.position.x - .9f)
            {
                check = 9;
                StartCoroutine(DelayScrpt1());
            }
        }
        if (check == 10)
        {
            // During stage 10, cau is snapped every frame to the boy's left-hand bone, so it
            // appears held until the stage-9 branch throws it.
            cau.transform.position = playerBoy.GetComponent<Playerlv3>().amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if (check == 11)
        {
            // The girl rides the car's first child, which the stage-9 branch sends at -30 in x.
            // Once she is within 2 units to the right of tagetCar, she and playerBoyCar both die
            // with a (-10, 0) push.
            if (playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.transform.position.x <= tagetCar.position.x + 2)
            {
                check = 12;
                playerGirl.GetComponent<Playerlv3>().Ondie();
                playerBoyCar.GetComponent<Playerlv3>().Ondie();
                playerGirl.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(-10, 0));
                playerBoyCar.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(-10, 0));
            }
        }

    }
    /// <summary>
    /// Handles the timed part of stages 2, 4, 7 and 9. The ifs run in order within one call, and
    /// each branch ends by setting a value (3, 5, 8 or 11) that no later branch tests. So one call
    /// runs only the branch it was started for.
    /// </summary>
    IEnumerator DelayScrpt1()
    {
        if (check == 2)
        {
            // Freezing all constraints stops the bike in place. It stays frozen until the end of
            // the stage-9 branch.
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 40, 0);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("loveone");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            // After about two seconds of icons, the car starts toward -x at 10 units per second,
            // and Update watches for it to reach tagetCar.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0);
            check = 3;
        }
        if (check == 4)
        {
            // Stage 4 lasts seven seconds in one-second waits, changing icons and turning the girl
            // before she starts walking.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            playerBoyCar.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -80, 0);
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("money");
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("love");
            yield return new WaitForSeconds(1);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("buon");
            yield return new WaitForSeconds(1);
            yield return new WaitForSeconds(1);
            playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerGirl.GetComponent<Playerlv3>().amin.SetFloat("Blend", .125f);
            // The earlier turns of +40 and -80 plus this -50 leave the girl turned -90 from her
            // starting rotation.
            playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -50, 0);
            check = 5;
        }
        if (check == 7)
        {
            car.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(1);
            // Flipping the x scale to -1 mirrors the car before it is unfrozen and sent toward +x
            // at 10.
            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(-1, 1, 1);
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(10, 0);
            yield return new WaitForSeconds(1.5f);
            // After 1.5 s the boy is set upright again (Start tilted him -5 in z). His animator
            // object is then turned and lowered 0.4, and he is set walking for stage 8.
            playerBoy.gameObject.transform.localEulerAngles = new Vector3(0, 0, 0);
            playerBoy.GetComponent<Playerlv3>().Turning(90);
            playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Translate(0, -.4f, 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", .25f);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            check = 8;

        }
        if (check == 9)
        {
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("idie");
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("tuc");
            yield return new WaitForSeconds(0.5f);
            // Stage 10 lasts 1.5 s, and during it Update keeps cau on the left hand.
            check = 10;
            yield return new WaitForSeconds(1f);
            playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("nem");
            yield return new WaitForSeconds(0.5f);
            check = 11;
            // Only cau's first child is thrown. It gets a collider and a new Rigidbody2D moving at
            // (1, 0), then is unparented so it no longer follows cau.
            cau.transform.GetChild(0).gameObject.GetComponent<BoxCollider2D>().enabled = true;
            cau.transform.GetChild(0).gameObject.AddComponent<Rigidbody2D>();
            cau.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(1, 0);
            cau.transform.GetChild(0).transform.SetParent(null);
            box.SetActive(false);
            yield return new WaitForSeconds(0.5f);
            playerBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");
            playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
            playerBoy.GetComponent<Playerlv3>().Turning(-90);
            yield return new WaitForSeconds(0.5f);
            car.transform.GetChild(0).gameObject.GetComponent<AudioSource>().Play();
            yield return new WaitForSeconds(0.5f);

            car.transform.GetChild(0).gameObject.transform.localScale = new Vector3(1, 1, 1);
            // The scale returns to 1 and the car heads toward -x at 30, carrying the seated girl
            // toward the stage-11 check. The bike is unfrozen at the same time.
            car.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(-30, 0);
            byke.transform.GetChild(0).gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        }
    }

}
