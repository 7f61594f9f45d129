/*
 * A fighter holding a bat: in Start the bat is moved onto the right-hand bone of the Playerlv3
 * animator and parented to it. When that animator's x crosses a jittered point near taget, it runs
 * a single kick attack. After 0.95 s the character dies with a random 3D force. The bat's
 * grandchild is then freed as its own spinning rigidbody, and both the bat piece and this object
 * are destroyed a few seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuanDanhNhauCamGay : MonoBehaviour
{
    public Transform taget;
    public GameObject bat;
    private Animator ami;
    public bool isBlack;
    private bool call = true;
    private int check;
    // Start is called before the first frame update
    void Start()
    {
        ami = GetComponent<Playerlv3>().amin;
        // GetBoneTransform only returns a bone for a humanoid avatar. The bat is snapped to the
        // hand first, then parented, so it keeps that world position while following the hand.
        bat.transform.position = ami.GetBoneTransform(HumanBodyBones.RightHand).position;
        bat.transform.SetParent(ami.GetBoneTransform(HumanBodyBones.RightHand));
    }
    public void Add()
    {
    }
    public void Update()
    {
        if (call)
        {
            if (isBlack)
            {
                // The jitter is ±1.5 here, narrower than the plain fighter's, and is re-rolled
                // every frame until call is cleared.
                if (ami.transform.position.x > taget.transform.position.x + Random.Range(-1.5f, 1.5f))
                {
                    call = false;
                    check = Random.Range(0, 2);
                    if (check == 0)
                    {
                        StartCoroutine(Acttack());
                    }
                    else
                    {
                        StartCoroutine(Acttack());
                    }
                }
            }
            else
            {
                if (ami.transform.position.x < taget.transform.position.x + Random.Range(-1.5f, 1.5f))
                {
                    call = false;
                    check = Random.Range(0, 2);
                    if (check == 0)
                    {
                        StartCoroutine(Acttack());
                    }
                    else
                    {
                        StartCoroutine(Acttack());
                    }
                }
            }
        }

    }

    IEnumerator OnDie()
    {
        yield return new WaitForSeconds(0.3f);
        GetComponent<AudioSource>().Play();

        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(2f, 6f), 0));
        Destroy(this.gameObject, 3f);

    }
    IEnumerator Acttack()
    {

        GetComponent<Playerlv3>().amin.SetTrigger("kick");
        GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.75f);
        // The character is turned to 0 or 180 degrees before the wait, so the kick faces the side
        // set by isBlack.
        if (isBlack)
        {
            GetComponent<Playerlv3>().Turning(0);
        }
        else
        {
            GetComponent<Playerlv3>().Turning(180);
        }
        yield return new WaitForSeconds(0.95f);
        GetComponent<AudioSource>().Play();

        GetComponent<Playerlv3>().Ondie();

        // Adding a 3D Rigidbody makes the bat piece physics-driven. It stays parented to the hand
        // until the SetParent(null) call below.
        bat.transform.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody>();
        // The int overloads give x in -5..4 and y in 7..14, so the piece always flies upward.
        bat.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Rigidbody>().velocity = new Vector3(Random.Range(-5, 5), Random.Range(7, 15), 0);
        bat.transform.GetChild(0).GetChild(0).gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(100, 100, 100);
        // The destroy is scheduled before unparenting, so it still applies once the piece is free
        // of the hand.
        Destroy(bat.transform.GetChild(0).GetChild(0).gameObject, 2.5f);
        // After unparenting, the piece no longer follows the dying body.
        bat.transform.GetChild(0).GetChild(0).SetParent(null);
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-10f, 10f), Random.Range(1f, 10f), 0));
        Destroy(this.gameObject, 3f);

    }
}
