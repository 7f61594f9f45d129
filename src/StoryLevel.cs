using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A story level whose scenario is one scripted outcome (Story5, Story7, Story36, Story47 to
/// Story50): after the intro the player picks; a second after Play the outcome comes about, by
/// default the death of enamy, the character the scene sets, and the result judges that death.
/// </summary>
public abstract class StoryLevel<T> : MonoBehaviour where T : StoryLevel<T>
{
    public static T instance;
    public Playerlv3 enamy;
    void Awake()
    {
        instance = (T)this;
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
        Outcome();
    }
    protected virtual void Outcome()
    {
        enamy.Ondie();
        enamy.OnDieFocore3D(new Vector3(0, 0, 0));
    }
}
