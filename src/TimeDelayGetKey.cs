/*
 * Shows a countdown to a claimable gift. The start time is kept as separate PlayerPrefs fields,
 * and the length in minutes is kept as TIMEADS, which defaults to 29. Update recomputes the
 * remaining time each frame until it runs out, then shows the gift and sets isGift. GetGift grants
 * the reward and restarts the countdown, or flashes the timer if the gift is not ready; GetTime
 * shortens the wait by 6 minutes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TimeDelayGetKey : MonoBehaviour
{
    public static TimeDelayGetKey instance;

    TimeSpan timeNow;
    /// <summary>
    /// Added to the negative seconds part of the elapsed time, so the shown seconds count down from
    /// 59.
    /// </summary>
    int checkSecons = 59;
    public GameObject gift;
   /// <summary>
   /// Static, but reloaded from TIMEADS by SetTime and ResetTime and lowered by GetTime.
   /// </summary>
   public static int checkMinues = 29;

    DateTime timeNowData;

    public GameObject keyPaticall;
    public GameObject adsbtn;

    bool isNew;
    int timeSeconds;
    int timeMinutes;

    public bool isGift;
    private void Start()
    {
        isGift = false;
    }
 
    private void Awake()
    {
        instance = this;

        // Runs in Awake so that timeNowData is loaded before the first Update reads it.
        SetTime();
        Invoke("SetADSbtn", 5f);
        Invoke("SetDelay", 6f);
    }

    void SetDelay()
    {
        if (!adsbtn.activeInHierarchy)
        {
            Invoke("SetADSbtn", 4f);
        }
    }
    void Update()
    {

        if (!isGift)
        {
            // timeNow is the negative elapsed time. With 29 minutes, 90 s in gives Seconds -30, so
            // 29, and TotalMinutes -1.5 truncates to -1, so 28; the text reads 28 : 29. At 29 min
            // 59 s both values reach 0.
            timeNow = timeNowData - DateTime.Now;
            timeSeconds = timeNow.Seconds;
            timeSeconds = checkSecons + timeSeconds;
            timeMinutes = (int)timeNow.TotalMinutes;
            timeMinutes = checkMinues + timeMinutes;

            // The minutes < 0 case covers seconds that have wrapped back up; for example, 31
            // minutes in gives -2 : 59.
            if (timeMinutes <= 0 && timeSeconds <= 0 || timeMinutes < 0)
            {
                GetComponent<Animator>().SetBool("show", true);
                adsbtn.SetActive(false);
                isGift = true;
           
            }
            else
            {
                // While DelayColorl flashes the text, it carries a label prefix.
                if (isDelayNotInap)
                {
                    gift.GetComponent<Text>().text = "距离下次领取还有  " + (timeMinutes + " : " + timeSeconds).ToString();
                }
                else
                {
                    gift.GetComponent<Text>().text = (timeMinutes + " : " + timeSeconds).ToString();
                }
                

            }
        }
        else
        {
            gift.GetComponent<Text>().text = "00 : 00";

        }
    }

    bool isDelayNotInap;
    IEnumerator DelayColorl()
    {
        isDelayNotInap = true;
        // Four red/white cycles of 0.25 s each, about 2 s in scaled time.
        for (int i = 0; i < 4; i++)
        {
            gift.GetComponent<Text>().color = Color.red;
            yield return new WaitForSeconds(0.25f);
            gift.GetComponent<Text>().color = Color.white;
            yield return new WaitForSeconds(0.25f);
        }
        isDelayNotInap = false;
    }

    void SetADSbtn()
    {
    }
    public void GetGift()
    {
        Debug.Log(isGift);
        if (isGift)
        {
            // Also sets TIMEADS back to 29, which drops any reductions made by GetTime.
            ResetTime();
            GetComponent<Animator>().SetBool("show", false);
            UImanagerMain.instance.StartCoroutine(UImanagerMain.instance.DelayAdd(30,true));
            isGift = false;
            Instantiate(keyPaticall, transform.position, Quaternion.identity);
            SoundManager.instance.key.Play();
            SetADSbtn();
        }
        else
        {
            StartCoroutine(DelayColorl());
        }

    }
    void SetTime()
    {
        if (!PlayerPrefs.HasKey("TIMEADS"))
        {
            PlayerPrefs.SetInt("TIMEADS", 29);
            PlayerPrefs.Save();
        }
        if (!PlayerPrefs.HasKey("YEAR"))
        {
            PlayerPrefs.SetInt("YEAR", DateTime.Now.Year);
            PlayerPrefs.SetInt("MONTH", DateTime.Now.Month);
            PlayerPrefs.SetInt("DAY", DateTime.Now.Day);
            PlayerPrefs.SetInt("HOUSE", DateTime.Now.Hour);
            PlayerPrefs.SetInt("MINUE", DateTime.Now.Minute);
            PlayerPrefs.SetInt("SECOND", DateTime.Now.Second);
            PlayerPrefs.Save();
           
        }
        // Rebuilt from the saved local-time fields, so the countdown continues across restarts.
        timeNowData = new DateTime(PlayerPrefs.GetInt("YEAR"), PlayerPrefs.GetInt("MONTH"), PlayerPrefs.GetInt("DAY"),
                                     PlayerPrefs.GetInt("HOUSE"), PlayerPrefs.GetInt("MINUE"), PlayerPrefs.GetInt("SECOND"));

        checkMinues = PlayerPrefs.GetInt("TIMEADS");

    }
    void ResetTime()
    {
        PlayerPrefs.SetInt("YEAR", DateTime.Now.Year);
        PlayerPrefs.SetInt("MONTH", DateTime.Now.Month);
        PlayerPrefs.SetInt("DAY", DateTime.Now.Day);
        PlayerPrefs.SetInt("HOUSE", DateTime.Now.Hour);
        PlayerPrefs.SetInt("MINUE", DateTime.Now.Minute);
        PlayerPrefs.SetInt("SECOND", DateTime.Now.Second);
        PlayerPrefs.SetInt("TIMEADS", 29);
        PlayerPrefs.Save();

        timeNowData = new DateTime(PlayerPrefs.GetInt("YEAR"), PlayerPrefs.GetInt("MONTH"), PlayerPrefs.GetInt("DAY"),
                                  PlayerPrefs.GetInt("HOUSE"), PlayerPrefs.GetInt("MINUE"), PlayerPrefs.GetInt("SECOND"));

        checkMinues = PlayerPrefs.GetInt("TIMEADS");

    }
    public void GetTime()
    {
        // If checkMinues goes below zero, Update treats the gift as ready at once.
        checkMinues -= 6;
        PlayerPrefs.SetInt("TIMEADS", PlayerPrefs.GetInt("TIMEADS") - 6);
        PlayerPrefs.Save();
        adsbtn.SetActive(false);
        // SetDelay checks adsbtn at 2–6 s, and each time it is still inactive it schedules
        // SetADSbtn 4 s later.
        Invoke("SetADSbtn", 2f);
        Invoke("SetDelay", 2f);
        Invoke("SetDelay", 3f);
        Invoke("SetDelay", 4f);
        Invoke("SetDelay", 5f);
        Invoke("SetDelay", 6f);
    }
    public void GetADS()
    {
    }

}
