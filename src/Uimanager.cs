/*
 * Runs the in-level UI for a pick-who-goes-first game: before play the player marks one candidate,
 * and after play the result panel compares that pick with the object recorded as dying. Start
 * reads the mode from Managerlv and sets the mode's PlayerPrefs keys. It then builds the static
 * lvStory queue of levels still to play, which is mirrored in numbered PlayerPrefs slots.
 * CheckSame drops the current level, AddLevelAgain refills an empty queue, and OnNext or OnReplay
 * draw the next scene name from the queue. Update schedules OnResult once dieObject is set, and
 * EnResult animates the combo, the best record and the coins, stored under "COIN" and "MAX_COMBO"
 * plus a mode suffix. The static fields instance, combo and lvStory outlive scene loads until
 * OnBackTomainmenu clears them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

/// <summary>
/// Scene component that other code reaches through the static instance; CheckChoose also goes
/// through that static rather than this.
/// </summary>
public class Uimanager : MonoBehaviour
{
    public GameObject panelResult;
    public GameObject playBtn;
    public GameObject skipBtn;
    /// <summary>
    /// Set in Awake, so it points at whichever Uimanager woke most recently.
    /// </summary>
    public static Uimanager instance;
    /// <summary>
    /// Target of the candidate picked in CheckChoose. OnClickStart refuses to start while it is
    /// null, and OnResult compares it with dieObject.
    /// </summary>
    public GameObject chosedObject;
    /// <summary>
    /// Once this becomes non-null, Update schedules OnResult; its identity against chosedObject
    /// decides win or loss.
    /// </summary>
    public GameObject dieObject;
    /// <summary>
    /// Cleared in Awake, so it holds only entries added after this component wakes; null entries
    /// are skipped wherever the list is read.
    /// </summary>
    public List<GameObject> lisUiChoose;
    public GameObject notSeleted;
    public GameObject mainmenuPanel;
    /// <summary>
    /// Win streak kept across scene loads because it is static; raised on each non-practice win and
    /// reset to 0 on a loss or on return to the main menu.
    /// </summary>
    public static int combo;
    public int maxcombo;
    public GameObject sound;
    public GameObject txtCoins;
    public Text txtMaxCombo;
    public GameObject heart;
    bool isPractice;
    public GameObject key;
    public GameObject shop;
    /// <summary>
    /// Key reward that OnCompleteStart counts down from 10; the value left at a win is how many
    /// keys AddKeyEff flies to the coin counter.
    /// </summary>
    public int keyACount;
    public GameObject showStoryInfo;
    /// <summary>
    /// True when the mode's new-player flag in PlayerPrefs is 1; it selects the fixed order
    /// (lvStory[0]) instead of random draws and gates the tutorial hints.
    /// </summary>
    public bool isNew;
    /// <summary>
    /// PlayerPrefs key of that flag: "IS_NEW" for story and troll, which therefore share it, and
    /// "IS_NEW_DM" for domino.
    /// </summary>
    string isnew;
    /// <summary>
    /// Selection phase flag; DelayEffctDelay reads it once, after its hint step, to decide whether
    /// the highlight sweep runs.
    /// </summary>
    public bool isChoose = true;
    /// <summary>
    /// Scaled seconds between dieObject appearing and OnResult running.
    /// </summary>
    public float timedelay = 7;
    /// <summary>
    /// Suffix on "MAX_COMBO" so each mode keeps its own best record.
    /// </summary>
    private string keyMod = string.Empty;
    /// <summary>
    /// Prefix of the numbered slots that mirror the queue: "DATA" for story, "DATADOMINO" for
    /// domino, left empty for troll.
    /// </summary>
    private string Data = string.Empty;
    public Uimanager()
    {
    }
    /// <summary>
    /// Levels still to play in the current mode; being static it survives scene loads and is shared
    /// by every method below.
    /// </summary>
    public static List<int> lvStory = new List<int>();
    public static List<int> levesave = new List<int>();
    public static List<int> levelToPlay = new List<int>();
    /// <summary>
    /// Level count of the mode, 60 for story and 40 for domino; it stays 0 for troll, so the slot
    /// loops in AddLevelAgain and CheckSame run no iterations there.
    /// </summary>
    int maxLv;
    void Awake()
    {
        // Time.timeScale is global, so a pause (0) or Skip (10) from the previous scene would
        // carry over without this reset.
        Time.timeScale = 1;
        isChoose = true;
        Uimanager.instance = this;
        lisUiChoose.Clear(); ;
    }
    void Start()
    {
     
        // Creates the sound prefab only when SoundManager.instance is unset, so a scene adds no
        // second one while an earlier one is alive.
        if (SoundManager.instance == null)
        {
            Instantiate(sound);
        }

        // The canvas renders through the first child camera of the CameraManager instance.
        gameObject.GetComponent<Canvas>().worldCamera = CameraManager.instance.transform.GetChild(0).GetComponent<Camera>();
        isPractice = true;
        // Each case sets the level count, new-player key, record suffix and slot prefix that the
        // queue logic and EnResult read afterwards.
        switch (Managerlv.instance.AdModStyle)
        {
            // Story shows the story info panel with selection off and does not start the hint and
            // countdown coroutines in this case.
            case Mod.story:
                maxLv = 60;
                isnew = "IS_NEW";
                isNew = PlayerPrefs.GetInt(isnew) == 1 ? true : false;
                keyMod = "_STORY";
                Data = "DATA";
                showStoryInfo.SetActive(true);
                isChoose = false;
                // Counts story sessions in PlayerPrefs; Save is called only when the count reaches
                // a multiple of 10.
                PlayerPrefs.SetInt("Story_mod_played", PlayerPrefs.GetInt("Story_mod_played") + 1);
                if (PlayerPrefs.GetInt("Story_mod_played") % 10 == 0 && PlayerPrefs.GetInt("Story_mod_played") != 0)
                {
                    PlayerPrefs.Save();
                }
                break;
            // Troll sets no level count or slot prefix and goes straight into the selection phase.
            case Mod.troll:
                isnew = "IS_NEW";
                isNew = PlayerPrefs.GetInt(isnew) == 1 ? true : false;
                keyMod = "_TROLL";
              
                OnOnCompleteStartStory();
                break;
            case Mod.domino:
                 maxLv = 40;
                isnew = "IS_NEW_DM";
                isNew = PlayerPrefs.GetInt(isnew) == 1 ? true : false;
                Data = "DATADOMINO";
                keyMod = "_DOMINO";
                OnOnCompleteStartStory();
                PlayerPrefs.SetInt("Domino_mod_played",PlayerPrefs.GetInt("Domino_mod_played") + 1);
                if (PlayerPrefs.GetInt("Domino_mod_played") % 10 == 0 && PlayerPrefs.GetInt("Domino_mod_played") != 0)
                {
                    PlayerPrefs.Save();
                }
                break;
        }
        Debug.Log(isNew + "??????");
        // New-player path: the queue gets a fixed order when the mode's first level is reached.
        if (isNew)
        {
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                // The story new flag clears on reaching level 46 when LoadAPIID reports
                // isChangeLv, otherwise on level 19.
                if (LoadAPIID.instance)
                {
                    if (LoadAPIID.instance.isChangeLv)
                    {
                        if (Managerlv.instance.ValueLevel == 46)
                        {
                            PlayerPrefs.SetInt(isnew, 0);
                            PlayerPrefs.Save();
                        }
                    }
                    else if (Managerlv.instance.ValueLevel == 19)
                    {
                        PlayerPrefs.SetInt(isnew, 0);
                        PlayerPrefs.Save();
                    }
            
                }
                // Story level 33 starts the queue with eleven fixed levels, then every other level
                // counting down from maxLv. With maxLv 60 that gives the fixed eleven followed by
                // 60, 59 … 51, 49, 47, 45 and so on, 60 entries in total.
                if (Managerlv.instance.ValueLevel == 33)
                {

                    lvStory.Add(33);
                    lvStory.Add(14);
                    lvStory.Add(17);
                    lvStory.Add(13);
                    lvStory.Add(48);
                    lvStory.Add(18);
                    lvStory.Add(19);
                    lvStory.Add(50);
                    lvStory.Add(23);
                    lvStory.Add(21);
                    lvStory.Add(46);
                    List<int> list = new List<int>();
                    for (int i = maxLv; i >=1 ; i--)
                    {
                        if (i != 33 && i != 14 && i != 23 && i != 21 && i != 46 && i != 18 && i != 50 && i != 17 && i != 13 && i != 19  && i != 48)
                        {
                            lvStory.Add(i);

                        }
                    }
                }
                // A switch with only a default case, so every new-player story level rewrites the
                // slots from the current queue.
                switch (Managerlv.instance.ValueLevel)
                {
                    default:
                        {
                            MakeDataLv();
                            break;
                        }

                }
            }

            if (Managerlv.instance.AdModStyle == Mod.domino)
            {
                // Domino level 1 starts the queue with ten fixed levels, then the rest in
                // ascending order, 40 entries for maxLv 40.
                if (Managerlv.instance.ValueLevel == 1)
                {
                    lvStory.Add(1);
                    lvStory.Add(4);
                    lvStory.Add(9);
                    lvStory.Add(10);
                    lvStory.Add(6);
                    lvStory.Add(14);
                    lvStory.Add(37);
                    lvStory.Add(11);
                    lvStory.Add(33);
                    lvStory.Add(32);
                    for (int i = 1; i <= maxLv; i++)
                    {
                        // The two switches together skip exactly the ten fixed levels; for example
                        // i 2 is added while i 4 and i 37 are skipped.
                        switch (i)
                        {
                            case 1:
                                        continue;
                            case 4:
                                continue;
                            case 9:
                                continue;
                        }
                        switch (i)
                        {
                            case 10:
                                continue;
                            case 6:
                                continue;
                            case 14:
                                continue;
                            case 37:
                                continue;
                            case 11:
                                continue;
                            case 33:
                                continue;
                            case 32:
                                continue;
                            default:
                                lvStory.Add(i);
                                break;
                        }
                    }
                    MakeDataLv();
                }
            }
            // Removes the level being played from the queue and zeroes its slot, so the fixed
            // order advances by one each level.
            CheckSame();
        }
        // An empty queue, as on a fresh launch where the static list starts empty, is rebuilt from
        // the saved slots.
        if (lvStory.Count == 0)
        {
            AddLevelAgain();
        }
        Debug.Log("lv còn lại" + lvStory.Count);
        // For returning players the removal happens after any refill, so a rebuilt queue also
        // drops the level being played.
        if (isNew == false)
        {
            CheckSame();
        }
        shop.SetActive(false);

        // Labels are set from code here, overriding whatever text the scene holds.
        transform.Find("PanelHowPlay").GetChild(0).GetComponent<Text>().text = "谁会先死？";
        transform.Find("PanelWatch").GetChild(0).GetComponent<Text>().text = "观看故事";
        transform.Find("PanelBackMain").GetChild(0).GetComponent<Text>().text = "暂停";
        panelResult.transform.GetChild(0).GetChild(0).GetComponent<Text>().text = "漂亮！";
        panelResult.transform.GetChild(1).GetChild(0).GetComponent<Text>().text = "失败";
        // Shop, ads and share buttons are hidden; the remaining button is moved into the spot of
        // the hidden ADS button.
        panelResult.transform.Find("ButtonShop").gameObject.SetActive(false);
        panelResult.transform.GetChild(0).Find("ButtonADS").gameObject.SetActive(false);
        panelResult.transform.GetChild(0).Find("ButtonShare").gameObject.SetActive(false);
        panelResult.transform.GetChild(0).Find("ButtonNeck").GetComponent<RectTransform>().anchoredPosition = panelResult.transform.GetChild(0).Find("ButtonADS").GetComponent<RectTransform>().anchoredPosition;
        panelResult.transform.GetChild(1).Find("ButtonADS (1)").gameObject.SetActive(false);
        // The loss panel's button takes its position from the win panel's ADS button, so both
        // panels put it at the same anchored spot.
        panelResult.transform.GetChild(1).Find("ButtonNeck").GetComponent<RectTransform>().anchoredPosition = panelResult.transform.GetChild(0).Find("ButtonADS").GetComponent<RectTransform>().anchoredPosition;
        OnCompleteStart();
    
    }
    public GameObject panelAds;
    GameObject makeDeth;
    public GameObject dieth;
    public bool isStopDiethEffct;
    /// <summary>
    /// Swaps panelAds from its first child to its second. With isbuy, the second child's first
    /// child is shown and "REMOVEADS" is stored as 1; without it, the second child's second child
    /// is shown.
    /// </summary>
    public void ADSgameMain(bool isbuy)
    {
        panelAds.transform.GetChild(0).gameObject.SetActive(false);
        panelAds.transform.GetChild(1).gameObject.SetActive(true);
        if (isbuy)
        {
            panelAds.transform.GetChild(1).GetChild(0).gameObject.SetActive(true);
            panelAds.transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
            PlayerPrefs.SetInt("REMOVEADS", 1);
            PlayerPrefs.Save();
        }
        else
        {
            panelAds.transform.GetChild(1).GetChild(1).gameObject.SetActive(true);
            panelAds.transform.GetChild(1).GetChild(0).gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Rebuilds the queue from the PlayerPrefs slots Data+0 to Data+(maxLv-1). A slot holding 0
    /// is treated as already played. For example, with maxLv 40 the slots "DATADOMINO0" to "DATADOMINO39"
    /// are scanned, and each level still stored somewhere is added once, in ascending order.
    /// </summary>
    void AddLevelAgain()
    {
        for (int i = 0; i < maxLv; i++)
        {
            bool cc = false;
            // Every slot is searched for each level number, so story reads up to 60 × 60 slots.
            for (int j = 0; j < maxLv; j++)
            {
                if (PlayerPrefs.GetInt(Data + j.ToString()) == i + 1)
                {
                    cc = true;
                    break;
                }
            }
            if (cc)
            {
                lvStory.Add(i + 1);
            }
        }
        // If no slot holds a level, the queue is reset to 1 to maxLv in order and written back;
        // for domino that is 1 to 40 into "DATADOMINO0" to "DATADOMINO39".
        if (lvStory.Count == 0)
        {
            Debug.Log("cc");
            for (int j = 0; j < maxLv; j++)
            {
                lvStory.Add(j + 1);
            }
            MakeDataLv();
        }
    }
    /// <summary>
    /// Finds the current level in the queue. Only when a slot also holds it is that slot zeroed and
    /// the entry removed. For example, with queue 33, 14 … on level 33 and slot "DATA0" holding 33,
    /// the slot becomes 0 and the queue starts at 14. Slots are not compacted; AddLevelAgain skips
    /// the zeros.
    /// </summary>
    void CheckSame()
    {
        Debug.Log("check same");
        for (int i = 0; i < lvStory.Count; i++)
        {
            if (lvStory[i] == Managerlv.instance.ValueLevel)
            {
                for (int j = 0; j < maxLv; j++)
                {
                    if (PlayerPrefs.GetInt(Data + j.ToString()) == Managerlv.instance.ValueLevel)
                    {
                        Debug.Log("Đã bỏ lv " + PlayerPrefs.GetInt(Data + j.ToString()) + " cc " + lvStory[i]);

                        PlayerPrefs.SetInt(Data + j.ToString(), 0);
                        PlayerPrefs.Save();
                        Debug.Log("dmm");
                        // Remove takes the first occurrence of the value, which is index i because
                        // the scan stopped at the first match.
                        lvStory.Remove(lvStory[i]);
                        Debug.Log("xxxx");
                        break;
                    }
                }
                // Stops after the first match, so at most one entry and one slot change per call.
                break;
            }
        }
    }
    /// <summary>
    /// Writes queue index i to slot Data+i and saves once at the end; slots at or past the queue
    /// length keep their earlier values.
    /// </summary>
    public void MakeDataLv()
    {
        for (int i = 0; i < lvStory.Count; i++)
        {
          
            PlayerPrefs.SetInt(Data + i.ToString(), lvStory[i]);
        }
        PlayerPrefs.Save();
    }
    public void UpdatValue()
    {
        // The coin counter's third child shows the stored balance.
        txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
    }
    public void Skip()
    {
        // Runs the game ten times faster; Awake in the next scene, Pause, ADStime or the menu
        // panel set the scale back.
        Time.timeScale = 10;
        skipBtn.SetActive(false);
    }
   
    void sStart()
    {
    }

    /// <summary>
    /// Turns on the marker (child 0's child 1) of the selected entry, turns it off on all others
    /// and records the entry's target. If selected is not in the list, all markers go off and
    /// chosedObject keeps its old value.
    /// </summary>
    public void CheckChoose(GameObject selected)
    {
        for (int i = 0; i < lisUiChoose.Count; i++)
        {
           
            if (lisUiChoose[i] != null)
            {
                if (lisUiChoose[i] == selected)
                {

                    lisUiChoose[i].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(true);
                  
                    Uimanager.instance.chosedObject = lisUiChoose[i].GetComponent<ChooseEnamy>().taget.gameObject;
                    
                }
                else
                {
                    lisUiChoose[i].transform.GetChild(0).transform.GetChild(1).gameObject.SetActive(false);
                }
            }            
        }
    }

    /// <summary>
    /// Shows first-play hints per mode, then, if selection is on, sweeps a death marker across the
    /// candidates several times, and finally hides the hint.
    /// </summary>
    IEnumerator DelayEffctDelay()
    {
        Debug.Log("xxxx"+isChoose);
        Debug.Log(isNew);
        if (isNew)
        {
           

            // The story hint plays on level 33 when isChangeLv is set, otherwise on level 17, and
            // its object is destroyed six seconds later.
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                if (LoadAPIID.instance)
                {
                    if (LoadAPIID.instance.isChangeLv)
                    {
                        if (Managerlv.instance.ValueLevel == 33)
                        {
                            howPlay.SetActive(true);
                            // GameObject.Find only returns active objects, so the lookup comes
                            // after howPlay is activated.
                            GameObject go = GameObject.Find("HowPlay");
                            go.GetComponent<Animator>().enabled = true;
                            Destroy(go, 6);
                        }
                    }
                    else if (Managerlv.instance.ValueLevel == 17)
                    {
                        howPlay.SetActive(true);
                        GameObject go = GameObject.Find("HowPlay");
                        go.GetComponent<Animator>().enabled = true;
                        Destroy(go, 6);
                    }
                }
            }
            if (Managerlv.instance.AdModStyle == Mod.domino)
            {
                
                if (Managerlv.instance.ValueLevel == 1)
                {
                    Debug.Log("hjhgjgh");
                    howPlay.SetActive(true);
                    howPlay.transform.GetChild(0).GetComponent<Text>().text = "谁会先被球砸到？ \n 点击选择 ";
                    GameObject go = GameObject.Find("HowPlay");
                    go.GetComponent<Animator>().enabled = true;
                    Destroy(go, 8);
                    // "dm" is found before the wait, and its Animator starts three seconds after
                    // the hint.
                    GameObject mxx = GameObject.Find("dm");
                    yield return new WaitForSeconds(3);
                    mxx.GetComponent<Animator>().enabled = true;
                }
                // The domino new flag clears on level 29.
                if (Managerlv.instance.ValueLevel == 29)
                {
                    PlayerPrefs.SetInt(isnew, 0);
                    PlayerPrefs.Save();
                }
            }
            if (Managerlv.instance.AdModStyle == Mod.troll)
            {
                if (Managerlv.instance.ValueLevel == 1)
                {
                    howPlay.SetActive(true);
                    // Clears "IS_NEW", the key troll shares with story, so this also ends the
                    // story new-player order.
                    PlayerPrefs.SetInt("IS_NEW", 0);
                    PlayerPrefs.Save();
                }
            }


        }
        yield return new WaitForSeconds(0.5f);

        // Snapshot of non-null candidates taken once; the sweep walks this list rather than
        // lisUiChoose.
        List<GameObject> uich = new List<GameObject>();
        if (isChoose)
        {


            SoundManager.instance.play.Play();

            showStoryInfo.SetActive(false);
            for (int i = 0; i < lisUiChoose.Count; i++)
            {
                if (lisUiChoose[i] != null)
                {
                    uich.Add(lisUiChoose[i].gameObject);
                }
            }
            // A single marker is created and retargeted at each step instead of one per candidate.
            makeDeth = Instantiate(dieth);
            // Two passes normally, four for new domino players. With three candidates and two
            // passes that is six steps of at least 1 second each (0.4 + 0.6).
            int count = 2;
            if (Managerlv.instance.AdModStyle == Mod.domino)
            {
                if (isNew)
                {
                    count = 4;
                }
            }

            for (int i = 0; i < count; i++)
            {
                for (int j = 0; j < uich.Count; j++)
                {

                    // In step j the marker targets candidate j and child 0/0/0 of every other
                    // candidate is hidden.
                    for (int x = 0; x < uich.Count; x++)
                    {
                        if (x == j)
                        {
                            // Checked because OnClickStart destroys "Dieth(Clone)", the name Unity
                            // gives the instance, while the sweep may still run.
                            if (makeDeth)
                            {
                                makeDeth.GetComponent<Dieth>().taget = uich[x].transform;
                            }
                        }
                        else
                        {
                            uich[x].transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
                        }
                    }
                    // Leaves only the current pass; each later pass retargets to the first
                    // candidate and breaks again without waiting.
                    if (isStopDiethEffct)
                    {
                        break;
                    }
                    yield return new WaitForSeconds(0.4f);
                    // New story players see the marker's child only on level 33. Returning players
                    // get the hint and that child during the first pass, and the hint is hidden
                    // from the second pass on.
                    if (isNew)
                    {

                        if (Managerlv.instance.AdModStyle == Mod.story)
                        {
                            if (Managerlv.instance.ValueLevel == 33)
                            {
                                if (makeDeth)
                                {
                                    makeDeth.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (i == 0)
                        {
                            howPlay.SetActive(true);
                            if (makeDeth)
                            {
                                makeDeth.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                            }
                        }
                        else
                        {
                            howPlay.SetActive(false);
                        }
                    }
                    yield return new WaitForSeconds(0.6f);
                    if (!isNew)
                    {
                        if (i == 0)
                        {
                            if (makeDeth)
                            {
                                makeDeth.transform.GetChild(0).GetChild(1).gameObject.SetActive(true);
                            }
                        }

                    }

                }

            }

            // After the sweep, child 0/0/0 of every candidate is hidden, and the marker is
            // deactivated a second later.
            for (int i = 0; i < uich.Count; i++)
            {
                uich[i].transform.GetChild(0).GetChild(0).GetChild(0).gameObject.SetActive(false);
            }
            yield return new WaitForSeconds(1f);
            if (makeDeth)
            {
                makeDeth.SetActive(false);
            }
        }
        yield return new WaitForSeconds(1);
        if (howPlay.activeInHierarchy)
        {
            howPlay.SetActive(false);
        }
    }
    /// <summary>
    /// Lets Update schedule OnResult only once per component.
    /// </summary>
    private bool callResult = true;
    /// <summary>
    /// Needs a pick: it starts play through Managerlv, ends selection, calls Gradien on every
    /// candidate, stops the key countdown and removes the sweep marker. Without a pick it shows
    /// notSeleted for two seconds.
    /// </summary>
    public void OnClickStart()
    {
        if (chosedObject != null)
        {

            Managerlv.instance.OnPlay();
            playBtn.SetActive(false);
            isChoose = false;
            for (int i = 0; i < lisUiChoose.Count; i++)
            {
                if (lisUiChoose[i] != null)
                {
                    lisUiChoose[i].GetComponent<ChooseEnamy>().Gradien();
                }
            }
            SoundManager.instance.UIClick1.Play();

            // OnCompleteStart reads this flag, so keyACount freezes at its current value and
            // becomes the key reward on a win.
            exitDelay = true;
            key.transform.GetChild(3).gameObject.SetActive(false);

            GameObject dt = GameObject.Find("Dieth(Clone)");
            if (dt)
            {
                Destroy(dt);
            }

        }
        else
        {
            notSeleted.SetActive(true);
            Invoke("OnHideSelected", 2f);

        }
    }
    public void OnBackTomainmenu()
    {
        // Clearing the static queue makes the next session rebuild it from the slots.
        lvStory.Clear();
        PlayerPrefs.SetInt("HEART", 2);
        Time.timeScale = 1;
        combo = 0;
        // A new player who leaves gets the flag cleared, so later sessions take the random draw
        // path.
        if (isNew)
        {
            PlayerPrefs.SetInt(isnew, 0);
            PlayerPrefs.Save();

        }
        if (LoadAPIID.instance)
        {
            LoadAPIID.instance.BackHome();
        }
        SceneManager.LoadScene("Main");
    }
    /// <summary>
    /// Pauses game time while the panel is open and resumes at normal speed when it closes.
    /// </summary>
    public void OnOpenMainmenuPanel(bool isAtv)
    {
        mainmenuPanel.SetActive(isAtv);
        if (isAtv == true)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void OnHideSelected()
    {
        if (notSeleted.activeInHierarchy)
        {
            notSeleted.SetActive(false);
        }
    }
    private void Update()
    {
        // On the first frame with dieObject set, OnResult is queued timedelay seconds ahead.
        // Invoke uses scaled time, so with Skip's scale of 10 a delay of 7 passes in 0.7 real
        // seconds.
        if (callResult && dieObject != null)
        {
            Invoke("OnResult", timedelay);
            callResult = false;
        }
    }
    /// <summary>
    /// Win when both are null or both are the same object, loss when just one is null or they
    /// differ; picking A while B dies is a loss.
    /// </summary>
    public void OnResult()
    {
        // show Result 
      
        if (chosedObject == null && dieObject == null)
        {
            StartCoroutine(EnResult(true));
        }
        else
        {
            if (chosedObject == null || dieObject == null)
            {
                StartCoroutine(EnResult(false));

            }
            else
            {
                if (chosedObject == dieObject)
                {
                    StartCoroutine(EnResult(true));
                }
                else
                {
                    StartCoroutine(EnResult(false));
                
                }
            }
        }
    }
    public GameObject bntFall;
    public GameObject bntWin;
    public GameObject keyMove;
    /// <summary>
    /// Hides both result buttons and shows the panel. Practice uses only the third child with its
    /// own text; otherwise the first child shows a win and the second a loss.
    /// </summary>
    public IEnumerator EnResult(bool isTrue)
    {
        
        bntFall.SetActive(false);
        bntWin.SetActive(false);
        panelResult.SetActive(true);
        UpdatValue();
        if (isTrue)
        {
            SoundManager.instance.win.Play();
        }
        else
        {
            SoundManager.instance.lost.Play();
        }
        if (Managerlv.instance.isPractice)
        {
          
            panelResult.transform.GetChild(0).gameObject.SetActive(false);
            panelResult.transform.GetChild(1).gameObject.SetActive(false);
            panelResult.transform.GetChild(2).gameObject.SetActive(true);
            heart.SetActive(false);

            if (isTrue)
            {
                panelResult.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "漂亮 !";
            }
            else
            {
                panelResult.transform.GetChild(2).transform.GetChild(0).GetComponent<Text>().text = "失败 !";
            }
        }
        else
        {
            panelResult.transform.GetChild(2).gameObject.SetActive(false);
            if (isTrue)
            {
                combo++;
              
                // Shows the stored record for this mode before it may be raised below.
                txtMaxCombo.text = "最佳纪录: " + PlayerPrefs.GetInt("MAX_COMBO"+keyMod);
                GameObject com = panelResult.transform.GetChild(0).transform.GetChild(1).gameObject;
                panelResult.transform.GetChild(0).gameObject.SetActive(true);
                panelResult.transform.GetChild(1).gameObject.SetActive(false);
                com.GetComponent<Text>().text = "X " + 0;
                // Up to five, the label counts 1 to combo. Each step pulses the scale five times
                // by +0.1 and five times by -0.1, so it ends where it began; each tiny wait lasts
                // at least one frame.
                if (combo <= 5)
                {
                    for (int j = 1; j <= combo; j++)
                    {
                        SoundManager.instance.OnCombo();
                        yield return new WaitForSeconds(0.02f);
                        for (int i = 0; i < 10; i++)
                        {
                            yield return new WaitForSeconds(0.001f);
                            if (i < 5) com.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            else com.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                        }
                        com.GetComponent<Text>().text = "X " + j.ToString();
                    }
                }
                else
                {
                    // combo / 5 is integer division, performed before the float conversion. For
                    // example, a combo of 13 gives dem 2, and the label shows 2, 4, 6, 8 and 10.
                    // A later line then sets the exact value, 13.
                    float dem = combo / 5;
                    float demShow = 0;
                    for (int j = 1; j <= 5; j++)
                    {
                        SoundManager.instance.OnCombo();
                        yield return new WaitForSeconds(0.02f);
                        for (int i = 0; i < 10; i++)
                        {
                            yield return new WaitForSeconds(0.001f);
                            if (i < 5) com.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            else com.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                        }
                        demShow += dem;
                        com.GetComponent<Text>().text = "X " + ((int)demShow).ToString();
                    }

                }
                // A new record is saved and its label pulsed twice, then the scale is set to
                // exactly 1 to drop float drift.
                if (combo > PlayerPrefs.GetInt("MAX_COMBO"+keyMod))
                {
                   
                    PlayerPrefs.SetInt("MAX_COMBO" + keyMod, combo);
                    PlayerPrefs.Save();
                    txtMaxCombo.text = "新的纪录: " + PlayerPrefs.GetInt("MAX_COMBO" + keyMod);
                    for (int i = 1; i <= 2; i++)
                    {

                        yield return new WaitForSeconds(0.05f);
                        for (int j = 0; j < 10; j++)
                        {
                            yield return new WaitForSeconds(0.0005f);
                            if (j < 5) txtMaxCombo.transform.localScale += new Vector3(0.1f, 0.1f, 0.1f);
                            else txtMaxCombo.transform.localScale -= new Vector3(0.1f, 0.1f, 0.1f);
                        }
                    }
                    txtMaxCombo.transform.localScale = new Vector3(1, 1, 1);
                }
                com.GetComponent<Text>().text = "X " + combo.ToString();
                // The key reward is whatever keyACount the countdown left.
                StartCoroutine(AddKeyEff(keyACount));
               
            }
            else
            {
                // A loss costs 5 coins, clamped at 0 inside OnAddCoins, and ends the streak.
                StartCoroutine(OnAddCoins(-5));
                combo = 0;
                panelResult.transform.GetChild(0).gameObject.SetActive(false);
                panelResult.transform.GetChild(1).gameObject.SetActive(true);
            }
        }

        // The first button appears 0.2 seconds after the combo animation finishes and the second
        // three seconds after that.
        yield return new WaitForSeconds(0.2f);
        bntFall.SetActive(true);




        yield return new WaitForSeconds(3.0f);
        bntFall.SetActive(true);
        bntWin.SetActive(true);


        yield return null;
    }
    /// <summary>
    /// Spawns one flying key per reward point, aimed at the coin label, while the key label counts
    /// down; for countKey 4 it shows 3, 2, 1, 0 and spawns four keys.
    /// </summary>
    IEnumerator AddKeyEff(int countKey)
    {
        key.gameObject.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1);

        for (int j = 0; j < countKey; j++)
        {
            yield return new WaitForSeconds(0.05f);
        
            key.transform.GetChild(2).GetComponent<Text>().text = (countKey-(j+1)).ToString();

            GameObject keyGO = Instantiate(keyMove, key.gameObject.transform.position,Quaternion.identity);
            keyGO.AddComponent<Keys>();
            keyGO.GetComponent<Keys>().taget = txtCoins.transform.GetChild(2);
        }
        yield return new WaitForSeconds(1);
        key.gameObject.SetActive(false);
        
    }
    /// <summary>
    /// Pulses the coin label, then adds exactly one coin per call, saves and refreshes the label.
    /// </summary>
    public IEnumerator AddKeyEffEnd()
    {
            for (int i = 0; i < 10; i++)
            {
                yield return new WaitForSeconds(0.01f);
                if (i < 5) txtCoins.transform.GetChild(2).localScale += new Vector3(0.01f, 0.01f, 0);
                else txtCoins.transform.GetChild(2).localScale -= new Vector3(0.01f, 0.01f, 0);
            }
        txtCoins.transform.GetChild(2).localScale = new Vector3(1,1,1);
            PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + 1);
            PlayerPrefs.Save();
            txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();

       
    }
    /// <summary>
    /// Applies value to the balance, clamping below at 0. A gain plays the key animation first; a
    /// loss adds a Rigidbody2D to the key so physics takes it over.
    /// </summary>
    IEnumerator OnAddCoins(int value)
    {


        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN")+value);
        PlayerPrefs.Save();
        if (PlayerPrefs.GetInt("COIN") < 0)
        {
            PlayerPrefs.SetInt("COIN", 0);
            PlayerPrefs.Save();
        }
        if (value >= 0)
        {
            key.gameObject.GetComponent<Animator>().enabled = true;
            yield return new WaitForSeconds(1.5f);
        }
        else
        {
            key.gameObject.AddComponent<Rigidbody2D>();
        }
        txtCoins.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        // A label such as "+5" in green or "-5" in red; with 3 coins and value -5 the balance
        // stores 0 while the label still reads -5.
        txtCoins.gameObject.transform.GetChild(1).GetComponent<Text>().text = (value < 0 ? string.Empty : "+")+value.ToString();
        txtCoins.gameObject.transform.GetChild(1).GetComponent<Text>().color = value < 0 ? Color.red : Color.green;
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.005f);
            // Ten shrink steps of 0.03 and ten grow steps cancel out, leaving the counter at its
            // start size.
            if (i < 10) txtCoins.gameObject.transform.GetChild(2).gameObject.transform.localScale -= new Vector3(0.03f, 0.03f, 0.03f);
            else txtCoins.gameObject.transform.GetChild(2).gameObject.transform.localScale += new Vector3(0.03f, 0.03f, 0.03f);
        }
        txtCoins.transform.GetChild(2).GetComponent<Text>().text = PlayerPrefs.GetInt("COIN").ToString();
        for (int i = 0; i < 40; i++)
        {

            yield return new WaitForSeconds(0.02f);
            // Forty steps of 0.02 slide the change label 0.8 units to the right before it is
            // hidden.
            txtCoins.gameObject.transform.GetChild(1).transform.Translate(0.02f, 0, 0);
        }
        yield return new WaitForSeconds(0.2f);
        txtCoins.gameObject.transform.GetChild(1).gameObject.SetActive(false);
    }

    /// <summary>
    /// Turns on selection and starts the hint and sweep and the key countdown side by side.
    /// </summary>
    public void OnOnCompleteStartStory()
    {
        isChoose = true;
        StartCoroutine(DelayEffctDelay());
        StartCoroutine(OnCompleteStart());
    }
    /// <summary>
    /// Sets the key reward to 10, waits 2.5 seconds (story) or 3.5 (others), then lowers the reward
    /// by one every 1 or 1.5 seconds, up to ten times. A story player who never starts loses all 10
    /// after 12.5 seconds.
    /// </summary>
    public IEnumerator OnCompleteStart()
    {
        keyACount = 10;
        key.SetActive(true);
        key.transform.GetChild(2).GetComponent<Text>().text = "+" + keyACount;
        float timedata = Time.timeScale;
        // The countdown runs at normal speed. The previous time scale is restored when it ends,
        // unless Skip changed it meanwhile, but not when the coroutine is stopped early.
        Time.timeScale = 1;
        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            yield return new WaitForSeconds(2.5f);
        }
        else
        {
            yield return new WaitForSeconds(3.5f);
        }

        for (int j = 0; j < 10; j++)
        {
            if (exitDelay)
            {
                break;
            }
            if (Managerlv.instance.AdModStyle == Mod.story)
            {
                yield return new WaitForSeconds(1f);
            }
            else
            {
                yield return new WaitForSeconds(1.5f);
            }
            // Checked again after the wait, so starting during the wait costs no key.
            if (exitDelay)
            {
                break;
            }
            keyACount--;
            key.transform.GetChild(2).GetComponent<Text>().text = "+" + keyACount;
        }
        if (Time.timeScale == 1)
        {
            Time.timeScale = timedata;
        }
    }
    /// <summary>
    /// Resets "HEART" to 2 and loads another level, not the current one. New players take the head
    /// of the queue; others draw at random after refilling an empty queue. Random.Range excludes
    /// its int maximum, so a queue of 5 yields index 0 to 4.
    /// </summary>
    public void OnReplay()
    {
        PlayerPrefs.SetInt("HEART", 2);
        switch (Managerlv.instance.AdModStyle)
        {
            case Mod.story:
                {
                    
                    int level = 0;
                    if (isNew)
                    {
                        level = lvStory[0];
                    }
                    else
                    {
                        if (lvStory.Count == 0)
                        {
                            AddLevelAgain();
                        }
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    SceneManager.LoadScene("StoryLv" + level);
                    break;
                }
            case Mod.troll:
                {
                    lvStory.Clear();
                    
                    // The troll list is rebuilt on every replay from levels 1 to 11, leaving out
                    // the current level.
                    for (int i = 0; i < 11; i++)
                    {
                        // On level 3 the list is 1, 2, 4 … 11, so a new player goes to level 1; on
                        // level 1 they go to level 2.
                        if (Managerlv.instance.ValueLevel != i + 1)
                        {
                            lvStory.Add(i + 1);
                        }
                    }
                    int level = 0;
                    if (isNew)
                    {
                        level = lvStory[0];
                    }
                    else
                    {
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    SceneManager.LoadScene("TrollLv" + level);
                    break;
                }
            case Mod.domino:
                {
                    int level = 0;
                    if (isNew)
                    {
                        level = lvStory[0];
                    }
                    else
                    {

                        if (lvStory.Count == 0)
                        {
                            AddLevelAgain();
                        }
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    SceneManager.LoadScene("Level" + level);
                    break;
                }
        }
       
    }
    /// <summary>
    /// Costs 5 coins; with fewer, nothing happens.
    /// </summary>
    public void OnNeckLevel()
    {
        if (PlayerPrefs.GetInt("COIN") >= 5)
        {
            PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - 5);
            PlayerPrefs.Save();
            UpdatValue();
            OnNext();
        }
    }
    /// <summary>
    /// Same draw as OnReplay for story and domino, but "HEART" is left as it is.
    /// </summary>
    public void OnNext()
    {
        switch (Managerlv.instance.AdModStyle)
        {
            case Mod.story:
                {
                    
                    int level = 0;
                    if (isNew)
                    {
                        level = lvStory[0];
                    }
                    else if (lvStory.Count != 0)
                    {
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    else
                    {
                        AddLevelAgain();
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    SceneManager.LoadScene("StoryLv" + level);
                    break;
                }
            case Mod.domino:
                {
               
                   
                    int level = 0;
                    if (isNew)
                    {
                        level = lvStory[0];
                    }
                    else if (lvStory.Count != 0)
                    {
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    else
                    {
                        AddLevelAgain();
                        level = lvStory[UnityEngine.Random.Range(0, lvStory.Count)];
                    }
                    SceneManager.LoadScene("Level" + level);
                    break;
                }
            case Mod.troll:
                // The next troll level is drawn as Replay draws it: any of 1 to 11 but the current one.
                OnReplay();
                break;
        }
    }
    public void OnNextADS()
    {
      
    }
    public void OnRating()
    {
       
    }
    public GameObject howPlay;
    /// <summary>
    /// Shows the hint for five seconds, then hides it.
    /// </summary>
    public IEnumerator OnHowToPlay()
    {
        howPlay.SetActive(true);
        howPlay.transform.GetChild(0).GetComponent<Text>().text = "Watch the story.";
        yield return new WaitForSeconds(5);
        howPlay.SetActive(false);
    }
    /// <summary>
    /// Starts false with each new component; OnClickStart sets it to end the key countdown.
    /// </summary>
    bool exitDelay;
    /// <summary>
    /// Reloads the current level by number for domino and story.
    /// </summary>
    public void ReplayPratice()
    {
        if (Managerlv.instance.AdModStyle == Mod.domino)
        {
            SceneManager.LoadScene("Level" + Managerlv.instance.ValueLevel);
        }
        else if (Managerlv.instance.AdModStyle == Mod.story)
        {
            SceneManager.LoadScene("StoryLv" + Managerlv.instance.ValueLevel);
        }
    }
    public int checkValueLevel;
    public void Pause(bool pause)
    {
        if (pause)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }
    public void OnShare()
    {
       
    }
    /// <summary>
    /// The reverse of Pause: true resumes at normal speed, false stops time.
    /// </summary>
    public void ADStime(bool isTime)
    {
        if (isTime)
        {
            Time.timeScale = 1;
        }
        else
        {
            Time.timeScale = 0;
        }
    }
    public void OpenShop()
    {
       
    }
    public void BuyRemoveADS()
    {
       
    }
    /// <summary>
    /// Adds the amount straight to the stored balance and refreshes the label; unlike OnAddCoins it
    /// neither clamps nor animates.
    /// </summary>
    public void AddKey(int coins)
    {

        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + coins);
        PlayerPrefs.Save();
        UpdatValue();
    }
    public void WatchADStoNext()
    {
        
    }
}
