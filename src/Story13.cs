/*
 * Stages a scene in which enamy1 and enamy2 swing in turn while a hit effect repeats at two
 * points, then hands parts of the scene to 2D physics. Start attaches each sword to a right-hand
 * bone and runs DelayStart, which plays the swings, starts two self-repeating Hit chains and
 * reports completion to Uimanager. Play gives wood2 and then wood1 a Rigidbody2D, clears iscall to
 * end the Hit chains and triggers idie. Either path sets check to 1, which arms Update's fall test
 * on enamy1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story13 : MonoBehaviour
{
    public static Story13 instance;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public GameObject sword;
    public GameObject sword1;
    public AudioSource sound;
    public GameObject efct;
    public GameObject wood1;
    public GameObject wood2;
    public Transform efctP1;
    public Transform efctP2;
    public Transform checkDie;
    /// <summary>
    /// 0 before either sequence ends, 1 while Update watches for enamy1's fall, 2 once the fall has
    /// been handled.
    /// </summary>
    private int check = 0;

    /// <summary>
    /// While true, each Hit run schedules the next one; DelayPlay clears it 2.5 s after Play.
    /// </summary>
    private bool iscall = true;

    void Awake()
    {
        instance = this;
    }

    public void Play()
    {
        StartCoroutine(DelayPlay());
    }

    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2);
        wood2.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(0.5f);
        iscall = false;
        enamy1.amin.SetTrigger("idie");
        yield return new WaitForSeconds(2);
        wood1.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds((float)0.15);


        enamy2.amin.SetTrigger("idie");
        enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
        check = 1;
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            enamy2.Turning(180);
            yield return new WaitForSeconds((float)0.5);
            enamy1.amin.Play("chem cay");
            // The chains start 0.5 s apart, so effects land at 1.3 s (efctP1) and 1.8 s (efctP2),
            // then repeat about every 1.9 s.
            StartCoroutine(Hit(0.8f, efctP1));
            yield return new WaitForSeconds((float)0.5);
            StartCoroutine(Hit(0.8f, efctP2));
            enamy2.amin.Play("chem cay");
            yield return new WaitForSeconds(3);
            Uimanager.instance.OnOnCompleteStartStory();
            check = 1;
        }
        yield return new WaitForSeconds(0);
    }

    IEnumerator Hit(float time, Transform tageton)
    {
        yield return new WaitForSeconds(time);
        SoundManager.instance.woodHit.Play();

        GameObject bullets;
        bullets = Instantiate(efct, tageton.transform.position, transform.rotation);

        bullets.SetActive(true);
        Destroy(bullets, 1);
        if (iscall == true)
        {
            // A fresh coroutine each time; a chain ends only when iscall is false after its wait.
            StartCoroutine(Hit(1.9f, tageton));
        }

    }

    void Start()
    {
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }
    private void Update()
    {
        if (check == 1)
        {
            // Uses child index 1 of the animator's object, whose world y is compared with
            // checkDie; setting check to 2 makes this run once.
            if (enamy1.amin.transform.GetChild(1).transform.position.y < checkDie.position.y)
            {
                enamy1.ShowDP3D();
                SoundManager.instance.hitFight.Play();

                enamy1.Ondie();
                enamy1.OnDieFocore3D(new Vector3(0, -10f, 0));
                check = 2;
            }
        }
    }
}
