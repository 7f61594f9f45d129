/*
 * Runs the main menu: on Start it seeds PlayerPrefs on first launch, with a coin balance, mode
 * flags, a random six-letter name and random unlock prices for 30 levels in each of two modes,
 * then fills the combo and coin labels. The LoadLv methods pick a fixed first scene the first time
 * a mode is entered and a random level afterwards. OpenList must run before ChooseModOpenList,
 * ChooseModPlayNow and PlayPractice, because it sets the mode flag they read. PlayPractice either
 * loads an unlocked level or spends coins to unlock it and then plays the Loadlevel coin animation
 * before loading.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class UImanagerMain : MonoBehaviour
{
    /// <summary>
    /// Filled lazily from panelLislevel's children the first time ChooseModOpenList shows the
    /// domino list while this is empty.
    /// </summary>
    public List<GameObject> btnLevel = new List<GameObject>();
    public List<GameObject> btnLevelStory = new List<GameObject>();
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static UImanagerMain instance;
    public GameObject panelLislevel;
    public GameObject panelLislevelStory;
    public GameObject panelLis;
    public GameObject panelMenuStory;
    public Text coinsAdd;
    public Text coinsTxt;
    public Text bestComBoSTR;
    public Text bestComBoDM;
    public Text textShowOnList;
    public GameObject showNotInoughMoney;
    public GameObject ratingPanel;
    private bool isNew;
    /// <summary>
    /// Set only by OpenList; ChooseModOpenList, ChooseModPlayNow, PlayPractice and Loadlevel all
    /// branch on it.
    /// </summary>
    private bool isStoryChoose;
    public GameObject btnADS;
    public GameObject shop;
    public GameObject removeads;
    public GameObject strBtn;
    public GameObject dmnBtn;
    public GameObject btnDominoMod;
    public GameObject btnKey;
    private void Start()
    {
        UImanagerMain.instance = this;
        // HEART and PRACTICE are reset on every menu start, not just the first; Loadlevel sets
        // PRACTICE to 1 before loading a level bought from the list.
        PlayerPrefs.SetInt("HEART", 2);
        PlayerPrefs.SetInt("PRACTICE", 0);
        // A missing IS_NEW key is what marks a first launch.
        if (!PlayerPrefs.HasKey("IS_NEW"))
        {
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("IS_NEW_DM", 1);
            PlayerPrefs.SetInt("MOD", 1);
            PlayerPrefs.SetInt("NEWSTR", 1);
            PlayerPrefs.SetInt("NEWDOMINO", 1);
            PlayerPrefs.SetInt("NEWTROLL", 1);
            PlayerPrefs.SetInt("COIN", 70);
            PlayerPrefs.SetInt("LOADMAIN", 0);
            PlayerPrefs.SetInt("YEAR", DateTime.Now.Year);
            PlayerPrefs.SetInt("MONTH", DateTime.Now.Month);
            PlayerPrefs.SetInt("DAY", DateTime.Now.Day);
            PlayerPrefs.SetInt("HOUSE", DateTime.Now.Hour);
            PlayerPrefs.SetInt("MINUE", DateTime.Now.Minute);
            PlayerPrefs.SetInt("SECOND", DateTime.Now.Second);
            // Random.Range with int arguments excludes the upper bound, so each index stays within
            // the string.
            string str = "abcdefghiklmnopqrstuyvxzw";
            string text = string.Empty;
            for (int i = 0; i < 6; i++)
            {
                int index = UnityEngine.Random.Range(0, str.Length);
                char c = str[index];
                text += c.ToString();
            }
            PlayerPrefs.SetString("NAME", text);
            PlayerPrefs.Save();
        }
        // A separate check, so the combo keys are created even when IS_NEW already exists.
        if (!PlayerPrefs.HasKey("MAX_COMBO_STORY"))
        {
            PlayerPrefs.SetInt("MAX_COMBO_STORY", 0);
            PlayerPrefs.SetInt("MAX_COMBO_DOMINO", 0);
            PlayerPrefs.SetInt("MAX_COMBO_TROLL", 0);
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("HEART", 2);
            PlayerPrefs.Save();
        }
        // Lock values hold the coin price of each level, and 0 means unlocked. Domino prices are
        // 5..15 times 100 (500 to 1500) and story prices 10..26 times 100 (1000 to 2600). Level 1
        // of each mode is then overwritten with 0 so it starts open.
        if (!PlayerPrefs.HasKey("LOCKLV1"))
        {
            for (int i2 = 0; i2 < 30; i2++)
            {
                int num2 = UnityEngine.Random.Range(5, 16);
                PlayerPrefs.SetInt("LOCKLV" + (i2 + 1).ToString(), num2 * 100);
            }
            for (int i3 = 0; i3 < 30; i3++)
            {
                int num3 = UnityEngine.Random.Range(10, 27);
                PlayerPrefs.SetInt("LOCKLVSTORY" + (i3 + 1).ToString(), num3 * 100);
            }
            PlayerPrefs.SetInt("LOCKLV1", 0);
            PlayerPrefs.SetInt("LOCKLVSTORY1", 0);
            PlayerPrefs.Save();
        }
        // LoadLvStory clears NEWSTR on the first story run, so from then on every menu start
        // enables the domino mode button and the key button.
        if (PlayerPrefs.GetInt("NEWSTR") == 0)
        {
            SetUnLockmodAndKey();
        }
        this.bestComBoSTR.text = "故事模式: " + PlayerPrefs.GetInt("MAX_COMBO_STORY").ToString();
        this.bestComBoDM.text = "多米诺模式: " + PlayerPrefs.GetInt("MAX_COMBO_DOMINO").ToString();
        OnValueUpdat();
        this.CheckShowBtnADS();
        // CheckAds is empty, so this delayed call has no effect.
        Invoke("CheckAds", 5f);
    }
    public void Rating()
    {
        Invoke("ShowRating", 1.5f);
    }
    public void ShowRating()
    {
        this.ratingPanel.SetActive(true);
    }
    private void OnValueUpdat()
    {
        this.coinsTxt.text = PlayerPrefs.GetInt("COIN").ToString();
    }
    
    /// <summary>
    /// NEWSTR of 1 marks the first story entry. That call sets IS_NEW to 1 and clears NEWSTR, and
    /// every later call sets IS_NEW to 0. So within this class only the first call takes the isNew
    /// branch.
    /// </summary>
    public void LoadLvStory()
    {
        if (PlayerPrefs.GetInt("NEWSTR") == 1)
        {
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("NEWSTR", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_NEW", 0);
        }
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("MOD", 1);
        PlayerPrefs.Save();
        this.isNew = (PlayerPrefs.GetInt("IS_NEW") == 1);
        if (this.isNew)
        {
            Debug.Log("xxx" + LoadAPIID.instance.isChangeLv.ToString());
            // The balance is raised to at least 70 coins before the first story level.
            if (PlayerPrefs.GetInt("COIN") < 70)
            {
                PlayerPrefs.SetInt("COIN", 70);
            }
            // LoadAPIID's isChangeLv chooses between the two fixed first scenes.
            if (LoadAPIID.instance.isChangeLv)
            {
                SceneManager.LoadScene("StoryLv33");
                return;
            }
            SceneManager.LoadScene("StoryLv17");
            return;
        }
        else
        {
            // Fallback level 1..60, used only when no DATA entries are saved.
            int num = UnityEngine.Random.Range(1, 61);
            List<int> list = new List<int>();
            // Scans DATA0..DATA59 and collects the nonzero values as level numbers. For example,
            // DATA3=12 and DATA7=25 give [12, 25], which loads StoryLv12 or StoryLv25 at random.
            for (int i = 0; i < 60; i++)
            {
                if (PlayerPrefs.GetInt("DATA" + i.ToString()) != 0)
                {
                    list.Add(PlayerPrefs.GetInt("DATA" + i.ToString()));
                }
            }
            if (list.Count == 0)
            {
                SceneManager.LoadScene("StoryLv" + num.ToString());
                return;
            }
            SceneManager.LoadScene("StoryLv" + list[UnityEngine.Random.Range(0, list.Count)].ToString());
            return;
        }
    }
    /// <summary>
    /// IS_NEW_DM is set to 1 only on first launch. The first call clears NEWDOMINO but leaves
    /// IS_NEW_DM at 1 and loads Level1; the second call sets IS_NEW_DM to 0, and random levels
    /// follow from then on.
    /// </summary>
    public void LoadLvDomino()
    {
        if (PlayerPrefs.GetInt("NEWDOMINO") == 1)
        {
            PlayerPrefs.SetInt("NEWDOMINO", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_NEW_DM", 0);
        }
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("MOD", 2);
        PlayerPrefs.Save();
        this.isNew = (PlayerPrefs.GetInt("IS_NEW_DM") == 1);
        if (this.isNew)
        {
            if (PlayerPrefs.GetInt("COIN") < 70)
            {
                PlayerPrefs.SetInt("COIN", 70);
            }
            SceneManager.LoadScene("Level1");
            return;
        }
        // Fallback 1..40, with DATADOMINO0..DATADOMINO39 scanned the same way as DATA in
        // LoadLvStory.
        int num = UnityEngine.Random.Range(1, 41);
        List<int> list = new List<int>();
        for (int i = 0; i < 40; i++)
        {
            if (PlayerPrefs.GetInt("DATADOMINO" + i.ToString()) != 0)
            {
                list.Add(PlayerPrefs.GetInt("DATADOMINO" + i.ToString()));
            }
        }
        if (list.Count == 0)
        {
            SceneManager.LoadScene("Level" + num.ToString());
            return;
        }
        SceneManager.LoadScene("Level" + list[UnityEngine.Random.Range(0, list.Count)].ToString());
    }
    /// <summary>
    /// Follows the same first-entry pattern as story mode, using NEWTROLL, but shares the IS_NEW
    /// key with story mode. Later calls pick TrollLv1..TrollLv11 at random without any saved list.
    /// </summary>
    public void LoadLvCrz()
    {
        if (PlayerPrefs.GetInt("NEWTROLL") == 1)
        {
            PlayerPrefs.SetInt("IS_NEW", 1);
            PlayerPrefs.SetInt("NEWTROLL", 0);
        }
        else
        {
            PlayerPrefs.SetInt("IS_NEW", 0);
        }
        PlayerPrefs.Save();
        PlayerPrefs.SetInt("MOD", 3);
        PlayerPrefs.Save();
        this.isNew = (PlayerPrefs.GetInt("IS_NEW") == 1);
        if (this.isNew)
        {
            SceneManager.LoadScene("TrollLv1");
            return;
        }
        SceneManager.LoadScene("TrollLv" + UnityEngine.Random.Range(1, 12).ToString());
    }
  

    public void OpenList(bool isStory)
    {
        this.isStoryChoose = isStory;
        // MOD 1 is story and 2 is domino; it is written here but not saved.
        PlayerPrefs.SetInt("MOD", isStory ? 1 : 2);
        if (isStory)
        {
            this.panelLis.SetActive(true);
            this.panelMenuStory.SetActive(true);
            // Both modes show the same panels, and only the title and label text differ.
            this.panelMenuStory.transform.GetChild(0).gameObject.GetComponent<Text>().text = "故事模式";
            this.textShowOnList.text = "Level select-Story mod";
            return;
        }
        this.panelLis.SetActive(true);
        this.panelMenuStory.SetActive(true);
        this.panelMenuStory.transform.GetChild(0).gameObject.GetComponent<Text>().text = "多米诺模式";
        this.textShowOnList.text = "Level select-Domino mod";
    }
    /// <summary>
    /// Unlike the LoadLv methods, this has no first-entry handling and scans only 30 keys, with a
    /// fallback range of 1..30.
    /// </summary>
    public void ChooseModPlayNow()
    {
        if (isStoryChoose)
        {
            int num = UnityEngine.Random.Range(1, 31);
            List<int> list = new List<int>();
            for (int i = 0; i < 30; i++)
            {
                if (PlayerPrefs.GetInt("DATA" + i.ToString()) != 0)
                {
                    list.Add(PlayerPrefs.GetInt("DATA" + i.ToString()));
                }
            }
            if (list.Count == 0)
            {
                SceneManager.LoadScene("StoryLv" + num.ToString());
                return;
            }
            SceneManager.LoadScene("StoryLv" + list[UnityEngine.Random.Range(0, list.Count)].ToString());
            return;
        }
        else
        {
            int num2 = UnityEngine.Random.Range(1, 31);
            List<int> list2 = new List<int>();
            for (int j = 0; j < 30; j++)
            {
                if (PlayerPrefs.GetInt("DATADOMINO" + j.ToString()) != 0)
                {
                    list2.Add(PlayerPrefs.GetInt("DATADOMINO" + j.ToString()));
                }
            }
            if (list2.Count == 0)
            {
                SceneManager.LoadScene("Level" + num2.ToString());
                return;
            }
            SceneManager.LoadScene("Level" + list2[UnityEngine.Random.Range(0, list2.Count)].ToString());
            return;
        }
    }
    public void ChooseModOpenList()
    {
        this.panelMenuStory.SetActive(false);
        if (this.isStoryChoose)
        {
            // Only one of the two level grids is visible at a time, toggled through each grid's
            // parent.
            this.panelLislevel.transform.parent.gameObject.SetActive(false);
            this.panelLislevelStory.transform.parent.gameObject.SetActive(true);
            if (this.btnLevelStory.Count == 0)
            {
                foreach (Transform transform in this.panelLislevelStory.transform)
                {
                    this.btnLevelStory.Add(transform.gameObject);
                }
            }
            // Each button is expected to have a label as child 0 and a play button as child 1,
            // with three children of its own: a text, and two objects toggled by lock state. The
            // rebuild runs again after each purchase, so a bought level switches to its Play
            // layout.
            for (int i = 0; i < this.btnLevelStory.Count; i++)
            {
                // Story labels are the bare level number, which PlayPractice reads directly.
                this.btnLevelStory[i].transform.GetChild(0).gameObject.GetComponent<Text>().text = (i + 1).ToString();
                if (PlayerPrefs.GetInt("LOCKLVSTORY" + (i + 1).ToString()) == 0)
                {
                    this.btnLevelStory[i].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "Play";
                    this.btnLevelStory[i].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    this.btnLevelStory[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    this.btnLevelStory[i].transform.GetChild(1).GetComponent<Image>().color = Color.white;
                }
                else
                {
                    // The locked branch never touches play button child 1. PlayPractice's lock
                    // test therefore relies on that object staying active as set in the scene.
                    this.btnLevelStory[i].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                    // Dims the button background to half alpha, and the play button text shows the
                    // price stored in the lock key.
                    Color white = this.btnLevelStory[i].GetComponent<Image>().color;
                    white.a = 0.5f;
                    this.btnLevelStory[i].GetComponent<Image>().color = white;
                    this.btnLevelStory[i].transform.GetChild(1).GetComponent<Image>().color = Color.black;
                    this.btnLevelStory[i].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("LOCKLVSTORY" + (i + 1).ToString()).ToString();
                }
            }
        }
        else
        {
            this.panelLislevel.transform.parent.gameObject.SetActive(true);
            this.panelLislevelStory.transform.parent.gameObject.SetActive(false);
            if (this.btnLevel.Count == 0)
            {
                foreach (Transform transform2 in this.panelLislevel.transform)
                {
                    this.btnLevel.Add(transform2.gameObject);
                }
            }
            for (int j = 0; j < this.btnLevel.Count; j++)
            {
                // The domino label prefix is two characters plus a space, and PlayPractice's
                // Substring(3) depends on its exact length.
                this.btnLevel[j].transform.GetChild(0).gameObject.GetComponent<Text>().text = "关卡 " + (j + 1).ToString();
                if (PlayerPrefs.GetInt("LOCKLV" + (j + 1).ToString()) == 0)
                {
                    this.btnLevel[j].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = "开始游戏";
                    this.btnLevel[j].transform.GetChild(1).GetChild(1).gameObject.SetActive(false);
                    this.btnLevel[j].transform.GetChild(1).GetChild(2).gameObject.SetActive(false);
                    this.btnLevel[j].transform.GetChild(1).GetComponent<Image>().color = Color.white;
                }
                else
                {
                    this.btnLevel[j].transform.GetChild(1).GetChild(2).gameObject.SetActive(true);
                    Color white2 = this.btnLevel[j].GetComponent<Image>().color;
                    // Domino buttons dim further, to alpha 0.3, than story buttons do.
                    white2.a = 0.3f;
                    this.btnLevel[j].GetComponent<Image>().color = white2;
                    this.btnLevel[j].transform.GetChild(1).GetComponent<Image>().color = Color.black;
                    this.btnLevel[j].transform.GetChild(1).GetChild(0).gameObject.GetComponent<Text>().text = PlayerPrefs.GetInt("LOCKLV" + (j + 1).ToString()).ToString();
                }
            }
        }
        // ShowAdS is empty.
        Invoke("ShowAdS", 0.2f);
    }
    private void ShowAdS()
    {
    }
    /// <summary>
    /// The txts argument is a level button from the grids built in ChooseModOpenList. An inactive
    /// play button child 1 means the level is unlocked. Otherwise the play button text is parsed as
    /// the price.
    /// </summary>
    public void PlayPractice(GameObject txts)
    {
        if (this.isStoryChoose)
        {
            string text = txts.transform.GetChild(0).GetComponent<Text>().text;
            string text2 = txts.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
            if (!txts.transform.GetChild(1).GetChild(1).gameObject.activeInHierarchy)
            {
                Time.timeScale = 1f;
                // Levels 1 and 19 swap scenes: button "1" loads StoryLv19 and button "19" loads
                // StoryLv1.
                if (text == "19")
                {
                    text = "1";
                }
                else if (text == "1")
                {
                    text = "19";
                }
                SceneManager.LoadScene("StoryLv" + text);
                return;
            }
            // For example, with 1500 coins and a price of 1200, this sets LOCKLVSTORY to 0, saves
            // 300 coins and redraws the list before the coroutine loads the scene.
            if (PlayerPrefs.GetInt("COIN") >= int.Parse(text2))
            {
                Time.timeScale = 1f;
                PlayerPrefs.SetInt("LOCKLVSTORY" + text, 0);
                PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - int.Parse(text2));
                PlayerPrefs.Save();
                OnValueUpdat();
                ChooseModOpenList();
                // The text here is the unswapped button number, so Loadlevel applies the same 1↔19
                // swap itself.
                StartCoroutine(Loadlevel("StoryLv" + text, int.Parse(text2)));
                return;
            }
            this.showNotInoughMoney.SetActive(true);
            return;
        }
        else
        {
            // Substring(3) strips the domino label prefix, so "关卡 12" becomes "12".
            string text3 = txts.transform.GetChild(0).GetComponent<Text>().text.Substring(3);
            string text4 = txts.transform.GetChild(1).GetChild(0).GetComponent<Text>().text;
            if (!txts.transform.GetChild(1).GetChild(1).gameObject.activeInHierarchy)
            {
                Time.timeScale = 1f;
                SceneManager.LoadScene("Level" + text3);
                return;
            }
            if (PlayerPrefs.GetInt("COIN") >= int.Parse(text4))
            {
                Time.timeScale = 1f;
                PlayerPrefs.SetInt("LOCKLV" + text3, 0);
                PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") - int.Parse(text4));
                PlayerPrefs.Save();
                OnValueUpdat();
                ChooseModOpenList();
                StartCoroutine(Loadlevel("Level" + text3, int.Parse(text4)));
                return;
            }
            this.showNotInoughMoney.SetActive(true);
            return;
        }
    }
    /// <summary>
    /// Plays a 20-step animation about 0.02 s apart: the coin label shrinks by 0.02 per axis for 10
    /// steps and then grows back, while the "-price" text moves down 5 units per step (100 in
    /// total). The text is then put back and hidden, and the scene is loaded.
    /// </summary>
    public IEnumerator Loadlevel(string lv, int coins)
    {
        this.coinsAdd.gameObject.SetActive(true);
        Vector3 post = this.coinsAdd.transform.position;
        this.coinsAdd.text = "-" + coins.ToString();
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.02f);
            if (i < 10)
            {
                this.coinsTxt.transform.localScale -= new Vector3(0.02f, 0.02f, 0.02f);
            }
            else
            {
                this.coinsTxt.transform.localScale += new Vector3(0.02f, 0.02f, 0.02f);
            }
            this.coinsAdd.transform.Translate(0f, -5f, 0f);
        }
        this.coinsAdd.transform.position = post;
        this.coinsAdd.gameObject.SetActive(false);
        OnValueUpdat();
        Debug.Log(lv);
        if (this.isStoryChoose)
        {
            if (lv == "StoryLv19")
            {
                lv = "StoryLv1";
            }
            else if (lv == "StoryLv1")
            {
                lv = "StoryLv19";
            }
        }
        // Marks the level as entered through the list purchase, and Start resets the flag on the
        // next menu load. It is not saved explicitly here.
        PlayerPrefs.SetInt("PRACTICE", 1);
        SceneManager.LoadScene(lv);
        yield break;
    }
    /// <summary>
    /// true pauses the game with timeScale 0, and false resumes it at 1.
    /// </summary>
    public void TimeStop(bool isTimeStop)
    {
        int num;
        if (isTimeStop)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        Time.timeScale = (float)num;
    }
    public void AddCoinADS()
    {
    }
    /// <summary>
    /// The coins are saved to PlayerPrefs at once, but the label only shows them after the 20-step
    /// animation. Here the scale changes only on x and y, and coinsAdd drifts right 5 units per
    /// step without being reset.
    /// </summary>
    public IEnumerator DelayAdd(int coins, bool isbuy)
    {
        PlayerPrefs.SetInt("COIN", PlayerPrefs.GetInt("COIN") + coins);
        for (int i = 0; i < 20; i++)
        {
            yield return new WaitForSeconds(0.01f);
            if (i < 10)
            {
                this.coinsTxt.transform.localScale -= new Vector3(0.02f, 0.02f, 0f);
            }
            else
            {
                this.coinsTxt.transform.localScale += new Vector3(0.02f, 0.02f, 0f);
            }
            this.coinsAdd.transform.Translate(5f, 0f, 0f);
        }
        OnValueUpdat();
        // For a non-purchase reward, the ad button is hidden and CheckAds, which is empty, runs
        // after 3 seconds.
        if (!isbuy)
        {
            this.btnADS.SetActive(false);
            yield return new WaitForSeconds(3f);
            this.CheckAds();
        }
        yield break;
    }
    public void CheckAds()
    {
    }
    /// <summary>
    /// Shows the shop's child 2. Set 1 shows its first child and 2 shows its second; any other
    /// value leaves both as they were.
    /// </summary>
    public void ShopSetting(int set)
    {
        this.shop.transform.GetChild(2).gameObject.SetActive(true);
        if (set == 1)
        {
            this.shop.transform.GetChild(2).GetChild(0).gameObject.SetActive(true);
            this.shop.transform.GetChild(2).GetChild(1).gameObject.SetActive(false);
        }
        if (set == 2)
        {
            this.shop.transform.GetChild(2).GetChild(0).gameObject.SetActive(false);
            this.shop.transform.GetChild(2).GetChild(1).gameObject.SetActive(true);
        }
    }
    public void BuyRemoveADS()
    {
        PlayerPrefs.SetInt("REMOVEADS", 1);
        PlayerPrefs.Save();
        this.CheckShowBtnADS();
    }
    /// <summary>
    /// Any nonzero REMOVEADS hides the removeads object, and nothing here shows it again.
    /// </summary>
    public void CheckShowBtnADS()
    {
        if (PlayerPrefs.GetInt("REMOVEADS") != 0)
        {
            this.removeads.SetActive(false);
        }
    }
    /// <summary>
    /// Restoring does the same as buying: it sets the flag and hides the button.
    /// </summary>
    public void RestorePurchases()
    {
        PlayerPrefs.SetInt("REMOVEADS", 1);
        PlayerPrefs.Save();
        this.CheckShowBtnADS();
    }
    public void OnShare()
    {
    }
    public void RestoreShop()
    {
    }
    public void OpenShop()
    {
    }
    public void ChangeBtn()
    {
    }
    public void ChangeBtnTest()
    {
    }
    public void ShowLeaderBoad()
    {
    }
    /// <summary>
    /// Makes the domino mode button usable and white, hides its child 2 and shows the key button.
    /// </summary>
    private void SetUnLockmodAndKey()
    {
        this.btnKey.SetActive(true);
        this.btnDominoMod.GetComponent<Button>().interactable = true;
        this.btnDominoMod.GetComponent<Image>().color = Color.white;
        this.btnDominoMod.transform.GetChild(0).GetComponent<Text>().color = Color.white;
        this.btnDominoMod.transform.GetChild(2).gameObject.SetActive(false);
    }
}
