/*
 * A fighter character waits until the Playerlv3 animator crosses a jittered x position near taget,
 * then plays one random attack animation once. After that animation's length it plays a sound,
 * calls Ondie on Playerlv3, pushes the body with a random 3D force and destroys itself. isBlack
 * sets which way the crossing must go: greater x for true, smaller x for false. The animator comes
 * from Playerlv3 in Start, so Playerlv3 must already have assigned amin by then.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class QuanDanhNhau : MonoBehaviour
{
    public Transform taget;
    private Animator ami;
    public bool isBlack;
    private bool call = true;
    private int check;
    // Start is called before the first frame update
    void Start()
    {
        // ami is Playerlv3's amin animator, so the position compared below is the animator's
        // transform, not this object's.
        ami = GetComponent<Playerlv3>().amin;
    }
    public void Update()
    {
        // call is cleared when the attack starts, so the coroutine is started at most once per
        // object.
        if (call)
        {
            if (isBlack)
            {
                // The offset is rolled again every frame. With taget at x = 10 the trigger line
                // moves between 8 and 12, so the exact crossing point varies from run to run.
                if (ami.transform.position.x > taget.transform.position.x + Random.Range(-2f, 2f))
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
                if (ami.transform.position.x < taget.transform.position.x + Random.Range(-2f, 2f))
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
        Destroy(this.gameObject, 2.5f);

    }
    IEnumerator Acttack()
    {
        int num;
        float id = 0, time = 0;
        string namesAm = "jump";
        // The int overload excludes the upper bound, so num is 0 to 4. Only 1 uses the "kick"
        // trigger; the others keep "jump" and differ in Blend and wait.
        num = Random.Range(0, 5);
        if (num == 0)
        {
            id = 8;
            time = 1.8f;
        }
        if (num == 1)
        {
            namesAm = "kick";
            time = 1.3f;
            id = 0.25f;
        }
        if (num == 2)
        {
            time = 1.2f;
            id = 7;
        }
        if (num == 3)
        {
            time = 1.3f;
            id = 5;
        }
        if (num == 4)
        {
            time = 1.8f;
            id = 11;
        }

        // For example, num 3 sets the "jump" trigger with Blend 5, then waits 1.3 s before the
        // death sequence.
        GetComponent<Playerlv3>().amin.SetTrigger(namesAm);
        GetComponent<Playerlv3>().amin.SetFloat("Blend", id);
        yield return new WaitForSeconds(time);
        GetComponent<AudioSource>().Play();

        GetComponent<Playerlv3>().Ondie();
        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(1f, 5f), 0));
        // The object outlives the death call by 3 s, which gives the force and sound time to play
        // out.
        Destroy(this.gameObject, 3f);

    }
}
