/*
 * Drives a scripted fight cutscene by polling character positions in Update and advancing several
 * integer stage counters, then starting coroutines that play the timed animation steps for the
 * stage just reached. The main counter check carries the story from 0 to 19. CheckEnamyBlack1,
 * checkd2, checkEnamyBlue2 and checkEnamyBlake2 run side sequences, which start when some stage
 * sets them to 1. Update advances a counter before it starts each coroutine, so a condition that
 * stays true on later frames cannot start the same step twice. The flags coBlack and coBlue change
 * hands through SetCo, and the last step calls Uimanager to finish the story.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story37 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so whichever instance woke last is the one reachable through this field.
    /// </summary>
    public static Story37 instance;
    /// <summary>
    /// Both lists are read by fixed index: enamyBlue needs at least four entries (0 to 3) and
    /// enamyBlack at least three (0 to 2). Each entry's amin must be a humanoid Animator, because
    /// its hand bones are looked up.
    /// </summary>
    public List<Playerlv3> enamyBlue = new List<Playerlv3>();
    public List<Playerlv3> enamyBlack = new List<Playerlv3>();
    /// <summary>
    /// Black characters run in +x until their x reaches this point, then switch Blend and climb.
    /// </summary>
    public Transform tagetUpRed;
    /// <summary>
    /// Blue characters run in -x until their x drops to this point or below.
    /// </summary>
    public Transform tagetUpBlue;
    /// <summary>
    /// Its y is both the height that ends each climb and the height FixPosition snaps characters
    /// to.
    /// </summary>
    public Transform tagetFight;
    public Transform tagetCo;
    public Transform handCo;
    public GameObject coBlack;
    public GameObject coBlue;
    /// <summary>
    /// Main stage counter, advanced by Update and by the DelayStart, DelayPlay and DelayStart4
    /// coroutines.
    /// </summary>
    private int check;
    /// <summary>
    /// Side counters run from 1 to 4. Each value above 1 is reached only when Update sees a
    /// position threshold crossed.
    /// </summary>
    private int CheckEnamyBlack1;
    private int checkd2;
    private int checkEnamyBlue2;
    private int checkEnamyBlake2;
    public Material mtBlue;
    public GameObject sound;
    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        // Scales every WaitForSeconds and Time.deltaTime below. For example, the 3 second wait in
        // DelayStart passes in 2 real seconds.
        Time.timeScale = 1.5f;
        StartCoroutine(DelayStart());
    }

    /// <summary>
    /// Each call runs only the branch matching check at that moment, so Update must set check
    /// first. Values written inside a branch (1, 5, 9, 11, 13) match no later branch, so one call
    /// never runs two stages. Writing a later branch's value here would make that branch run in the
    /// same call.
    /// </summary>
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            handCo =  enamyBlack[0].amin.GetBoneTransform(HumanBodyBones.LeftHand);
            enamyBlack[0].OnWaking(true);
            yield return new WaitForSeconds(3);
            enamyBlack[0].Run(true);
            // Lets Update start watching black[0]'s x against tagetUpRed.
            check = 1;
        }
        if(check==2)
        {
            enamyBlack[0].amin.SetFloat("Blend", 2);
        }
        if(check ==3)
        {
            enamyBlack[0].amin.SetFloat("Blend", 0);
            enamyBlack[0].OnWaking(true);
        }
        if(check==4)
        {
            enamyBlack[0].amin.SetFloat("Blend", 2);
            enamyBlack[0].Turning(180);
            enamyBlack[0].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.1f);
            // Update stopped pinning coBlack to the left hand once check reached 4, so this
            // placement sticks.
            coBlack.transform.position = tagetCo.position;
            yield return new WaitForSeconds(0.5f);
            // Stage 5 starts the camera pan in Update.
            check = 5;
        }
        if(check==6)
        {
            for (int i = 0; i < enamyBlue.Count; i++)
            {
                // Every blue character must have a SkinnedMeshRenderer at child 0 of child 0 for
                // this recolor to work.
                enamyBlue[i].transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtBlue;
            }
            enamyBlue[0].Run(false);
        }
        if(check==7)
        {
            enamyBlue[0].amin.SetFloat("Blend", 2);
            // Starts black[1]'s side chain in Update, running alongside the main stages.
            CheckEnamyBlack1 = 1;
            enamyBlack[1].Run(true);
        }
        if(check==8)
        {
            enamyBlue[0].amin.SetFloat("Blend", 0);
            enamyBlue[0].Run(false);
            check = 9;
            // Starts blue[1]'s side chain, which in turn starts the chains for blue[2] and
            // black[2].
            checkd2 = 1;
        }
        if(check==10)
        {
            enamyBlue[0].amin.SetFloat("Blend", 1);
            enamyBlue[0].amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.6f);
            // The collider is turned off before the knock-back, so the body no longer collides
            // while it flies off.
            enamyBlack[0].GetComponent<CapsuleCollider2D>().enabled = false;
            enamyBlack[0].BackPlayerToPosAminXY();
            SoundManager.instance.hitFight.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate1());
            enamyBlack[0].Ondie();
            enamyBlue[0].amin.SetTrigger("idie");
            enamyBlack[0].transform.GetChild(2).transform.localPosition = new Vector3(0.15f,0.843f,0);
            enamyBlack[0].OnDieFocore2D(new Vector2(-20, 5));
            yield return new WaitForSeconds(0.5f);
            enamyBlue[0].amin.SetFloat("Blend", 0);
            // Puts blue[0] back at the fight height after the jump moved it.
            FixPosition(enamyBlue[0]);
            yield return new WaitForSeconds(0.2f);
            enamyBlue[0].OnWaking(true);
            yield return new WaitForSeconds(0.2f);
            check = 11;
        }
        if(check==12)
        {
            enamyBlue[0].amin.SetFloat("Blend", 2);
            enamyBlue[0].Turning(180);
            enamyBlue[0].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.1f);
            coBlue.transform.position = tagetCo.position;
            // Stage 13 ends Update's pinning of coBlue to blue[0]'s right hand, so it stays at
            // tagetCo.
            check = 13;
            yield return new WaitForSeconds(0.02f);
            SetCo(false);
        }
        if(check==17)
        {
            // Face-off between blue[3] and black[2]. It ends by handing over to DelayPlay while
            // check is still 17.
            enamyBlue[3].amin.SetFloat("Blend", 0);
            enamyBlue[3].amin.SetTrigger("idie");
            yield return new WaitForSeconds(0.02f);
            enamyBlue[3].amin.SetFloat("Blend", 1);
            enamyBlack[2].amin.SetFloat("Blend", 1);
            enamyBlue[3].Turning(180);
            enamyBlack[2].Turning(0);
            yield return new WaitForSeconds(1);
            enamyBlack[2].CreateIcon();
            enamyBlue[3].CreateIcon();
            yield return new WaitForSeconds(0.1f);
            enamyBlack[2].icon.GetComponent<Icon>().Loadicon("tucgian");
            enamyBlue[3].icon.GetComponent<Icon>().Loadicon("tucgian");
            // Translate uses local space by default, so this 0.5 step follows black[2]'s current
            // facing.
            enamyBlack[2].transform.Translate(-0.5f,0,0);
            yield return new WaitForSeconds(1.5f);
            coBlack.SetActive(false);
            FixPosition(enamyBlack[2]);
            // check is still 17 here, so DelayPlay runs its first branch.
            StartCoroutine(DelayPlay());
        }
    }
    /// <summary>
    /// Leaves exactly one flag active: the black one when true, the blue one otherwise.
    /// </summary>
    private void SetCo(bool iscoDenWin) // co den thi la true
    {
        if(iscoDenWin)
        {
            coBlack.SetActive(true);
            coBlue.SetActive(false);
        }
        else
        {
            coBlack.SetActive(false);
            coBlue.SetActive(true);
        }
    }
    /// <summary>
    /// Moves only the animator's object, keeping x and z. For example, (3.2, 1.9, 0) with
    /// tagetFight.y at 1.5 becomes (3.2, 1.5, 0).
    /// </summary>
    private void FixPosition(Playerlv3 player)
    {
        player.amin.gameObject.transform.position = new Vector3(player.amin.gameObject.transform.position.x, tagetFight.position.y, player.amin.gameObject.transform.position.z);
    }
    /// <summary>
    /// Not gated by any counter, so it plays its sequence whatever stage the story is in.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay1());
      
    }
    /// <summary>
    /// Drives the animators with Play and state names directly, not through triggers.
    /// </summary>
    public IEnumerator DelayPlay1()
    {
            yield return new WaitForSeconds(1);
            enamyBlack[2].amin.Play("idie");
            enamyBlue[3].amin.Play("dung day");
            yield return new WaitForSeconds(1.5f);
            enamyBlue[3].amin.SetFloat("Blend", 8);
            enamyBlue[3].amin.Play("jump");
            enamyBlack[2].Turning(-90);
            yield return new WaitForSeconds(1.2f);
            OndieEnamy(enamyBlack[2], new Vector2(-20, -5));
            yield return new WaitForSeconds(1.5f);
            SetCo(false);
          
    }
    /// <summary>
    /// Two branches, for stages 17 and 19. Update sets 19 only after this call has set 18, so the
    /// branches run in separate calls.
    /// </summary>
    public IEnumerator DelayPlay()
    {
        if(check==17)
        {
            yield return new WaitForSeconds(0.1f);
            enamyBlack[2].icon.GetComponent<Icon>().Loadicon("0");
            enamyBlue[3].icon.GetComponent<Icon>().Loadicon("0");  
            yield return new WaitForSeconds(1f);       
            enamyBlue[3].Turning(-90);
            enamyBlack[2].Turning(90);
            enamyBlue[3].amin.SetFloat("Blend", 0);
            enamyBlack[2].amin.SetFloat("Blend", 0);
            enamyBlue[3].amin.SetTrigger("nga");
            enamyBlack[2].amin.SetTrigger("nga");
            // Ten steps of 0.06 bring the two characters 0.6 units closer each, over about 0.2
            // scaled seconds.
            for(int i=0;i<10;i++)
            {
                yield return new WaitForSeconds(0.02f);
                enamyBlue[3].gameObject.transform.Translate(0.06f, 0, 0);
                enamyBlack[2].gameObject.transform.Translate(-0.06f, 0, 0);
            }
            yield return new WaitForSeconds(0.1f);
            SoundManager.instance.hitFight.Play();
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            yield return new WaitForSeconds(1f);
            enamyBlue[3].amin.SetBool("false", false);
            enamyBlue[3].amin.SetTrigger("day");
            enamyBlack[2].amin.SetTrigger("day");
            yield return new WaitForSeconds(2.5f);             
            enamyBlue[3].amin.SetFloat("Blend", 0.625f);
            enamyBlack[2].amin.SetFloat("Blend", 0.625f);
            enamyBlue[3].OnWaking(false);
            enamyBlack[2].OnWaking(true);
            FixPosition(enamyBlack[2]);
            FixPosition(enamyBlue[3]);
            // OnWaking(true) is applied again every 0.1 seconds for ten steps, about one scaled
            // second in all.
            for(int i=0;i<10;i++)
            {
                yield return new WaitForSeconds(0.1f);
                enamyBlack[2].OnWaking(true);
            }

            // Update now waits for blue[3] and black[2] to come within 1.2 units.
            check = 18;
        }
        if(check==19)
        {
            enamyBlack[2].amin.SetTrigger("idie");
            enamyBlack[2].amin.Play("Kick");
            enamyBlack[2].amin.SetFloat("Blend", 1);
            enamyBlack[2].Turning(90);
            yield return new WaitForSeconds(0.45f);
            SoundManager.instance.hitFight.Play();
            enamyBlue[3].amin.SetTrigger("hit");
            yield return new WaitForSeconds(0.7f);
            enamyBlue[3].Turning(180);
            enamyBlue[3].amin.Play("Boxing");
            yield return new WaitForSeconds(0.3f);
            SoundManager.instance.hitFight.Play();
            enamyBlack[2].amin.SetFloat("Blend", 0);
            enamyBlack[2].amin.Play("hit");
            yield return new WaitForSeconds(0.7f);
            enamyBlack[2].Turning(90);
            enamyBlack[2].amin.Play("Kick");
            enamyBlack[2].amin.SetFloat("Blend", 2);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.hitFight.Play();
            enamyBlue[3].transform.Translate(-0.6f, 0, 0);
            enamyBlue[3].Turning(-90);
            enamyBlue[3].amin.Play("hitno");
            yield return new WaitForSeconds(1.5f);
            enamyBlack[2].OnWaking(false);
            yield return new WaitForSeconds(1f);
            Debug.Log("xxxxxxxx");
            // Final step of the story: notifies the UI and turns off the sound object.
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Acts only when CheckEnamyBlack1 is 3, which Update sets just before starting it. black[1]
    /// knocks out blue[0], and the black flag is shown.
    /// </summary>
    IEnumerator DelayStart2()
    {
        if (CheckEnamyBlack1 == 3)
        {
            enamyBlack[1].amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.35f);
            enamyBlack[1].Turning(0);
            enamyBlack[1].amin.SetFloat("Blend", 7);
            enamyBlack[1].amin.SetTrigger("jump");
            yield return new WaitForSeconds(0.35f);
            SoundManager.instance.hitFight.Play();
            enamyBlue[0].BackPlayerToPosAminXY();
            enamyBlue[0].Ondie();
            enamyBlue[0].amin.SetTrigger("idie");
            enamyBlue[0].transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
            enamyBlue[0].OnDieFocore2D(new Vector2(20, 5));
            yield return new WaitForSeconds(0.35f);
            FixPosition(enamyBlack[1]);
            SetCo(true);
        }
      
    }
    /// <summary>
    /// Acts only when checkd2 is 4, which Update sets just before starting it. blue[1] knocks out
    /// black[1], and the blue flag is shown.
    /// </summary>
    IEnumerator DelayStart3()
    {
        if (checkd2 == 4)
        {
            enamyBlue[1].amin.SetFloat("Blend", 0);
            yield return new WaitForSeconds(0.12f);
            enamyBlue[1].amin.SetFloat("Blend", 8);
            enamyBlue[1].amin.SetTrigger("jump");
            yield return new WaitForSeconds(1.2f);
            SoundManager.instance.hitFight.Play();
            enamyBlack[1].BackPlayerToPosAminXY();
            enamyBlack[1].Ondie();
            enamyBlack[1].amin.SetTrigger("idie");
            enamyBlack[1].transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
            enamyBlack[1].OnDieFocore2D(new Vector2(-20, -5));
            yield return new WaitForSeconds(1);
            SetCo(false);
            yield return new WaitForSeconds(1);
            enamyBlue[1].Turning(180);
            FixPosition(enamyBlue[1]);
        }
       
    }
    /// <summary>
    /// Unguarded, so it runs in full whenever started. Update starts it once, when checkEnamyBlake2
    /// reaches 4. black[2] knocks out blue[1] and then blue[2], shows the black flag and sets check
    /// to 14 whatever its current value.
    /// </summary>
    public IEnumerator DelayStart4()
    {
        enamyBlack[2].amin.SetTrigger("idie");
        enamyBlack[2].amin.SetFloat("Blend", 4);
        FixPosition(enamyBlue[2]);
        enamyBlue[2].transform.Translate(0.5f, 0, 0);
        enamyBlue[2].amin.SetFloat("Blend", 0);
        enamyBlack[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.2f);
        enamyBlue[2].amin.SetFloat("Blend", 11);
        enamyBlue[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(1);
        OndieEnamy(enamyBlue[1], new Vector2(20, 5));
        yield return new WaitForSeconds(1.5f);
        enamyBlue[2].OnWaking(true);
        yield return new WaitForSeconds(1.1f);
        FixPosition(enamyBlue[2]);
        enamyBlack[2].amin.SetFloat("Blend", 0);
        yield return new WaitForSeconds(0.3f);
        enamyBlack[2].Turning(150);
        enamyBlack[2].amin.SetFloat("Blend", 7);
        enamyBlack[2].amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.15f);
        enamyBlack[2].amin.transform.Translate(0, 0.3f, 0);
        yield return new WaitForSeconds(0.26f);
        OndieEnamy(enamyBlue[2], new Vector2(-20, 5));
        yield return new WaitForSeconds(0.4f);
        enamyBlack[2].amin.SetTrigger("idie");
        yield return new WaitForSeconds(0.25f);
        enamyBlack[2].Turning(180);
        SetCo(true);
        // Stage 14 makes Update send blue[3] running on the next frame.
        check = 14;
        yield return new WaitForSeconds(0.3f);
        FixPosition(enamyBlack[2]);   
    }
    /// <summary>
    /// Shared knock-out sequence: hit sound, BackPlayerToPosAminXY, Ondie, moving child 2 to a
    /// fixed local offset, then the given vector passed to OnDieFocore2D. It follows the same order
    /// as the inline versions in DelayStart and DelayStart2.
    /// </summary>
    private void OndieEnamy(Playerlv3 enamy, Vector2 focore)
    {
        SoundManager.instance.hitFight.Play();
        enamy.BackPlayerToPosAminXY();
        enamy.Ondie();
        enamy.transform.GetChild(2).transform.localPosition = new Vector3(0.15f, 0.843f, 0);
        enamy.OnDieFocore2D(focore);
    }
    /// <summary>
    /// Each chain follows one pattern: start a run, switch Blend when x crosses the Up target, then
    /// act when y reaches tagetFight. Each step moves its counter on, so it fires on one frame
    /// only.
    /// </summary>
    private void Update()
    {
        if(CheckEnamyBlack1==1 && enamyBlack[1].amin.transform.position.x>=tagetUpRed.position.x)
        {
            CheckEnamyBlack1 = 2;
            enamyBlack[1].amin.SetFloat("Blend", 2);
        }
        if(CheckEnamyBlack1==2 && enamyBlack[1].amin.transform.position.y>=tagetFight.position.y)
        {
            CheckEnamyBlack1 = 3;
            StartCoroutine(DelayStart2());

        }
        // Moves on in the same frame, so Run is called only once.
        if(checkd2==1)
        {
            checkd2 = 2;
            enamyBlue[1].Run(false);
        }
        if (checkd2 == 2 && enamyBlue[1].amin.transform.position.x <= tagetUpBlue.position.x)
        {
            checkd2 = 3;
            enamyBlue[1].amin.SetFloat("Blend", 2);
            // Both remaining side chains start on the same frame.
            checkEnamyBlue2 = 1;
            checkEnamyBlake2 = 1;
        }
        if (checkd2 == 3 && enamyBlue[1].amin.transform.position.y >= tagetFight.position.y)
        {
            checkd2 = 4;
            StartCoroutine(DelayStart3());
        }
        if (checkEnamyBlue2 == 1)
        {
            checkEnamyBlue2 = 2;
            enamyBlue[2].Run(false);
        }
        if (checkEnamyBlue2 == 2 && enamyBlue[2].amin.transform.position.x <= tagetUpBlue.position.x)
        {
            checkEnamyBlue2 = 3;
            enamyBlue[2].amin.SetFloat("Blend", 2);
        }
        // Reaching 4 starts nothing here. DelayStart4, from black[2]'s chain, is what drives
        // blue[2] afterwards.
        if (checkEnamyBlue2 == 3 && enamyBlue[2].amin.transform.position.y >= tagetFight.position.y)
        {
            checkEnamyBlue2 = 4;
        }
        if (checkEnamyBlake2 == 1)
        {
            checkEnamyBlake2 = 2;
            enamyBlack[2].Run(true);
        }
        if (checkEnamyBlake2 == 2 && enamyBlack[2].amin.transform.position.x >= tagetUpRed.position.x)
        {
            checkEnamyBlake2 = 3;
            enamyBlack[2].amin.SetFloat("Blend", 2);
        }
        if (checkEnamyBlake2 == 3 && enamyBlack[2].amin.transform.position.y >= tagetFight.position.y)
        {
            checkEnamyBlake2 = 4;
            enamyBlack[2].amin.SetFloat("Blend", 0);
            enamyBlack[2].amin.SetTrigger("idie");
            StartCoroutine(DelayStart4());
        }
        // Keeps each flag in its carrier's hand until the stage where it is dropped at tagetCo.
        if(check<4)
        {
            coBlack.transform.position = enamyBlack[0].amin.GetBoneTransform(HumanBodyBones.LeftHand).position;
        }
        if(check<13)
        {
            coBlue.transform.position = enamyBlue[0].amin.GetBoneTransform(HumanBodyBones.RightHand).position;
        }
        if(check==1 && enamyBlack[0].amin.transform.position.x>=tagetUpRed.position.x)
        {
            check = 2;
            StartCoroutine(DelayStart());
        }
        if(check==2 &&enamyBlack[0].amin.transform.position.y>=tagetFight.position.y)
        {
            check = 3;
            StartCoroutine(DelayStart());            
        }
        if(check==3 && enamyBlack[0].amin.transform.position.x>=tagetCo.position.x-0.5f)
        {
            check = 4;
            StartCoroutine(DelayStart());
        }
        if(check==5)
        {
            // 15 units per scaled second, which is 22.5 per real second at timeScale 1.5, until
            // the camera's x reaches 5.7.
            CameraManager.instance.transform.Translate(15 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 5.7f)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6 && enamyBlue[0].amin.transform.position.x <= tagetUpBlue.position.x)
        {
            check = 7;
            StartCoroutine(DelayStart());
        }
        if (check == 7 && enamyBlue[0].amin.transform.position.y >= tagetFight.position.y)
        {
            check = 8;
            StartCoroutine(DelayStart());
        }
        // The positions become Vector2, so z is ignored in this distance.
        if (check == 9 && Vector2.Distance(enamyBlue[0].amin.transform.position, enamyBlack[0].amin.transform.position)<3)
        {
            check = 10;
            StartCoroutine(DelayStart());
        }
        if(check==11 && enamyBlue[0].amin.transform.position.x>=tagetCo.position.x-0.5f)
        {
            check = 12;
            StartCoroutine(DelayStart());
        }
        // Moves to 15 in the same frame, so blue[3].Run is called only once.
        if (check == 14)
        {
            enamyBlue[3].Run(false);
            check = 15;
        }
        if(check==15 && enamyBlue[3].amin.transform.position.x <= tagetUpBlue.position.x)
        {
            check = 16;
            enamyBlue[3].amin.SetFloat("Blend", 2);
        }
        if (check == 16 && enamyBlue[3].amin.transform.position.y >= tagetFight.position.y)
        {
            check = 17;
            StartCoroutine(DelayStart());
        }
        if(check==18 && Vector2.Distance(enamyBlue[3].amin.transform.position, enamyBlack[2].amin.transform.position) < 1.2f)
        {
            check = 19;
            StartCoroutine(DelayPlay());
        }
    }
}
