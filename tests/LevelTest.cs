// Shared by the level tests: a level opened as the menu leaves it, a tap on a choice, Play, and the
// scenario run with the host's part (LevelPlay) to the result.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public abstract class LevelTest : GameTest
{
    protected LevelTest()
    {
        // The static queue and streak as a new run of the program has them (ManagerTroll1's flag is reset
        // by its Awake).
        Uimanager.lvStory.Clear();
        Uimanager.combo = 0;
    }

    // Opens a level as the menu leaves it: mode 1 story, 2 domino, 3 troll; first run or not; practice.
    protected static Uimanager Open(string scene, int mod, bool isNew = false, bool practice = false)
    {
        PlayerPrefs.SetInt("MOD", mod);
        PlayerPrefs.SetInt("PRACTICE", practice ? 1 : 0);
        PlayerPrefs.SetInt(mod == 2 ? "IS_NEW_DM" : "IS_NEW", isNew ? 1 : 0);
        Host.Start(scene);
        Host.Frame();
        return Uimanager.instance;
    }
    protected static ChooseEnamy Choice(string name)
    {
        return Uimanager.instance.lisUiChoose.Select(c => c.GetComponent<ChooseEnamy>()).First(c => c.taget.name == name);
    }
    // Waits (at most intro seconds) for choosing to open with nobody dead yet, taps the character, taps
    // Play (shown) and runs (at most result seconds) to the result.
    protected static Uimanager PlayPicking(string name, float intro = 60f, float result = 40f)
    {
        Uimanager ui = Uimanager.instance;
        Assert.True(LevelPlay.RunIntro(intro));
        Assert.Null(ui.dieObject);
        Choice(name).OnMouseChoose();
        Assert.True(ui.playBtn.activeInHierarchy);
        ui.OnClickStart();
        Assert.True(LevelPlay.RunScenario(result));
        return ui;
    }
    // Opens the level as the menu leaves it (the mode from the scene's name; a troll scenario set as if
    // drawn), picks, plays to the result, and judges it (Judged).
    protected static Uimanager Plays(string scene, int script, string pick, string dies, float intro = 60f, float result = 40f)
    {
        Open(scene, scene.StartsWith("TrollLv") ? 3 : scene.StartsWith("Level") ? 2 : 1);
        if (script > 0) Managerlv.instance.script = script;
        Uimanager ui = PlayPicking(pick, intro, result);
        Judged(ui, pick, dies);
        return ui;
    }
    // The first death recorded is that character, and the panel shows won when it was the pick, else lost.
    protected static void Judged(Uimanager ui, string pick, string dies)
    {
        Assert.Same(GameObject.Find(dies), ui.dieObject);
        Assert.Equal(pick == dies, Shown(ui.panelResult, 0));
        Assert.Equal(pick != dies, Shown(ui.panelResult, 1));
        Assert.Empty(Host.Errors);
    }
    protected static bool Shown(GameObject panel, int child) { return panel.transform.GetChild(child).gameObject.activeSelf; }
    protected static string Scene() { return SceneManager.GetActiveScene().name; }
}
