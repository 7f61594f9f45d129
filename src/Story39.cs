/*
 * Runs a scripted fight scene as a step machine on the integer check. Update watches the x
 * distance between the hero and each enemy, and also the camera position, and moves check forward.
 * Whenever a step needs timed actions, Update starts DelayStart, whose branch for the current
 * check plays animations, sounds and death effects and often moves check on again. At check 11
 * control passes to Uimanager. Play then runs DelayPlay for the last enemy, check 12 throws
 * swordPlayer in Update, and check 13 finishes the fight in DelayPlay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story39 : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can call Play on the scene; if a second copy exists, the last
    /// one to wake overwrites it.
    /// </summary>
    public static Story39 instance;
    /// <summary>
    /// Step counter shared by Update, DelayStart and DelayPlay; it starts at the inspector value,
    /// which is 0 by default, and Start only opens the scene if that value is 0.
    /// </summary>
    public int check;
    public Playerlv3 boyMain;
    public Playerlv3 enamy1;
    public Playerlv3 enamy2;
    public Playerlv3 enamy3;
    /// <summary>
    /// enamy4 is driven through its GetGun and Enamy components, not Playerlv3; sword follows
    /// enamy3's hand and swordPlayer follows boyMain's hand; sound and chotCau are only switched
    /// off.
    /// </summary>
    public GameObject enamy4,sword,swordPlayer,sound,chotCau;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if(check == 0)
        {
            // Removing the Rigidbody2D keeps physics off enamy4 until DelayPlay adds a fresh body
            // in its check 11 branch.
            Destroy(enamy4.GetComponent<Rigidbody2D>());
            yield return new WaitForSeconds(0.4f);
            boyMain.Turning(90f);
            boyMain.amin.Play("walking20");
            yield return new WaitForSeconds(1f);
            enamy1.Turning(-90f);
            enamy1.amin.Play("Run 20");
        }
        // Reached once the hero is within 3.5 units of enamy1; knocks enamy1 away, turns the hero
        // forward and sets check 3 so Update waits for enamy2.
        if(check == 2)
        {
            boyMain.Turning(0);
            boyMain.amin.SetInteger("check", 1);
            yield return new WaitForSeconds(0.4f);
            boyMain.transform.Translate(0, 0.3f, 0);
            SoundManager.instance.hitFight.Play();
            enamy1.Ondie();
            enamy1.OnDieFocore3D(new Vector3(0, 0, 0));
            enamy1.ShowDP3D();
            enamy1.OnDieFocore3DTaget(new Vector3(100, 100, 0),9);
            yield return new WaitForSeconds(0.4f);
            boyMain.Turning(90f);
            boyMain.amin.SetTrigger("run");
            check = 3;
        }
        // Three hit sounds are spaced 0.7, 0.8 and 1.35 seconds apart, and enamy2 dies 1 second
        // after the last. Check becomes 5 about 4.85 seconds after the start, which begins the
        // camera pan.
        if(check == 4)
        {
            boyMain.amin.SetInteger("check", 2);
            enamy2.amin.SetInteger("check", 3);
            yield return new WaitForSeconds(0.7f);
            boyMain.transform.Translate(0, 0.1f, 0);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(0.8f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1.35f);
            SoundManager.instance.hitFight.Play();
            yield return new WaitForSeconds(1f);
            enamy2.Ondie();
            enamy2.OnDieFocore3D(new Vector3(0, 0, 0));
            boyMain.amin.SetInteger("check", 0);
            boyMain.amin.SetTrigger("run");
            yield return new WaitForSeconds(1f);
            check = 5;
        }
        // This branch has no yield, so it runs entirely inside the StartCoroutine call that Update
        // makes in the frame where check becomes 6.
        if(check == 6)
        {
            enamy3.Turning(-90f);
            enamy3.amin.SetFloat("Blend", 4);
            enamy3.amin.Play("walking20");
        }
        if(check == 8)
        {
            boyMain.amin.SetInteger("check", 4);
            yield return new WaitForSeconds(0.5f);
            SoundManager.instance.sword.Play();
            enamy3.Ondie();
            enamy3.OnDieFocore3D(new Vector3(0, 0, 0));
            enamy3.ShowDP3D();
            // The first child of sword gets a 3D Rigidbody and is unparented, so it is simulated
            // on its own instead of moving with sword.
            sword.transform.GetChild(0).gameObject.AddComponent<Rigidbody>();
            sword.transform.GetChild(0).transform.SetParent(null);
            boyMain.amin.SetInteger("check", 0);
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetTrigger("walking");
            yield return new WaitForSeconds(1f);
            boyMain.transform.Translate(0, 0.1f, 0);
            check = 9;
        }
      
        // Disabling the Animator freezes the hero in its pose; the scene then waits for Play.
        if(check == 11)
        {
            boyMain.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// Only DelayPlay branches that match the current check do anything, so a call while check is
    /// neither 11 nor 13 does nothing.
    /// </summary>
    public void Play()
    {
        StartCoroutine(DelayPlay());
    
    }
    public IEnumerator DelayPlay()
    {
        if (check == 11)
        {
            yield return new WaitForSeconds(1f);
            boyMain.amin.enabled = true;
            boyMain.amin.speed = 1.5f;
            boyMain.amin.SetInteger("check", 6);
            yield return new WaitForSeconds(0.15f);
            boyMain.transform.Translate(0, 0.2f, 0);
            // Halves GetGun.speed each time this branch runs, for example 10 becomes 5, then lets
            // moveGun stay on for 0.35 seconds.
            enamy4.GetComponent<GetGun>().speed = enamy4.GetComponent<GetGun>().speed / 2;
            enamy4.GetComponent<GetGun>().moveGun = true;
            yield return new WaitForSeconds(0.35f);
            enamy4.GetComponent<GetGun>().moveGun = false;
            yield return new WaitForSeconds(0.45f);
            SoundManager.instance.sword.Play();
            // Gives enamy4 physics again in place of the body destroyed at the start, and hides
            // chotCau.
            enamy4.AddComponent<Rigidbody2D>();
            chotCau.SetActive(false);
            yield return new WaitForSeconds(1.5f);
            boyMain.amin.SetInteger("check", 0);
            boyMain.Turning(-90f);
            boyMain.amin.SetTrigger("walking");
        }
        if(check == 13)
        {
            // Freezing enamy4's body and parenting swordPlayer to child 1 of its animated model
            // makes the thrown sword stay stuck in it during the death animation.
            enamy4.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            swordPlayer.transform.SetParent(enamy4.GetComponent<Enamy>().amin.transform.GetChild(1));
            SoundManager.instance.sword.Play();
            enamy4.GetComponent<Enamy>().OnDie();
            enamy4.GetComponent<Enamy>().amin.Play("chetbay 1");
            enamy4.transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetFloat("Blend", 0);
            boyMain.amin.SetInteger("check", 0);
            boyMain.amin.SetTrigger("walking");
        }

    }
    // Update is called once per frame
    void Update()
    {
        // The blocks are tested one after another, so a step set in one block is tested by the
        // next block in the same frame; 0, 1 and 2 can all pass in one frame if the hero is
        // already close.
        if(check == 0)
        {
            // Positions use child 1 of each Animator object; with enamy1 there at x 20, this fires
            // once the hero's passes 14 and starts enamy2 running.
            if(boyMain.amin.transform.GetChild(1).position.x > enamy1.amin.transform.GetChild(1).position.x - 6)
            {
                check = 1;
                enamy2.Turning(-90f);
                enamy2.amin.Play("Run 20");
            }
        }
        if (check == 1)
        {
            if (boyMain.amin.transform.GetChild(1).position.x > enamy1.amin.transform.GetChild(1).position.x - 3.5f)
            {
                check = 2;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 3)
        {
            if(boyMain.amin.transform.GetChild(1).position.x > enamy2.amin.transform.GetChild(1).position.x - 2.4f)
            {
                check = 4;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 5)
        {
            // Pans the camera at 30 units per second, which is 0.5 per frame at 60 fps, until x
            // reaches 28.
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 28)
            {
                check = 6;
                StartCoroutine(DelayStart());
            }
        }

        if (check == 6)
        {
            // From check 6 to 8, sword is snapped each frame to enamy3's left-hand bone, copying
            // its local Euler angles. GetBoneTransform only returns bones for a humanoid Animator.
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).transform.position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).transform.localEulerAngles;
            // Once the hero passes swordPlayer's x, it enters check 7, and swordPlayer follows the
            // hero's right hand from then on.
            if (boyMain.amin.transform.GetChild(1).position.x > swordPlayer.transform.position.x)
            {
                check = 7;
                boyMain.amin.SetFloat("Blend", 4);
                boyMain.amin.Play("walking20");
            }
        }
        if(check == 7)
        {
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).transform.position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).transform.localEulerAngles;
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.localEulerAngles;
            if (boyMain.amin.transform.GetChild(1).position.x > enamy3.amin.transform.GetChild(1).position.x - 3.5f)
            {
                check = 8;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 8)
        {
            sword.transform.position = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).transform.position;
            sword.transform.localEulerAngles = enamy3.amin.GetBoneTransform(HumanBodyBones.LeftHand).transform.localEulerAngles;
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.localEulerAngles;
        }
        if (check == 9)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.localEulerAngles;
            // The second pan goes on from about 28 to 43, roughly 15 units or 0.5 seconds at this
            // speed.
            CameraManager.instance.transform.Translate(30 * Time.deltaTime, 0, 0);
            if (CameraManager.instance.transform.position.x >= 43)
            {
                check = 10;
            }
        }
        if (check == 10)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.localEulerAngles;
            // Check 11 starts when the hero's x comes within 13 units of child 1 of enamy4's
            // animated model.
            if (boyMain.amin.transform.GetChild(1).position.x > enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).position.x - 13)
            {
                check = 11;
                StartCoroutine(DelayStart());
            }
        }
        if(check == 11)
        {
            swordPlayer.transform.position = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.position;
            swordPlayer.transform.localEulerAngles = boyMain.amin.GetBoneTransform(HumanBodyBones.RightHand).transform.localEulerAngles;
        }
        if(check == 12)
        {
            // Moves swordPlayer straight toward enamy4 at 20 units per second instead of following
            // the hand. The hit is judged on x alone, within 0.8 units.
            swordPlayer.transform.position = Vector3.MoveTowards(swordPlayer.transform.position, enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).position, 20*Time.deltaTime);
            if(swordPlayer.transform.position.x > enamy4.GetComponent<Enamy>().amin.transform.GetChild(1).position.x - 0.8f)
            {
                check = 13;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
