/*
 * Seats playerMain in car and drives the car on a numbered choice. Start parents the player to the
 * car and faces it according to the level number. It also turns off the player's own collider and
 * physics so the player rides with the car. KichBan sets the car's velocity and, for choices 1 to
 * 4, passes the car's position to playerGun a second later. EnamyCarDie detaches the player and
 * runs its death calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ManagerTroll8 : MonoBehaviour
{
    [SerializeField] public GameObject playerMain, playerGun, car;
    [SerializeField] public static ManagerTroll8 instance;
    public int scrpt;
    void Start()
    {
        instance = this;

        playerMain.transform.SetParent(car.transform);
        playerMain.transform.localPosition = new Vector3(0.39f, 0.27f, -0.06f);
        // Level 24 turns the player by 90, and every other level by -90.
        if (Managerlv.instance.ValueLevel == 24)
        {
            playerMain.GetComponent<Playerlv3>().Turning(90);
        }
        else
        {
            playerMain.GetComponent<Playerlv3>().Turning(-90);
        }
        // With the collider off, a kinematic body and every axis frozen, the player moves only
        // through its parent car.
        playerMain.GetComponent<CapsuleCollider2D>().enabled = false;
        playerMain.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        playerMain.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
        playerMain.GetComponent<Playerlv3>().amin.SetTrigger("driving");
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {

        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    //Kich ban
    public void KichBan(int kb)
    {
        scrpt = kb;
        switch (kb)
        {
            case 1:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 2:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 3:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 4:
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(7f, 0f);
                StartCoroutine(Delay(2));
                break;
            case 5:
                // Choice 5 drives the car left at 10 units per second, with no gun call.
                car.GetComponent<Rigidbody2D>().velocity = new Vector2(-10f, 0f);
                break;
        }
        // Runs for every kb, including unmatched values, so the car's fifth child is shown on any
        // call; the car needs at least five children or GetChild throws.
        car.transform.GetChild(4).gameObject.SetActive(true);
    }
    public void EnamyCarDie()
    {
        playerMain.GetComponent<Playerlv3>().Ondie();
        // SetParent(null) keeps the current world position, so the player is released where it sat
        // in the car.
        playerMain.transform.SetParent(null);
        playerMain.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
    }
    IEnumerator Delay(int countrope)
    {
        yield return new WaitForSeconds(1f);
        // The target is the car's position one second after it starts moving, and 2 is passed as
        // countrope.
        playerGun.GetComponent<GetGun>().OnshootDirection(car.transform.position, countrope);
        playerGun.GetComponent<GetGun>().DirectionGun(car.transform.position);
    }
}
