// The main menu's jobs M1 to M14 (shared/JOBS.md), each played from "Main" as a person would: a tap is
// the call the button makes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public abstract class MenuTest : GameTest
{
    // The menu, loaded and started (also the way back from a level).
    protected static UImanagerMain Menu()
    {
        Host.Start("Main");
        // Host.Start alone does not run the scene; the frame after it sets UImanagerMain.instance.
        Host.Frame();
        return UImanagerMain.instance;
    }
    // A tap that loads a scene: the load takes effect at the end of the frame.
    protected static string Tap(Action tap)
    {
        tap();
        Host.Frame();
        return SceneManager.GetActiveScene().name;
    }
    /// <summary>
    /// Checks the prefix and parses the rest, e.g. "StoryLv44" with "StoryLv" gives 44.
    /// </summary>
    protected static int Number(string scene, string prefix)
    {
        Assert.StartsWith(prefix, scene);
        return int.Parse(scene.Substring(prefix.Length));
    }
    protected static int Pref(string key) { return PlayerPrefs.GetInt(key); }
    /// <summary>
    /// Box reads the text on child 0 of the button's child 1, "Play" or a price; Locked tells
    /// whether the lock, that child's child 1, is shown.
    /// </summary>
    protected static string Box(GameObject button) { return button.transform.GetChild(1).GetChild(0).GetComponent<Text>().text; }
    protected static bool Locked(GameObject button) { return button.transform.GetChild(1).GetChild(1).gameObject.activeSelf; }

    // Requests run on their own threads: frames are stepped in real time until the condition holds.
    protected static bool Wait(Func<bool> condition, double seconds = 5)
    {
        DateTime end = DateTime.Now.AddSeconds(seconds);
        // Frames and 5 ms sleeps alternate until the condition holds or the deadline passes; the
        // final check makes a condition met just at the deadline still count.
        while (!condition() && DateTime.Now < end)
        {
            Host.Frame();
            Thread.Sleep(5);
        }
        return condition();
    }

    // A settings file for LoadAPIID, named by GAME_SETTINGS_URL as the scene reads it.
    protected static void Settings(string json)
    {
        // A fixed name in the temp folder; each call overwrites the file, and the variable gets a
        // file URI to it.
        string path = Path.Combine(Path.GetTempPath(), "game-tests-settings.json");
        File.WriteAllText(path, json);
        Environment.SetEnvironmentVariable("GAME_SETTINGS_URL", new Uri(path).AbsoluteUri);
    }
    /// <summary>
    /// Every switch is on and TESTER is "0"; M11 starts from it and changes only LEVEL.
    /// </summary>
    protected const string SettingsOn = "{\"TESTER\":\"0\",\"MAIN\":{\"ISLOAD\":\"1\",\"LEVEL\":\"1\",\"BTNVIDEO\":\"1\"},\"ADMOD\":{\"ISLOAD\":\"1\",\"DATA\":{\"SETTING\":{}}}}";
}

// A small HTTP server on this machine, used as the proxy: it answers every request 200 and keeps its
// request lines; it stops by itself after 10 s.
sealed class LocalServer : IDisposable
{
    /// <summary>
    /// Port 0 lets the system pick a free port; Url reads the one chosen, so it is only meaningful
    /// after Start.
    /// </summary>
    readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    /// <summary>
    /// Written from the server task and read by tests, so both sides lock it.
    /// </summary>
    public readonly List<string> requests = new List<string>();
    public string Url { get { return "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port; } }

    public LocalServer()
    {
        listener.Start();
        // Stopping the listener makes the pending accept throw; the catch below then ends the
        // loop, so the task never outlives the server.
        Task.Delay(10000).ContinueWith(_ => listener.Stop());
        Task.Run(async () =>
        {
            try
            {
                while (true)
                    using (TcpClient client = await listener.AcceptTcpClientAsync())
                    {
                        NetworkStream stream = client.GetStream();
                        var reader = new StreamReader(stream);
                        string line = await reader.ReadLineAsync();
                        lock (requests) requests.Add(line);
                        // The headers are read up to the blank line that ends them and dropped;
                        // only the request line is kept.
                        while (!string.IsNullOrEmpty(await reader.ReadLineAsync())) { }
                        // A fixed 200 reply whose two-byte body "ok" matches its Content-Length,
                        // with Connection: close.
                        await stream.WriteAsync(Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Length: 2\r\nConnection: close\r\n\r\nok"));
                    }
            }
            catch (Exception) { }
        });
    }
    /// <summary>
    /// Stops the listener at once, before the 10 s timer, which the end of M12's using block relies
    /// on.
    /// </summary>
    public void Dispose() { listener.Stop(); }
}

public class MenuTests : MenuTest
{
    [Fact]
    public void M1_FirstLaunchAndMenu()
    {
        UImanagerMain menu = Menu();
        // A first launch sets 70 coins, best combos of 0, story level 1 free, story level 2 at
        // 1000 to 2600, domino level 30 at 500 to 1500, and a name of six lowercase letters.
        Assert.Equal(70, Pref("COIN"));
        Assert.Equal("70", menu.coinsTxt.text);
        Assert.Equal("故事模式: 0", menu.bestComBoSTR.text);
        Assert.Equal("多米诺模式: 0", menu.bestComBoDM.text);
        Assert.Equal(0, Pref("LOCKLVSTORY1"));
        Assert.InRange(Pref("LOCKLVSTORY2"), 1000, 2600);
        Assert.InRange(Pref("LOCKLV30"), 500, 1500);
        Assert.Matches("^[a-z]{6}$", PlayerPrefs.GetString("NAME"));
        Assert.False(menu.btnKey.activeSelf);
        Assert.False(menu.btnDominoMod.GetComponent<Button>().interactable);

        Tap(menu.LoadLvStory);
        // Values written while in the level show which the menu resets on return (HEART to 2,
        // PRACTICE to 0) and which it only shows (the best combos).
        PlayerPrefs.SetInt("HEART", 0);
        PlayerPrefs.SetInt("PRACTICE", 1);
        PlayerPrefs.SetInt("MAX_COMBO_STORY", 12);
        PlayerPrefs.SetInt("MAX_COMBO_DOMINO", 3);
        menu = Menu();
        Assert.Equal(2, Pref("HEART"));
        Assert.Equal(0, Pref("PRACTICE"));
        Assert.Equal("故事模式: 12", menu.bestComBoSTR.text);
        Assert.Equal("多米诺模式: 3", menu.bestComBoDM.text);
        // After one played run the key button shows and the domino button turns interactable,
        // white, with its child 2 hidden.
        Assert.True(menu.btnKey.activeSelf);
        Assert.True(menu.btnDominoMod.GetComponent<Button>().interactable);
        Assert.Equal(Color.white, menu.btnDominoMod.transform.GetChild(0).GetComponent<Text>().color);
        Assert.False(menu.btnDominoMod.transform.GetChild(2).gameObject.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M2_StoryMode()
    {
        UImanagerMain menu = Menu();
        PlayerPrefs.SetInt("COIN", 10);
        Assert.Equal("StoryLv17", Tap(menu.LoadLvStory));
        // The first story run loads StoryLv17 and raises coins from 10 back to 70, with MOD 1 and
        // IS_NEW 1.
        Assert.Equal(70, Pref("COIN"));
        Assert.Equal(1, Pref("MOD"));
        Assert.Equal(1, Pref("IS_NEW"));

        menu = Menu();
        PlayerPrefs.SetInt("COIN", 10);
        PlayerPrefs.SetInt("DATA0", 5);
        PlayerPrefs.SetInt("DATA59", 44);
        // Either filled slot may be picked, so both scenes are accepted; coins stay 10 and IS_NEW
        // is 0 on this second run.
        Assert.Contains(Tap(menu.LoadLvStory), new[] { "StoryLv5", "StoryLv44" });
        Assert.Equal(10, Pref("COIN"));
        Assert.Equal(0, Pref("IS_NEW"));

        menu = Menu();
        PlayerPrefs.DeleteKey("DATA0");
        PlayerPrefs.DeleteKey("DATA59");
        // With the slots cleared the level still falls in 1 to 60.
        Assert.InRange(Number(Tap(menu.LoadLvStory), "StoryLv"), 1, 60);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M3_DominoMode()
    {
        UImanagerMain menu = Menu();
        PlayerPrefs.SetInt("COIN", 10);
        Assert.Equal("Level1", Tap(menu.LoadLvDomino));
        // The first domino run loads Level1 and raises coins to 70, with MOD 2.
        Assert.Equal(70, Pref("COIN"));
        Assert.Equal(2, Pref("MOD"));

        menu = Menu();
        PlayerPrefs.SetInt("DATADOMINO3", 17);
        PlayerPrefs.SetInt("DATADOMINO39", 40);
        Assert.Contains(Tap(menu.LoadLvDomino), new[] { "Level17", "Level40" });
        // On later domino runs either filled slot may be picked and IS_NEW_DM is 0; with both
        // cleared the level falls in 1 to 40.
        Assert.Equal(0, Pref("IS_NEW_DM"));

        menu = Menu();
        PlayerPrefs.DeleteKey("DATADOMINO3");
        PlayerPrefs.DeleteKey("DATADOMINO39");
        Assert.InRange(Number(Tap(menu.LoadLvDomino), "Level"), 1, 40);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M4_TrollMode()
    {
        UImanagerMain menu = Menu();
        Assert.Equal("TrollLv1", Tap(menu.LoadLvCrz));
        Assert.Equal(3, Pref("MOD"));
        // The first troll run loads TrollLv1 with IS_NEW 1; later runs pick from 1 to 11 with
        // IS_NEW 0.
        Assert.Equal(1, Pref("IS_NEW"));

        menu = Menu();
        Assert.InRange(Number(Tap(menu.LoadLvCrz), "TrollLv"), 1, 11);
        Assert.Equal(0, Pref("IS_NEW"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M5_LevelList()
    {
        UImanagerMain menu = Menu();
        menu.OpenList(true);
        Assert.True(menu.panelLis.activeSelf);
        Assert.Equal("故事模式", menu.panelMenuStory.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Level select-Story mod", menu.textShowOnList.text);
        menu.ChooseModOpenList();
        Assert.False(menu.panelMenuStory.activeSelf);
        Assert.True(menu.panelLislevelStory.transform.parent.gameObject.activeSelf);
        Assert.False(menu.panelLislevel.transform.parent.gameObject.activeSelf);
        Assert.Equal(30, menu.btnLevelStory.Count);
        Assert.Equal("1", menu.btnLevelStory[0].transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Play", Box(menu.btnLevelStory[0]));
        Assert.False(Locked(menu.btnLevelStory[0]));
        Assert.Equal("30", menu.btnLevelStory[29].transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(Pref("LOCKLVSTORY30").ToString(), Box(menu.btnLevelStory[29]));
        // Story level 30 shows its saved price in the box and the lock on.
        Assert.True(Locked(menu.btnLevelStory[29]));

        menu.OpenList(false);
        Assert.Equal("多米诺模式", menu.panelMenuStory.transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("Level select-Domino mod", menu.textShowOnList.text);
        menu.ChooseModOpenList();
        Assert.True(menu.panelLislevel.transform.parent.gameObject.activeSelf);
        Assert.False(menu.panelLislevelStory.transform.parent.gameObject.activeSelf);
        Assert.Equal(30, menu.btnLevel.Count);
        Assert.Equal("关卡 1", menu.btnLevel[0].transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal("开始游戏", Box(menu.btnLevel[0]));
        Assert.Equal("关卡 5", menu.btnLevel[4].transform.GetChild(0).GetComponent<Text>().text);
        Assert.Equal(Pref("LOCKLV5").ToString(), Box(menu.btnLevel[4]));
        // Domino buttons read "关卡 n"; level 5 shows its price from LOCKLV5 and is locked.
        Assert.True(Locked(menu.btnLevel[4]));

        Assert.Equal("Level1", Tap(() => menu.PlayPractice(menu.btnLevel[0])));
        Assert.Equal(2, Pref("MOD"));
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M6_PlayOrBuyFromTheList()
    {
        UImanagerMain menu = Menu();
        PlayerPrefs.SetInt("COIN", 5000);
        menu.OpenList(true);
        menu.ChooseModOpenList();
        int price = Pref("LOCKLVSTORY2");
        menu.PlayPractice(menu.btnLevelStory[1]);
        // Buying takes the price at once, clears the lock, shows "Play" and a "-price" label; the
        // scene follows within a second as a practice run.
        Assert.Equal(5000 - price, Pref("COIN"));
        Assert.Equal(0, Pref("LOCKLVSTORY2"));
        Assert.Equal("Play", Box(menu.btnLevelStory[1]));
        Assert.True(menu.coinsAdd.gameObject.activeSelf);
        Assert.Equal("-" + price, menu.coinsAdd.text);
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "StoryLv2", 1f));
        Assert.Equal(1, Pref("PRACTICE"));

        menu = Menu();
        menu.OpenList(false);
        menu.ChooseModOpenList();
        int coins = Pref("COIN"), price5 = Pref("LOCKLV5");
        menu.PlayPractice(menu.btnLevel[4]);
        Assert.True(Host.RunUntil(() => SceneManager.GetActiveScene().name == "Level5", 1f));
        Assert.Equal(coins - price5, Pref("COIN"));

        menu = Menu();
        menu.OpenList(false);
        menu.ChooseModOpenList();
        // A bought level loads within one frame and charges nothing more.
        Assert.Equal("Level5", Tap(() => menu.PlayPractice(menu.btnLevel[4])));
        Assert.Equal(coins - price5, Pref("COIN"));

        menu = Menu();
        PlayerPrefs.SetInt("COIN", 100);
        menu.OpenList(true);
        menu.ChooseModOpenList();
        // With 100 coins story level 3 is not bought: the scene stays Main, the not-enough-money
        // panel shows and coins stay 100.
        Assert.Equal("Main", Tap(() => menu.PlayPractice(menu.btnLevelStory[2])));
        Assert.True(menu.showNotInoughMoney.activeSelf);
        Assert.Equal(100, Pref("COIN"));
        Assert.Empty(Host.Errors);

        Host.Restart();
        // The purchases outlive a restart.
        Assert.Equal(0, Pref("LOCKLVSTORY2"));
        Assert.Equal(0, Pref("LOCKLV5"));
    }

    [Fact]
    public void M7_PlayNowFromTheList()
    {
        UImanagerMain menu = Menu();
        PlayerPrefs.SetInt("DATA2", 7);
        PlayerPrefs.SetInt("DATA29", 30);
        menu.OpenList(true);
        // Play now in the story list picks one of the filled slots DATA2 and DATA29.
        Assert.Contains(Tap(menu.ChooseModPlayNow), new[] { "StoryLv7", "StoryLv30" });

        menu = Menu();
        menu.OpenList(false);
        Assert.InRange(Number(Tap(menu.ChooseModPlayNow), "Level"), 1, 30);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M8_ShopAndRemoveAds()
    {
        UImanagerMain menu = Menu();
        Transform tabs = menu.shop.transform.GetChild(2);
        menu.ShopSetting(1);
        Assert.True(tabs.gameObject.activeSelf);
        Assert.True(tabs.GetChild(0).gameObject.activeSelf);
        Assert.False(tabs.GetChild(1).gameObject.activeSelf);
        menu.ShopSetting(2);
        Assert.False(tabs.GetChild(0).gameObject.activeSelf);
        // ShopSetting shows the tab matching its number and hides the other.
        Assert.True(tabs.GetChild(1).gameObject.activeSelf);

        Assert.True(menu.removeads.activeSelf);
        menu.BuyRemoveADS();
        Assert.False(menu.removeads.activeSelf);
        Host.Restart();
        Scenes.Install();
        // The purchase hides the remove-ads button and it stays hidden after a restart.
        Assert.False(Menu().removeads.activeSelf);

        PlayerPrefs.DeleteKey("REMOVEADS");
        menu = Menu();
        menu.RestorePurchases();
        // Restoring writes REMOVEADS = 1 again and hides the button.
        Assert.Equal(1, Pref("REMOVEADS"));
        Assert.False(menu.removeads.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M9_RatingAndTimeStop()
    {
        UImanagerMain menu = Menu();
        menu.TimeStop(true);
        Assert.Equal(0f, Time.timeScale);
        menu.Rating();
        // With time stopped, 2 s pass without the rating panel showing.
        Host.Run(2f);
        Assert.False(menu.ratingPanel.activeSelf);
        menu.TimeStop(false);
        Assert.Equal(1f, Time.timeScale);
        Host.Run(1.4f);
        Assert.False(menu.ratingPanel.activeSelf);
        Host.Run(0.2f);
        // After resuming, the panel is still hidden at 1.4 s and shown by 1.6 s.
        Assert.True(menu.ratingPanel.activeSelf);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M10_FreeKeyGift()
    {
        UImanagerMain menu = Menu();
        TimeDelayGetKey key = TimeDelayGetKey.instance;
        Text label = key.gift.GetComponent<Text>();
        Host.Frame();
        // After one frame the countdown reads 29:58 or 29:59, so the gift is not yet ready.
        Assert.Matches("^29 : 5[89]$", label.text);

        key.GetGift();
        Host.Frame();
        Assert.Equal(Color.red, label.color);
        Assert.StartsWith("距离下次领取还有", label.text);
        // A claim before the countdown ends turns the label red, shows the waiting text and pays
        // nothing.
        Assert.Equal(70, Pref("COIN"));

        for (int i = 0; i < 5; i++) key.GetTime();
        // Five GetTime calls bring TIMEADS from 29 to 29 - 30 = -1, i.e. 6 per call.
        Assert.Equal(29 - 30, Pref("TIMEADS"));
        Host.Frame();
        Assert.True(key.isGift);
        Assert.True(key.GetComponent<Animator>().GetBool("show"));
        Assert.False(key.adsbtn.activeSelf);
        Host.Frame();
        // With TIMEADS below zero the gift is ready: the animator shows it, the ads button hides
        // and the label reads 00 : 00.
        Assert.Equal("00 : 00", label.text);

        key.GetGift();
        // The claim pays 30 (70 to 100), sets TIMEADS back to 29, hides the gift, spawns a key
        // particle and plays the key sound; the coin label follows 0.5 s later.
        Assert.Equal(100, Pref("COIN"));
        Assert.Equal(29, Pref("TIMEADS"));
        Assert.False(key.GetComponent<Animator>().GetBool("show"));
        Assert.NotNull(GameObject.Find("KeyParticle(Clone)"));
        Assert.True(SoundManager.instance.key.isPlaying);
        Host.Run(0.5f);
        Assert.Equal("100", menu.coinsTxt.text);
        Assert.Matches("29 : 5[89]$", label.text);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M11_RemoteSettings()
    {
        // A LEVEL other than "1" leaves the level change off: the first story run opens on 17.
        Settings(SettingsOn.Replace("\"LEVEL\":\"1\"", "\"LEVEL\":\"0\""));
        UImanagerMain menu = Menu();
        // LOADMAIN turns 1 once the settings have been read.
        Assert.True(Wait(() => Pref("LOADMAIN") == 1));
        Assert.False(LoadAPIID.instance.isChangeLv);
        Assert.Equal("StoryLv17", Tap(menu.LoadLvStory));

        // Clearing every key makes the next story run a first run again.
        PlayerPrefs.DeleteAll();
        Settings(SettingsOn);
        Scenes.Install();
        menu = Menu();
        LoadAPIID api = LoadAPIID.instance;
        Assert.True(Wait(() => Pref("LOADMAIN") == 1));
        // With LEVEL "1" the level change and the video button are on, and the first story run
        // opens on 33 instead of 17.
        Assert.True(api.isChangeLv);
        Assert.True(api.isShowbtnADS);

        // Back on the menu from a level, BackHome applies LEVEL again after 0.1 s (cleared here to see it).
        Assert.Equal("StoryLv33", Tap(menu.LoadLvStory));
        api.isChangeLv = false;
        api.BackHome();
        SceneManager.LoadScene("Main");
        Host.Run(0.06f);
        // At 0.06 s BackHome has not yet set the flag; by 0.12 s it has.
        Assert.False(api.isChangeLv);
        Host.Run(0.06f);
        Assert.True(api.isChangeLv);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M12_Leaderboards()
    {
        using (var server = new LocalServer())
        {
            // Requests go through the local server as a proxy, which answers all of them with 200.
            Environment.SetEnvironmentVariable("HTTP_PROXY", server.Url);
            PlayerPrefs.SetInt("MAX_COMBO_STORY", 7);
            PlayerPrefs.SetInt("MAX_COMBO_DOMINO", 4);
            Menu();
            // DM_BEST is waited for; then both best combos are checked as posted, 7 and 4.
            Assert.True(Wait(() => Social.scores.ContainsKey("DM_BEST")));
            Assert.Equal(7, Social.scores["STR_BEST"]);
            Assert.Equal(4, Social.scores["DM_BEST"]);
            // The server thread may still be adding lines, so the list is read under its lock.
            lock (server.requests) Assert.Contains(server.requests, r => r.StartsWith("GET http://google.com/"));
        }
        PlayerPrefs.SetInt("MAX_COMBO_STORY", 9);
        LeaderboardController.Instance.showLeaderBoardsUI();
        // Opening the leaderboard view posts the saved best again, now 9, after the server has
        // stopped.
        Assert.Equal(9, Social.scores["STR_BEST"]);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M13_Ads()
    {
        Menu();
        AdManager ads = AdManager.Instance;
        Tap(UImanagerMain.instance.LoadLvStory);
        Assert.True(ads && ads == AdManager.Instance);
        Host.Start("Main");
        // Starting Main again creates a second AdManager; after one frame only the first one is
        // left and it is still the instance.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(go => go.name == "AdManager"));
        Host.Frame();
        Assert.Same(ads.gameObject, GameObject.FindGameObjectsWithTag("Untagged").Single(go => go.name == "AdManager"));
        Assert.Same(ads, AdManager.Instance);

        AdManager.Instance.ShowAD();
        // ShowAD makes exactly one call on the Android object.
        Assert.Equal(new[] { "ShowAD" }, AndroidJavaObject.calls);
        Assert.Empty(Host.Errors);
    }

    [Fact]
    public void M14_Tools()
    {
        if (Directory.Exists("ScreenshotFolder")) Directory.Delete("ScreenshotFolder", true);
        UImanagerMain menu = Menu();
        // Starting the menu creates ScreenshotFolder.
        Assert.True(Directory.Exists("ScreenshotFolder"));
        Cmh cmh = GameObject.Find("Cmh").GetComponent<Cmh>();
        Assert.Empty(ScreenCapture.requested);
        cmh.snap = true;
        Host.Frame();
        // Setting snap asks for one capture on the next frame, named by the frame count padded to
        // four digits, e.g. frame 37 gives "0037 shot.png"; snap is then cleared.
        Assert.Equal(new[] { string.Format("ScreenshotFolder/{0:D04} shot.png", Time.frameCount) }, ScreenCapture.requested);
        Assert.False(cmh.snap);

        FPS fps = GameObject.Find("FPS").GetComponent<FPS>();
        Host.Run(1f);
        // After one second of frames the FPS text reads 50.
        Assert.Equal("50", fps.SHOW.text);
        menu.TimeStop(true);
        Assert.Equal("Main", Tap(fps.ReLoadPlay));
        Assert.Equal(1f, Time.timeScale);
        // Reloading returns to Main with time scale 1, and the old menu object is destroyed, so it
        // tests false.
        Assert.False(menu);
        Assert.Empty(Host.Errors);
    }
}
