/*
 * Stages a wood-chopping cutscene and a later collapse. Start attaches the swords to the
 * right-hand bones and runs DelayStart, which starts one self-repeating Hit loop per effect point
 * and then reports completion. Play drops the wood, stops the loops through iscall and knocks both
 * characters down. Update then applies enamy1's death once it falls below checkDie.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story17 : MonoBehaviour
{
    public static Story17 instance;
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
    private bool iscall = true;
    public Transform checkDie;
    int check = 0;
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
        yield return new WaitForSeconds(0.5f);
        // A pending Hit still finishes its wait and spawns one more effect before it sees false.
        iscall = false;
        enamy2.amin.SetTrigger("idie");
        yield return new WaitForSeconds(0.4f);
        wood1.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(0.3f);
        enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
        check = 1;
    }
public IEnumerator DelayStart()
    {
        if(check == 0)
        {
        
            yield return new WaitForSeconds(0.5f);
            enamy1.amin.Play("chem cay");
            // P1 first hits at 1.3 s and P2 at 1.8 s, each repeating every 1.9 s.
            StartCoroutine(Hit(0.8f,efctP1));
            yield return new WaitForSeconds(0.5f);
            StartCoroutine(Hit(0.8f,efctP2));
            enamy2.amin.Play("chem cay");
            yield return new WaitForSeconds(3f);
            //xử lý kết thúc ở đây
            Uimanager.instance.OnOnCompleteStartStory();
            check = 1;
        }

        
        yield return new WaitForSeconds(0f);
       

    }
IEnumerator Hit(float time,Transform tageton)
    {
        yield return new WaitForSeconds(time);
        SoundManager.instance.woodHit.Play();
        GameObject efct1 = Instantiate(efct, tageton.transform.position, transform.rotation);
        efct1.SetActive(true);
        Destroy(efct1, 1f);
        if (iscall)
        {
            StartCoroutine(Hit(1.9f,tageton));
        }    
    }
    private void Start()
    {
        sword.transform.SetParent(enamy1.amin.GetBoneTransform(HumanBodyBones.RightHand));
        sword1.transform.SetParent(enamy2.amin.GetBoneTransform(HumanBodyBones.RightHand));
        StartCoroutine(DelayStart());
    }
    private void Update()
    {
        if (check == 1 && enamy1.amin.transform.GetChild(1).transform.position.y < checkDie.position.y)
        {
            enamy1.ShowDP3D();
            SoundManager.instance.hitFight.Play();
            enamy1.Ondie();
            enamy1.OnDieFocore3D(new Vector3(0, -10, 0));
            // Moving past 1 keeps the death from repeating on later frames.
            check = 2;
            
        }
    }
}
