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
        GameObject canvas = Off("Canvas", typeof(RectTransform), typeof(UImanagerMain));
        var menu = canvas.GetComponent<UImanagerMain>();
        menu.coinsTxt = Label(canvas, "Coins");
        menu.coinsAdd = Label(canvas, "CoinsAdd");
        Hidden(menu.coinsAdd.gameObject);
        menu.bestComBoSTR = Label(canvas, "BestStory");
        menu.bestComBoDM = Label(canvas, "BestDomino");
        // The domino mode button stays greyed out, with its lock (child 2), until the first story run.
        menu.btnDominoMod = Child(canvas, "BtnDomino", typeof(Image), typeof(Button));
        menu.btnDominoMod.GetComponent<Button>().interactable = false;
        menu.btnDominoMod.GetComponent<Image>().color = Grey;
        Label(menu.btnDominoMod, "Text").color = Grey;
        Child(menu.btnDominoMod, "Icon", typeof(Image));
        Child(menu.btnDominoMod, "Lock", typeof(Image));
        menu.btnKey = Hidden(Child(canvas, "BtnKey", typeof(Image), typeof(Button)));
        menu.btnADS = Child(canvas, "BtnADS", typeof(Image), typeof(Button));
        menu.removeads = Child(canvas, "BtnRemoveAds", typeof(Image), typeof(Button));

        // The level list panel: the mode menu (Play now / Open list) and the two lists of 30 buttons.
        menu.panelLis = Hidden(Child(canvas, "PanelList"));
        menu.textShowOnList = Label(menu.panelLis, "TextShowOnList");
        menu.panelMenuStory = Hidden(Child(menu.panelLis, "PanelMenu"));
        Label(menu.panelMenuStory, "Title");
        menu.panelLislevel = List(menu.panelLis, "ListDomino");
        menu.panelLislevelStory = List(menu.panelLis, "ListStory");

        menu.showNotInoughMoney = Hidden(Child(canvas, "PanelNotEnoughMoney"));
        menu.ratingPanel = Hidden(Child(canvas, "PanelRating"));
        // The shop: child 2 holds its two tabs (coins, remove ads).
        menu.shop = Hidden(Child(canvas, "Shop"));
        Child(menu.shop, "Background", typeof(Image));
        Child(menu.shop, "Close", typeof(Button));
        GameObject tabs = Hidden(Child(menu.shop, "Tabs"));
        Hidden(Child(tabs, "TabCoins"));
        Hidden(Child(tabs, "TabRemoveAds"));

        // The free key gift: its countdown label, the ad button that takes time off, the key particle prefab.
        GameObject giftKey = Child(canvas, "GiftKey", typeof(Animator));
        Text giftTime = Label(giftKey, "Time");
        GameObject giftAds = Child(giftKey, "BtnAds", typeof(Button));
        if (!keyParticle) keyParticle = Host.Asset("KeyParticle");
        var gift = giftKey.AddComponent<TimeDelayGetKey>();
        gift.gift = giftTime.gameObject;
        gift.adsbtn = giftAds;
        gift.keyPaticall = keyParticle;

        Text fps = Label(canvas, "FPS");
        fps.gameObject.AddComponent<FPS>().SHOW = fps;

        GameObject sound = MakeSoundManager();

        // Kept across loads by AdManager; a later copy (the next visit of Main) removes itself.
        GameObject kept = Off("AdManager", typeof(AdManager));
        // The remote settings: GAME_SETTINGS_URL, else a file that cannot exist (nothing changes).
        kept.AddComponent<LoadAPIID>().linkId = Environment.GetEnvironmentVariable("GAME_SETTINGS_URL") ?? "file:///dev/null/settings.json";
        kept.AddComponent<LeaderboardController>();

        GameObject cmh = Off("Cmh", typeof(Cmh));
        cmh.GetComponent<Cmh>().snap = false;

        foreach (GameObject root in new[] { canvas, sound, kept, cmh }) root.SetActive(true);
    }

    // SoundManager (also in every level scene): a child with an AudioSource for each sound, and each
    // pool's holder with three; the pool lists start empty, as Unity's serializer gives them.
    public static GameObject MakeSoundManager()
    {
        GameObject go = Off("SoundManager", typeof(SoundManager));
        var sound = go.GetComponent<SoundManager>();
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
        GameObject list = Hidden(Child(panel, name));
        GameObject content = Child(list, "Content");
        for (int i = 1; i <= 30; i++)
        {
            GameObject button = Child(content, "Level" + i, typeof(Image), typeof(Button));
            Label(button, "Label");
            GameObject box = Child(button, "Play", typeof(Image));
            Label(box, "Price");
            Child(box, "Lock", typeof(Image));
            Child(box, "Coin", typeof(Image));
        }
        return content;
    }
}
