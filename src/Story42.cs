using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Rope scene: both characters drag until KichBan releases the ropes.
/// </summary>
public class Story42 : MonoBehaviour
{
    public static Story42 instance;
    public GameObject playerRope;
    public Playerlv3 playerRope1;
    public GameObject ball;
    public Rope rop1,rop2;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", true);
         playerRope1.Turning(0f);
         playerRope1.amin.SetBool("drag", true);
         Invoke("DelayCall", 0.5f);
    }

    /// <summary>
    /// Invoked 0.5 seconds after Start. The story is only handed to the UI when the ad style is
    /// story.
    /// </summary>
    void DelayCall()
    {
        if(Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();

        }
    }
    public void KichBan()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        rop1.OnRope();
        rop2.OnRope();
        playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", false);
        playerRope1.GetComponent<Playerlv3>().amin.SetBool("drag", false);
        yield return new WaitForSeconds(1f);
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
