/*
 * Stages a scene with two Playerlv3 figures and falling wood. Start puts a sword in each figure's
 * right hand and starts DelayStart, which sets both figures swinging and starts repeating Hit
 * effects. It then tells Uimanager the opening is complete and sets check to 1. Play ends the
 * swinging by dropping wood2 and stopping Hit's repetition, then kills enamy1. While check is 1,
 * Update also kills enamy1 if his animator's second child falls below checkDie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story31 : MonoBehaviour
{
    public static Story31 instance;
    public Playerlv3 enamy1, enamy2;
    public GameObject sword;
    public GameObject sword1;
    public AudioSource sound;

    public GameObject efct;
    public GameObject wood1, wood2;
    public Transform efctP1, efctP2;
    public Transform checkDie;
    int check;
    /// <summary>
    /// While this is true, each Hit reschedules itself every 1.9 s. Play clears it, after which
    /// each pending Hit fires once more and stops.
    /// </summary>
    bool iscall = true;
    private void Awake()
    {
        instance = this;
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());

    }
    IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(2f);
        wood2.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(.5f);
        iscall = false;
        enamy2.amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        enamy1.ShowDP3D();
        enamy1.Ondie();
        enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
    }
    public IEnumerator DelayStart()
    {

        if (check == 0)
        {
            enamy1.Turning(0);
            yield return new WaitForSeconds(.5f);
            enamy1.amin.Play("chem cay");
            // Hits land 0.8 s after each swing starts and then every 1.9 s; on efctP1 that is 0.8,
            // 2.7, 4.6 s and so on.
            StartCoroutine(Hit(.8f, efctP1));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(Hit(.8f, efctP2));
            enamy2.amin.Play("chem cay");
            yield return new WaitForSeconds(3f);
            Uimanager.instance.OnOnCompleteStartStory();
            check = 1;
        }

        yield return new WaitForSeconds(0);
    }
    IEnumerator Hit(float time, Transform tageton)
    {
        yield return new WaitForSeconds(time);
        SoundManager.instance.woodHit.Play();
        GameObject pt = Instantiate(efct, tageton.transform.position, transform.rotation);
        pt.SetActive(true);
        Destroy(pt, 1f);
        if (iscall)
        {
            StartCoroutine(Hit(1.9f, tageton));
        }
    }
    void Start()
    {
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }
    void Update()
    {
        if (check == 1)
        {
            if (enamy1.amin.transform.GetChild(1).transform.position.y < checkDie.position.y)
            {
                enamy1.ShowDP3D();
              SoundManager.instance.hitFight.Play();
                enamy1.Ondie();
                enamy1.OnDieFocore3D(new Vector3(0, -10, 0));
                // Moving to stage 2 keeps this death from repeating on later frames.
                check = 2;
            }
        }
    }
}
