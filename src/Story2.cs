/*
 * Plays a scripted scene. Start seats both players with music playing, and KichBan begins a
 * one-second delay that arms the gun and sets the boy walking. Update then moves the integer check
 * through stages: at stage 1 the gun tracks the hand until the boy reaches tagetStand, and stage 2
 * waits two seconds before launching DelayIK. DelayIK fires the gun's first child at the girl.
 * OnEndScript is a separate exit that reopens choosing in Uimanager and swaps the effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story2 : MonoBehaviour
{
    public static Story2 instance;
    public GameObject playerBoy, playerGirl;
    public Material mtGirl;

    public GameObject effctLove, effctLhate, effctKhing;
    public Transform tagetStand;
    public Transform hand;
    public GameObject gun;
    public GameObject nhager;
    /// <summary>
    /// Stage counter read by Update. It stays 0 until Delay sets it to 1, and Update then moves it
    /// to 2 and 3.
    /// </summary>
    int check;
    /// <summary>
    /// Seconds spent in stage 2. It starts at zero and nothing here resets it, so the two-second
    /// wait happens once.
    /// </summary>
    float counttime;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Uimanager.instance.isChoose = false;
        SoundManager.instance.sadLoveStory.Play();
        playerBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", .25f);
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerGirl.GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, 90, 0);
        playerGirl.GetComponent<Playerlv3>().vay.SetActive(true);
        playerGirl.GetComponent<Playerlv3>().amin.gameObject.transform.Rotate(0, -90, 0);
        playerGirl.transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtGirl;
    }
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1);
        
        Messenger.instance.gameObject.SetActive(false);
        gun.gameObject.SetActive(true);
        playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("walking");
        check = 1;
        yield return 0;
    }
    public void EffctTNT()
    {
        nhager.transform.GetChild(0).gameObject.SetActive(true);
        nhager.transform.GetChild(1).gameObject.SetActive(false);
    }
    void Update()
    {
        if (check == 1)
        {
            gun.transform.position = hand.transform.position;
            // Only x is compared, so the trigger fires on the first frame the boy is at or left of
            // tagetStand, whatever his height.
            if (playerBoy.GetComponent<Playerlv3>().amin.gameObject.transform.position.x <= tagetStand.transform.position.x)
            {
                playerBoy.GetComponent<Playerlv3>().amin.SetTrigger("gun");
                check = 2;
            }

        }
        if (check == 2)
        {
            counttime += Time.deltaTime;
            // Setting check to 3 before starting DelayIK keeps the coroutine from being started
            // again on later frames.
            if (counttime >= 2)
            {
                check = 3;
                StartCoroutine(DelayIK());
            }
            gun.transform.position = hand.transform.position;
        }
    }
    IEnumerator DelayIK()
    {
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.AddComponent<EnamyIK>();
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().rightHand = gun.transform.GetChild(1);
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().rightHand = gun.transform.GetChild(2);
        playerBoy.GetComponent<Playerlv3>().amin.gameObject.GetComponent<EnamyIK>().handValue = 1;
        gun.transform.GetChild(0).GetComponent<BoxCollider2D>().enabled = true;
        gun.transform.GetChild(0).gameObject.AddComponent<GunVacVai>();
        gun.transform.GetChild(0).GetChild(0).gameObject.SetActive(true);
        // pt is captured before the first child is unparented. Afterwards the gun's child indices
        // shift, so GetChild(0) would no longer reach this object.
        GameObject pt = gun.transform.GetChild(0).GetChild(0).gameObject;
        gun.transform.GetChild(0).gameObject.GetComponent<GunVacVai>().speed = 10;
        gun.transform.GetChild(0).gameObject.GetComponent<GunVacVai>().taget = playerGirl.transform;
        gun.transform.GetChild(0).transform.SetParent(null);
        SoundManager.instance.shoot.Play();
        // Ten steps of about 0.01 s each: five nudges of +0.1 and then five of -0.1 along the
        // gun's local x. This makes a recoil that returns the gun to where it started.
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);
            if (i < 5)
            {
                gun.transform.Translate(0.1f, 0, 0);
            }
            else
            {
                gun.transform.Translate(-0.1f, 0, 0);
            }
        }
        // Two seconds after the recoil, the object held in pt and effctKhing are hidden.
        yield return new WaitForSeconds(2f);
        pt.gameObject.SetActive(false);
        effctKhing.SetActive(false);
    }

    public void OnEndScript()
    {
        // Reopens choosing in Uimanager, which Start closed.
        Uimanager.instance.isChoose = true;
        Uimanager.instance.OnOnCompleteStartStory();
        SoundManager.instance.sadLoveStory.Stop();
        effctLove.SetActive(false);
        effctLhate.SetActive(true);
        effctKhing.SetActive(true);
    }
}
