/*
 * Reports two best values stored in PlayerPrefs to the platform leaderboards through Unity's
 * Social API. On Start it requests a fixed web address as a connectivity test, and only if that
 * request succeeds does it authenticate the local user and submit both values. showLeaderBoardsUI
 * opens the leaderboard screen and submits both again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeaderboardController : MonoBehaviour
{
    const string LEADERBOARD_STORY = "STR_BEST";
    const string LEADERBOARD_DOMINO = "DM_BEST";
    private static LeaderboardController instance;

    public static LeaderboardController Instance
    {
        get
        {
            return instance;
        }
    }
    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        StartCoroutine(checkInternetConnection((isConnected) =>
        {
            if (isConnected)
            {
                // The success flag is not read, so both submissions run after any authentication
                // result.
                Social.localUser.Authenticate(success =>
                {
                    // PlayerPrefs.GetInt returns 0 for a missing key, so a player with no saved
                    // record submits 0.
                    SubmitStory(PlayerPrefs.GetInt("MAX_COMBO_STORY"));
                    SubmitDomino(PlayerPrefs.GetInt("MAX_COMBO_DOMINO"));
                });
            }
        }));
    }

    IEnumerator checkInternetConnection(System.Action<bool> action)
    {
        WWW www = new WWW("http://google.com");
        yield return www;
        // Any request error counts as offline.
        if (www.error != null)
        {
            action(false);
        }
        else
        {
            action(true);
        }
    }

    public void showLeaderBoardsUI()
    {
        Social.ShowLeaderboardUI();
        SubmitStory(PlayerPrefs.GetInt("MAX_COMBO_STORY"));
        SubmitDomino(PlayerPrefs.GetInt("MAX_COMBO_DOMINO"));
    }

    public void SubmitStory(int level)
    {
        Social.ReportScore(level, LEADERBOARD_STORY, success =>
        {
        });
    }

    public void SubmitDomino(int score)
    {
        Social.ReportScore(score, LEADERBOARD_DOMINO, success =>
        {
        });
    }
}
