using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Story level 7: after the intro the player picks; Play then sets off tnt, whose blast kills
/// whoever stands in it. With this level in the scene TNT blows without its 0.2 second pause.
/// </summary>
public class Story7 : MonoBehaviour
{
    public static Story7 instance;
    public TNT tnt;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        // Half a second after Start the choice opens, in story mode only.
        Invoke("DelayCall", 0.5f);
    }
    void DelayCall()
    {
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public void Play()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(1f);
        tnt.No();
    }
}
