// The start's menu part: plays the "Main" menu as a person would (a tap is the call the button makes)
// and prints what the screen shows.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class MenuPlay
{
    public static void Play()
    {
        // The leaderboard asks a fixed address first: unless a proxy is given, it goes to a closed local
        // port and finds no connection.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("HTTP_PROXY")))
            Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:9");
        Scenes.Install();
        bool first = !PlayerPrefs.HasKey("IS_NEW");
        Host.Start("Main");
        Host.Run(1f);
        UImanagerMain menu = UImanagerMain.instance;
        Console.WriteLine((first ? "First launch. " : "") + "Coins " + menu.coinsTxt.text + "; best records: " + menu.bestComBoSTR.text + ", " + menu.bestComBoDM.text);
        Text gift = TimeDelayGetKey.instance.gift.GetComponent<Text>();
        Console.WriteLine("Free key in " + gift.text);
        TimeDelayGetKey.instance.GetGift();
        Host.Frame();
        Console.WriteLine("Asked too early: " + gift.text);

        menu.OpenList(true);
        menu.ChooseModOpenList();
        Console.WriteLine(menu.textShowOnList.text + ":");
        for (int i = 0; i < 4; i++)
        {
            Transform button = menu.btnLevelStory[i].transform;
            bool locked = button.GetChild(1).GetChild(1).gameObject.activeSelf;
            Console.WriteLine("  " + button.GetChild(0).GetComponent<Text>().text + ": " + button.GetChild(1).GetChild(0).GetComponent<Text>().text + (locked ? " coins (locked)" : ""));
        }
        menu.PlayPractice(menu.btnLevelStory[1]);
        Console.WriteLine("Level 2 with " + menu.coinsTxt.text + " coins: " + (menu.showNotInoughMoney.activeSelf ? "not enough money" : "bought"));
        PlayerPrefs.SetInt("COIN", 3000);
        Console.WriteLine("(later, with 3000 coins)");
        menu.PlayPractice(menu.btnLevelStory[1]);
        Console.WriteLine("Level 2 bought: " + menu.coinsAdd.text + ", coins " + menu.coinsTxt.text + "; loads " + Loaded());

        menu = Back();
        menu.OpenList(true);
        menu.ChooseModOpenList();
        menu.PlayPractice(menu.btnLevelStory[0]);
        Console.WriteLine("Level 1 (free) loads " + Loaded());

        menu = Back();
        menu.LoadLvDomino();
        Console.WriteLine("Domino mode loads " + Loaded());
    }

    static string Loaded()
    {
        Host.RunUntil(() => SceneManager.GetActiveScene().name != "Main", 1f);
        return SceneManager.GetActiveScene().name;
    }

    // What a level's back-to-menu button does.
    static UImanagerMain Back()
    {
        SceneManager.LoadScene("Main");
        Host.Run(0.1f);
        return UImanagerMain.instance;
    }
}
