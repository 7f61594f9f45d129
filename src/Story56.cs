/*
 * Plays a train scene driven by the integer check. After an intro that wakes both players for five
 * seconds and then pauses their animators, Play resumes them and sets check to 1, after which
 * Update moves traind every frame. Update raises check as playerDown's animated body comes within
 * 10 units of the train's first child and again when it passes it, calling DelayPlay each time to
 * run the branch for the new value.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Story56 : MonoBehaviour
{
    public static Story56 instance;
    /// <summary>
    /// DelayPlay raises 0 to 1 and 2 to 3, and Update raises 1 to 2 and 3 to 4.
    /// </summary>
    int check;
    public Playerlv3 playerUp;
    public Playerlv3 playerDown;
    public GameObject traind;
    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            playerUp.OnWaking(true);
            playerDown.OnWaking(true);
            yield return new WaitForSeconds(5);
            playerUp.amin.enabled = false;
            playerDown.amin.enabled = false;
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    public void Play()
    {
        StartCoroutine(DelayPlay());
    }
    public IEnumerator DelayPlay()
    {
        if(check == 0)
        {
            playerUp.amin.enabled = true;
            playerDown.amin.enabled = true;
            yield return new WaitForSeconds(5f);
            check = 1;
            yield return new WaitForSeconds(1f);
            SoundManager.instance.train.Play();
        }
        if(check == 2)
        {
            playerDown.CreateIcon();
            yield return new WaitForSeconds(0.01f);
            playerDown.icon.GetComponent<Icon>().Loadicon("het");
            playerDown.Run(false);
            check = 3;
        }     
        if( check ==4)
        {
            SoundManager.instance.hitFight.Play();
            playerDown.Ondie();
            playerDown.ShowDP3D();
            playerDown.OnDieFocore3D(new Vector3(-3, 12, 0));
        }    
    }
    private void Update()
    {
        if(check ==1 ||check ==2 || check==3 || check == 4)
        {
            // Moves the train along its own x axis at 18 units per second in the negative
            // direction, scaled by frame time so the speed does not depend on frame rate.
            traind.transform.Translate(-18 * Time.deltaTime, 0, 0);
        }    
        if(check ==1)
        {
            // For example, with the train's first child at x = 30, this fires once playerDown's x
            // exceeds 20.
            if(playerDown.amin.transform.position.x> traind.transform.GetChild(0).transform.position.x-10)
            {
                check = 2;
                StartCoroutine(DelayPlay());
            }    
        }    
        if (check == 3)
        {
            if (playerDown.amin.transform.position.x > traind.transform.GetChild(0).transform.position.x)
            {
                check = 4;
                StartCoroutine(DelayPlay());
            }
        }
    }
}
