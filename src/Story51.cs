/*
 * Runs a scripted scene in two phases keyed on the integer check. Start turns every entry of zb
 * into a zombie and wakes the cast, leaving check at 1. Update then waits for playerDown's
 * animated body to reach checkP, sets check to 2 and re-enters DelayStart, which freezes both
 * players and reports to Uimanager. Play acts only once check is 2, resuming animation, opening
 * the doors and sending the zombies off.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Story51 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it stays null until this component's Start has run.
    /// </summary>
    public static Story51 instance;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public Playerlv3 playerWC;
    public List<Playerlv3> zb = new List<Playerlv3>();
    public Transform checkP;
    /// <summary>
    /// 0 before the intro, 1 while waiting for playerDown to reach checkP, and 2 once it has;
    /// DelayPlay does nothing at any other value.
    /// </summary>
    int check;
    public GameObject sound;
    public Transform tagetdorup;
    public Transform tagetdordow;
    public Transform righT;
    public Transform lefT;
    public Material mtZombie;
    public GameObject patical;
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            // Each zombie gets a new Zombie component wired to the side targets and to playerUp's
            // animated transform, and is marked idle with blend value 2.
            for (int i = 0; i < zb.Count; i++)
            {
                zb[i].gameObject.AddComponent<Zombie>();
                zb[i].gameObject.GetComponent<Zombie>().rightTaget = righT;
                zb[i].gameObject.GetComponent<Zombie>().leftTaget = lefT;
                zb[i].gameObject.GetComponent<Zombie>().playerTaget = playerUp.amin.transform;
                zb[i].gameObject.GetComponent<Zombie>().isIdiee = true;
                zb[i].IsZombie(mtZombie);
                zb[i].amin.SetFloat("Blend",2);
            }
            // Indexes 0 to 2 are used directly, so zb needs at least three entries; the
            // half-second gaps stagger their waking.
            zb[0].OnWaking(false);
            yield return new WaitForSeconds(0.5f);
            zb[1].OnWaking(true);
            yield return new WaitForSeconds(0.5f);
            zb[2].OnWaking(false);
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            playerWC.OnSitDown(false);
            // Because check becomes 1 only after the waits, Update starts the position test only
            // after the whole intro has played.
            check = 1;
        }
        // The Start call never gets here, because the branch above leaves check at 1; the second
        // call, made by Update after it sets 2, runs only this branch.
        if (check == 2) 
        {
            playerDown.amin.enabled = false;
            playerUp.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            sound.SetActive(false);
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if (check == 2)
        {
            yield return new WaitForSeconds(1f);
            playerDown.amin.enabled = true;
            playerUp.amin.enabled = true;
            // Each door switches child 0 off and child 1 on; at the end only the bottom door is
            // switched back.
            tagetdorup.transform.GetChild(0).gameObject.SetActive(false);
            tagetdorup.transform.GetChild(1).gameObject.SetActive(true);
            tagetdordow.transform.GetChild(0).gameObject.SetActive(false);
            tagetdordow.transform.GetChild(1).gameObject.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            playerUp.amin.SetTrigger("idie");
            playerUp.CreateIcon();
            playerDown.CreateIcon();
            yield return new WaitForSeconds(0.05f);
            playerDown.amin.SetTrigger("idie");
            playerUp.icon.GetComponent<Icon>().Loadicon("het");
            playerDown.icon.GetComponent<Icon>().Loadicon("cuoituoi");
            // Zombie 0 gets dt -2 and rotates and zombie 1 gets dt 2, while any further zombies
            // keep the dt they already had.
            for (int i =0;i<zb.Count;i++)
            {
                zb[i].gameObject.GetComponent<Zombie>().isIdiee = false;
                zb[i].amin.SetFloat("Blend", 4);
                zb[i].Run(false);
                if(i==0)
                {
                    zb[i].gameObject.GetComponent<Zombie>().dt = -2f;
                    zb[i].gameObject.GetComponent<Zombie>().isRotate = true;
                }    
                if(i==1) zb[i].gameObject.GetComponent<Zombie>().dt = 2f;
            }
            SoundManager.instance.zombie.Play();
            yield return new WaitForSeconds(2f);
            playerWC.CreateIcon();
            yield return new WaitForSeconds(0.01f);
            playerDown.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1f);
            playerWC.icon.GetComponent<Icon>().Loadicon("liec");
            playerDown.OnWaking(false);
            yield return new WaitForSeconds(1f);
            playerDown.icon.GetComponent<Icon>().Loadicon("cuoi");
            tagetdordow.transform.GetChild(0).gameObject.SetActive(true);
            tagetdordow.transform.GetChild(1).gameObject.SetActive(false);
        }    
    }
    public void OnZomBieActtack()
    {
        // isacct makes the death sequence run at most once, however often this is called.
        if(isacct== true)
        {
            isacct = false;
            playerUp.Ondie();
            playerUp.ShowDP3D();
            patical.SetActive(true);
            playerUp.OnDieFocore3D(new Vector3(0,0,0));
        }    
    }
    IEnumerator DoorOpen(GameObject dor)
    {
        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);
    }
    bool isacct = true;
    private void Update()
    {
        if(check==1)
        {
            // Once check becomes 2 this block no longer runs, so DelayStart is restarted only
            // once.
            if (playerDown.amin.transform.position.x >= checkP.position.x)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
    }
}
