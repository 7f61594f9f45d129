/*
 * Plays a door scene driven by the check field. Update waits for girl, boy and boyMain to reach x
 * positions near doorGirl, doorBoy, bcGirl and bcBoy, then advances check and restarts DelayStart.
 * The matching DelayStart branch opens a door, sits a character down or starts the next walk. The
 * last branch shows icons, calls Uimanager.instance.OnOnCompleteStartStory and turns off sound;
 * check then stays at 9, which Update does not test. Play runs DelayPlay separately, ending with
 * Ondie and OnDieFocore2D on boyMain and two pieces of doorGirl given Rigidbody2D.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story12 : MonoBehaviour
{
    #region singleton
    public static Story12 instance;
    private void Awake()
    {
        instance = this;
    }
    #endregion
    public Playerlv3 girl;
    public Playerlv3 boy;
    public Playerlv3 boyMain;
    public Transform doorGirl;
    public Transform bcGirl;
    public Transform bcBoy;
    public Transform doorBoy;
    /// <summary>
    /// Even values are polled by Update and odd values select a DelayStart branch. Branches 1, 3
    /// and 5 set the next even value at once. Branch 7 sets 8 only after four seconds of waits, and
    /// Update has no test for 7 in the meantime.
    /// </summary>
    int check;
    public GameObject sound;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            girl.IsGirl(true);
            girl.OnWaking(true);
            yield return new WaitForSeconds(1f);
            boy.OnWaking(false);
        }
        if (check==1)
        {
            check = 2;
            // The animator is switched off for 0.3 seconds while the door swaps its children,
            // which holds the character's pose, and is then switched back on.
            girl.amin.enabled = false;
            StartCoroutine(DoorOpen(doorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            girl.amin.enabled = true;
        }
        if (check==3)
        {
            check = 4;
            boy.amin.enabled = false;
            StartCoroutine(DoorOpen(doorBoy.gameObject));
            yield return new WaitForSeconds(0.3f);
            boy.amin.enabled = true;
        }
        if (check==5)
        {
            check = 6;
            girl.OnSitDown(false);
        }
        if (check==7)
        {
            boy.OnSitDown(true);
            boyMain.OnWaking(false);
            // boyMain starts walking (OnWaking false) for 3 seconds, stops on "idie", and walks
            // again with OnWaking true before check moves to 8.
            yield return new WaitForSeconds(3f);
            boyMain.amin.SetTrigger("idie");
            yield return new WaitForSeconds(1f);
            boyMain.OnWaking(true);
            check = 8;
        }
        if (check==9)
        {
            boyMain.amin.enabled = false;
            StartCoroutine(DoorOpen(doorGirl.gameObject));
            yield return new WaitForSeconds(0.3f);
            boyMain.amin.enabled = true;
            yield return new WaitForSeconds(1f);
            boyMain.amin.SetTrigger("idie");
            girl.amin.SetFloat("Blend", 0.75f);
            girl.CreateIcon();
            boyMain.CreateIcon();
            // The 0.1 second wait comes after CreateIcon and before the icon component is read.
            yield return new WaitForSeconds(0.1f);
            girl.icon.GetComponent<Icon>().Loadicon("het");
            yield return new WaitForSeconds(1.5f);
            boyMain.icon.GetComponent<Icon>().Loadicon("cuoito");
            yield return new WaitForSeconds(1.5f);
            Uimanager.instance.OnOnCompleteStartStory();
            sound.SetActive(false);
        }
    }
    /// <summary>
    /// The door needs at least two children. Child 0 is hidden and child 1 shown for one second,
    /// then they are swapped back.
    /// </summary>
    IEnumerator DoorOpen(GameObject dor)
    {
        dor.transform.GetChild(0).gameObject.SetActive(false);
        dor.transform.GetChild(1).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        dor.transform.GetChild(0).gameObject.SetActive(true);
        dor.transform.GetChild(1).gameObject.SetActive(false);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        yield return new WaitForSeconds(1f);
        girl.icon.GetComponent<Icon>().Loadicon("tucgian");
        girl.amin.SetTrigger("idie");
        yield return new WaitForSeconds(1f);
        girl.amin.SetFloat("Blend", 1f);
        girl.amin.SetTrigger("jump");
        yield return new WaitForSeconds(0.6f);
        SoundManager.instance.hitFight.Play();
        // BackPlayerToPosAmin runs before Ondie and the 2D force, and all three colliders are then
        // disabled.
        boyMain.BackPlayerToPosAmin();
        boyMain.Ondie();
        boyMain.OnDieFocore2D(new Vector2(-40f, 5f));
        girl.GetComponent<CapsuleCollider2D>().enabled = false;
        boy.GetComponent<CapsuleCollider2D>().enabled = false;
        boyMain.GetComponent<CapsuleCollider2D>().enabled = false;
        // A newly added Rigidbody2D is dynamic with gravity by default, so these two grandchildren
        // of doorGirl start to fall.
        doorGirl.transform.GetChild(0).GetChild(0).gameObject.AddComponent<Rigidbody2D>();
        doorGirl.transform.GetChild(0).GetChild(1).gameObject.AddComponent<Rigidbody2D>();
        yield return new WaitForSeconds(0.1f);
        girl.amin.gameObject.transform.Translate(0f, 0.1f, 0f);
        yield return new WaitForSeconds(0.5f);
        girl.Turning(180f);
    }
    // Update is called once per frame
    void Update()
    {
        if (check==0)
        {
            // girl moves toward +x and boy toward -x, so the tests use >= and <= with small
            // margins; e.g. doorGirl at x 4 fires when girl reaches x 3.5.
            if (girl.amin.transform.position.x>=doorGirl.position.x-0.5f)
            {
                check = 1;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 2)
        {
            if (boy.amin.transform.position.x <= doorBoy.position.x + 0.5f)
            {
                check = 3;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 4)
        {
            if (girl.amin.transform.position.x >= bcGirl.position.x - 0.2f)
            {
                check = 5;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 6)
        {
            if (boy.amin.transform.position.x <= bcBoy.position.x + 0.2f)
            {
                check = 7;
                StartCoroutine(DelayStart());
            }
        }
        if (check == 8)
        {
            // boyMain uses doorGirl as its target, with a 0.3 margin.
            if (boyMain.amin.transform.position.x >= doorGirl.position.x - 0.3f)
            {
                check = 9;
                StartCoroutine(DelayStart());
            }
        }
    }
}
