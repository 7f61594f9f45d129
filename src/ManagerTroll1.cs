/*
 * Runs the start of one level in one of four scripted variants. Awake registers the static
 * instance and clears the static isPlay flag. Start waits 0.5 s and then completes the story start
 * through Uimanager when Managerlv is in story mode. StartGame stores the variant, lets the gun
 * move and launches DelayStart, which waits a variant-specific time and then drives PlayerShoot,
 * Balance, PlayerIdie and SetPosition.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ManagerTroll1 : MonoBehaviour
{
    public int script = 2;
    public PlayerShoot playerShoot;
    public static bool isPlay;
    public List<GameObject> lisUiChoose;
    public static ManagerTroll1 instance;
    void Awake()
    {
        instance = this;
        isPlay = false;
    }
   
    /// <summary>
    /// Managerlv passes a variant from 1 to 4 in troll level 1 and a fixed 1 in story levels 21 and
    /// 23, so every value it sends has a case below.
    /// </summary>
    public void StartGame(int scr)
    {
        script = scr;
        PlayerShoot.instance.moveGun = true;
        StartCoroutine(DelayStart());
    }
    void Start()
    {
        Invoke("DelayCall",0.5f);
    }
    private void DelayCall()
    {
        if(Managerlv.instance.AdModStyle==Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }
    }
    public IEnumerator DelayStart()
    {
        // A variant outside 1 to 4 matches no case. In variants 3 and 4, isPlay is not set here
        // and stays false.
        switch (script)
        {
            case 1:
                yield return new WaitForSeconds(2f);
                playerShoot.OnShoot();
                Balance.instance.gameObject.AddComponent<Rigidbody2D>();
                isPlay = true;
                break;
            case 2:
                yield return new WaitForSeconds(0.1f);
                isPlay = true;
                Balance.instance.gameObject.AddComponent<Rigidbody2D>();
                playerShoot.OnAnimationIdie();
                PlayerIdie.instance.OnScript2();
                SetPosition.instance.maxDistanceX = 6;
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.OnFall());
                break;
            case 3:
                yield return new WaitForSeconds(2f);
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.ShootOnScript3());
                break;
            case 4:
                yield return new WaitForSeconds(1f);
                PlayerShoot.instance.StartCoroutine(PlayerShoot.instance.ShootOnScript4());
                break;
        }
    }
}
