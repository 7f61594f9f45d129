/*
 * Turns a target character into something the player can pick on screen. The marker follows its
 * target every frame, registers itself with Uimanager, and links itself into the target's choseUi
 * field. When Uimanager allows choosing, OnMouseChoose hands the marker to Uimanager.CheckChoose,
 * plays a shrinking pulse and shows the play button according to the mode and level. Gradien fades
 * the marker to almost transparent. Start and Update both read taget, so it must be assigned
 * before the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ChooseEnamy : MonoBehaviour
{
    /// <summary>
    /// The character this marker tracks. It is expected to carry a Playerlv3 or an Enamy, and it
    /// needs a child 0 whose z sets the marker's depth.
    /// </summary>
    public Transform taget;
    void Start()
    {
        // Registering lets Uimanager keep a list of all markers. The links below let a character
        // reach its own marker, which Enamy.OnDie checks before reporting itself.
        Uimanager.instance.lisUiChoose.Add(this.gameObject);
        if(taget.GetComponent<Playerlv3>())
        {
            taget.GetComponent<Playerlv3>().choseUi = this.gameObject;
        }
      
        if(taget.GetComponent<Enamy>())
        {
            taget.GetComponent<Enamy>().choseUi = this.gameObject;
        }
    }
    public void Gradien()
    {
        // The Animator is stopped first so it cannot keep rewriting the image colour that is set
        // below.
        GetComponent<Animator>().enabled = false;
        // Color is a struct, so it is copied, changed and written back. An alpha of 0.03 leaves
        // the image almost invisible.
        var aColor = transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color;
        aColor.a = 0.03f;
        transform.GetChild(0).transform.GetChild(1).GetComponent<Image>().color = aColor;
    }
    private void OnMouseDown()
    {
        Debug.Log("cc");
        
    }
    /// <summary>
    /// Does nothing unless Uimanager.isChoose is set. Only story and domino modes show the play
    /// button; with isNew on level 33 (story) or level 1 (domino), play button child 2 is also
    /// shown and Dieth(Clone), HowPlay and dm are hidden if active.
    /// </summary>
    public void OnMouseChoose()
    {
        if(Uimanager.instance.isChoose)
        {
            // The marker is handed to Uimanager before the mode checks. Selection is therefore
            // recorded even in modes that show no play button.
            Uimanager.instance.CheckChoose(this.gameObject);

            // The pulse runs as a coroutine on this marker, so it stops if the marker is disabled
            // or destroyed.
            StartCoroutine(DelayEff());
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                if (Uimanager.instance.isNew && Managerlv.instance.ValueLevel == 33)
                {
                    Debug.Log("xxx");
                    Uimanager.instance.playBtn.SetActive(true);
                    Uimanager.instance.playBtn.transform.GetChild(2).gameObject.SetActive(true);
                    GameObject dieth = GameObject.Find("Dieth(Clone)");
                    if (dieth)
                    {
                        dieth.SetActive(false);
                    }

                    GameObject HowPlay = GameObject.Find("HowPlay");
                    if (HowPlay)
                    {
                        HowPlay.SetActive(false);
                    }
                }
                else
                {
                    Uimanager.instance.playBtn.SetActive(true);
                }
            }


            if(Managerlv.instance.AdModStyle==Mod.domino)
            {
                if (Uimanager.instance.isNew && Managerlv.instance.ValueLevel == 1)
                {
                    Uimanager.instance.playBtn.SetActive(true);
                    Uimanager.instance.playBtn.transform.GetChild(2).gameObject.SetActive(true);
                    GameObject dieth = GameObject.Find("Dieth(Clone)");
                    if (dieth)
                    {
                        dieth.SetActive(false);
                    }

                    GameObject HowPlay = GameObject.Find("HowPlay");
                    if (HowPlay)
                    {
                        HowPlay.SetActive(false);
                    }
                    GameObject dm = GameObject.Find("dm");
                    if(dm)
                    {
                        dm.SetActive(false);
                        return;
                    }
                }
                else
                {
                    Uimanager.instance.playBtn.SetActive(true);
                }
            }
           
          
        }
       
    }

    IEnumerator DelayEff()
    {
        
        // Child path 0/0/1 is the pulse ring that is shown and shrunk below.
        GameObject con= transform.GetChild(0).transform.GetChild(0).GetChild(1).gameObject;
        GameObject gun = transform.GetChild(0).transform.GetChild(0).GetChild(2).gameObject;
        SoundManager.instance.UIClick.Play();
        
        // Twenty steps about 0.01 s apart. Step 0 shows the ring at scale 5, and steps 1 to 19
        // each shrink it by 0.25. It reaches 5 - 19 × 0.25 = 0.25 just before step 19 hides it.
        for (int i=0;i<20;i++)
        {

      
            if (i==0)
            {
                con.SetActive(true);
                con.transform.localScale = new Vector3(5, 5, 5);

            }
            else
            {
                con.transform.localScale -= new Vector3(0.25f, 0.25f, 0.25f);
            }
            if (i == 19)
            {
                con.SetActive(false);
            }
            // WaitForSeconds resumes no sooner than the next frame. At low frame rates the pulse
            // therefore lasts about 20 frames rather than 0.2 s.
            yield return new WaitForSeconds(0.01f);
        }

    }
    private void Update()
    {
        // A Playerlv3 target is followed through its amin transform for x and y, and any other
        // target follows child 0. Both cases keep z two units less than child 0's z.
        if(taget.gameObject.GetComponent<Playerlv3>())
        {
            transform.position = new Vector3(taget.gameObject.GetComponent<Playerlv3>().amin.transform.position.x, taget.gameObject.GetComponent<Playerlv3>().amin.transform.position.y, taget.GetChild(0).position.z-2);
        }
        else
        {
            transform.position = new Vector3(taget.GetChild(0).position.x, taget.GetChild(0).position.y, taget.GetChild(0).position.z-2);
        }     
    }
}
