/*
 * Awake publishes the instance and caches the first child as camPos. Other scripts start the
 * Vibrate or Vibrate1 coroutines to shake the rig. Start enlarges the child camera's orthographic
 * size on screens 1.5:1 or narrower, based on mode and level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraManager : MonoBehaviour
{
    Transform camPos;
    bool istruew = true;
    public static CameraManager instance;

    private void Awake()
    {
        instance= this;
        // Each shake step moves this root and then puts camPos back at its saved world x and y, so
        // the root keeps its drift while the child camera returns.
        camPos = transform.GetChild(0);
    }
    private void StartAnmation()
    {
         Uimanager.instance.skipBtn.SetActive(true);
         GetComponent<Animator>().enabled = true;
         GetComponent<Animator>().SetInteger("LEVEL", Uimanager.instance.checkValueLevel);
    }
     public void CompleteAnimation()
    {
    }
     

    public IEnumerator Vibrate()
    {
        if (istruew)
        {
            // istruew makes calls do nothing while a shake runs and for one second after it; the
            // Animator stays off afterwards.
            istruew = false;
            GetComponent<Animator>().enabled = false;
            Vector2 poss = camPos.position;
            // Five cycles of 0.05 s shake for about 0.25 s, with offsets up to 0.5 units per axis.
            for (int i = 0; i < 5; i++)
            {
                yield return new WaitForSeconds(0.025f);
                transform.Translate(Random.Range(-0.5f, 0.5f), Random.Range(-0.5f, 0.5f), 0);
                yield return new WaitForSeconds(0.025f);
                camPos.position = new Vector3(poss.x, poss.y, camPos.position.z);
            }
            camPos.position = new Vector3(poss.x, poss.y, camPos.position.z);
            yield return new WaitForSeconds(1);
            istruew = true;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        

        // A 1024x768 screen gives 1.33 and enters; 1920x1080 gives 1.78 and keeps the size.
        if ((float)Screen.width / (float)Screen.height <= 1.5f)
        {
            // Domino mode: the listed levels keep their size, all others add 1.5.
            if (Managerlv.instance.AdModStyle == Mod.domino)
            {
                if (Managerlv.instance.ValueLevel == 26 || Managerlv.instance.ValueLevel == 20 || Managerlv.instance.ValueLevel == 19 ||
                Managerlv.instance.ValueLevel == 4 || Managerlv.instance.ValueLevel == 5 || Managerlv.instance.ValueLevel == 16 || Managerlv.instance.ValueLevel == 18
                || Managerlv.instance.ValueLevel == 21 || Managerlv.instance.ValueLevel == 23)
                {
                    return;
                }
                else
                {
                    // cam1 and cam2 are the same child camera, so 1.5 is added once, e.g. size 5
                    // becomes 6.5.
                    Camera cam1 = transform.GetChild(0).GetComponent<Camera>();
                    Camera cam2 = transform.GetChild(0).GetComponent<Camera>();
                    cam1.orthographicSize = cam2.orthographicSize = cam2.orthographicSize + 1.5f;
                }
            }
            else if (Managerlv.instance.AdModStyle == Mod.troll)
            {
                // In troll mode only levels 4, 5, 7, 8 and 11 grow by 1.5; the rest keep their
                // size.
                if (Managerlv.instance.ValueLevel == 4 || Managerlv.instance.ValueLevel == 5 || Managerlv.instance.ValueLevel == 7
                    || Managerlv.instance.ValueLevel == 8 || Managerlv.instance.ValueLevel == 11)
                {
                    Camera cam1 = transform.GetChild(0).GetComponent<Camera>();
                    Camera cam2 = transform.GetChild(0).GetComponent<Camera>();
                    cam1.orthographicSize = cam2.orthographicSize = cam2.orthographicSize + 1.5f;
                }
            }
            else
            {
                // In other modes levels 32 to 35 keep their size and all others add 3.25, e.g. 5
                // becomes 8.25.
                if (Managerlv.instance.ValueLevel ==  32 || Managerlv.instance.ValueLevel == 33 
                    || Managerlv.instance.ValueLevel == 34 || Managerlv.instance.ValueLevel == 35)
                {
                    return;
                }
                else
                {
                    Camera cam1 = transform.GetChild(0).GetComponent<Camera>();
                    Camera cam2 = transform.GetChild(0).GetComponent<Camera>();
                    cam1.orthographicSize = cam2.orthographicSize = cam2.orthographicSize + 3.25f;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Vibrate1 has no lock and smaller steps: five 0.04 s cycles with offsets up to 0.2 units.
    /// </summary>
    public IEnumerator Vibrate1()
    {
        Debug.Log("xxxxs");
        GetComponent<Animator>().enabled = false;
        Vector2 poss = camPos.position;
        for(int i = 0; i < 5; i++)
        {
            yield return new WaitForSeconds(0.02f);
            transform.Translate(Random.Range(-0.2f, 0.2f), Random.Range(-0.2f, 0.2f), 0);
            yield return new WaitForSeconds(0.02f);
            camPos.position = new Vector3(poss.x, poss.y, camPos.position.z);
        }
        camPos.position = new Vector3(poss.x, poss.y, camPos.position.z);
    }
}
