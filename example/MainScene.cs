// The host's part: the "Main" scene's objects (menu), as its scene file would hold them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static LevelScenes;

public static class MainScene
{
    static readonly Color Grey = new Color(0.5f, 0.5f, 0.5f);
    // The key particle prefab: an asset, made once (again after an engine reset).
    static GameObject keyParticle;

    public static void Make()
    {
        // The menu: UImanagerMain and every child it reads.
        var canvas = new GameObject("Canvas", typeof(RectTransform));
        canvas.SetActive(false);
        var menu = canvas.AddComponent<UImanagerMain>();
        menu.coinsTxt = Child(canvas, "Coins", typeof(Text)).GetComponent<Text>();
        menu.coinsAdd = Child(canvas, "CoinsAdd", typeof(Text)).GetComponent<Text>();
        menu.coinsAdd.gameObject.SetActive(false);
        menu.bestComBoSTR = Child(canvas, "BestStory", typeof(Text)).GetComponent<Text>();
        menu.bestComBoDM = Child(canvas, "BestDomino", typeof(Text)).GetComponent<Text>();
        // The domino mode button stays greyed out, with its lock (child 2), until the first story run.
        menu.btnDominoMod = Child(canvas, "BtnDomino", typeof(Image), typeof(Button));
        menu.btnDominoMod.GetComponent<Button>().interactable = false;
        menu.btnDominoMod.GetComponent<Image>().color = Grey;
        Child(menu.btnDominoMod, "Text", typeof(Text)).GetComponent<Text>().color = Grey;
        Child(menu.btnDominoMod, "Icon", typeof(Image));
        Child(menu.btnDominoMod, "Lock", typeof(Image));
        menu.btnKey = Child(canvas, "BtnKey", typeof(Image), typeof(Button));
        menu.btnKey.SetActive(false);
        menu.btnADS = Child(canvas, "BtnADS", typeof(Image), typeof(Button));
        menu.removeads = Child(canvas, "BtnRemoveAds", typeof(Image), typeof(Button));

        // The level list panel: the mode menu (Play now / Open list) and the two lists of 30 buttons.
        menu.panelLis = Child(canvas, "PanelList");
        menu.panelLis.SetActive(false);
        menu.textShowOnList = Child(menu.panelLis, "TextShowOnList", typeof(Text)).GetComponent<Text>();
        menu.panelMenuStory = Child(menu.panelLis, "PanelMenu");
        menu.panelMenuStory.SetActive(false);
        Child(menu.panelMenuStory, "Title", typeof(Text));
        menu.panelLislevel = List(menu.panelLis, "ListDomino");
        menu.panelLislevelStory = List(menu.panelLis, "ListStory");

        menu.showNotInoughMoney = Child(canvas, "PanelNotEnoughMoney");
        menu.showNotInoughMoney.SetActive(false);
        menu.ratingPanel = Child(canvas, "PanelRating");
        menu.ratingPanel.SetActive(false);
        // The shop: child 2 holds its two tabs (coins, remove ads).
        menu.shop = Child(canvas, "Shop");
        menu.shop.SetActive(false);
        Child(menu.shop, "Background", typeof(Image));
        Child(menu.shop, "Close", typeof(Button));
        GameObject tabs = Child(menu.shop, "Tabs");
        tabs.SetActive(false);
        Child(tabs, "TabCoins").SetActive(false);
        Child(tabs, "TabRemoveAds").SetActive(false);

        // The free key gift: its countdown label, the ad button that takes time off, the key particle prefab.
        GameObject giftKey = Child(canvas, "GiftKey", typeof(Animator));
        Text giftTime = Child(giftKey, "Time", typeof(Text)).GetComponent<Text>();
        GameObject giftAds = Child(giftKey, "BtnAds", typeof(Button));
        if (!keyParticle) keyParticle = Host.Asset("KeyParticle");
        var gift = giftKey.AddComponent<TimeDelayGetKey>();
        gift.gift = giftTime.gameObject;
        gift.adsbtn = giftAds;
        gift.keyPaticall = keyParticle;

        GameObject fps = Child(canvas, "FPS", typeof(Text));
        fps.AddComponent<FPS>().SHOW = fps.GetComponent<Text>();

        GameObject sound = MakeSoundManager();

        // Kept across loads by AdManager; a later copy (the next visit of Main) removes itself.
        var kept = new GameObject("AdManager");
        kept.SetActive(false);
        kept.AddComponent<AdManager>();
        // The remote settings: GAME_SETTINGS_URL, else a file that cannot exist (nothing changes).
        kept.AddComponent<LoadAPIID>().linkId = Environment.GetEnvironmentVariable("GAME_SETTINGS_URL") ?? "file:///dev/null/settings.json";
        kept.AddComponent<LeaderboardController>();

        var cmh = new GameObject("Cmh");
        cmh.SetActive(false);
        cmh.AddComponent<Cmh>().snap = false;

        foreach (GameObject root in new[] { canvas, sound, kept, cmh }) root.SetActive(true);
    }

    // SoundManager (also in every level scene): a child with an AudioSource for each sound, and each
    // pool's holder with three; the pool lists start empty, as Unity's serializer gives them.
    public static GameObject MakeSoundManager()
    {
        var go = new GameObject("SoundManager");
        go.SetActive(false);
        var sound = go.AddComponent<SoundManager>();
        foreach (FieldInfo f in typeof(SoundManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(AudioSource)) f.SetValue(sound, Child(go, f.Name, typeof(AudioSource)).GetComponent<AudioSource>());
            else if (f.FieldType == typeof(List<AudioSource>)) f.SetValue(sound, new List<AudioSource>());
            else if (f.FieldType == typeof(Transform))
            {
                GameObject holder = Child(go, f.Name);
                for (int i = 0; i < 3; i++) Child(holder, f.Name + i, typeof(AudioSource));
                f.SetValue(sound, holder.transform);
            }
        }
        return go;
    }

    // A list (held inactive) whose content holds 30 level buttons: child 0 the level label, child 1 the
    // Play/price box with 0 its text, 1 the lock (shown until the list finds the level unlocked), 2 the coin.
    static GameObject List(GameObject panel, string name)
    {
        GameObject list = Child(panel, name);
        list.SetActive(false);
        GameObject content = Child(list, "Content");
        for (int i = 1; i <= 30; i++)
        {
            GameObject button = Child(content, "Level" + i, typeof(Image), typeof(Button));
            Child(button, "Label", typeof(Text));
            GameObject box = Child(button, "Play", typeof(Image));
            Child(box, "Price", typeof(Text));
            Child(box, "Lock", typeof(Image));
            Child(box, "Coin", typeof(Image));
        }
        return content;
    }
}
