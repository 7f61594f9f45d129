using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Story level 50: after the intro the player picks; Play then kills enamy, the character the
/// scene sets, and the result judges that death.
/// </summary>
public class Story50 : MonoBehaviour
{
    public static Story50 instance;
    public Playerlv3 enamy;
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
        enamy.Ondie();
        enamy.OnDieFocore3D(new Vector3(0, 0, 0));
    }
}
