/*
 * Decides at scene load which game mode and level is running, and starts that level's scripted
 * sequence when OnPlay is called. Awake reads the mode from the MOD key and the practice flag from
 * PRACTICE, takes the level number from the end of the active scene's name and picks a random
 * script variant; OnPlay passes that variant on only in troll mode. OnPlay routes by mode and
 * level to a Story, ManagerTroll or DominoLevelManager singleton, so that object's static instance
 * must be set before OnPlay runs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Managerlv : MonoBehaviour {
    /// <summary>
    /// Holds the variant chosen in Awake. It stays 0 for level numbers the Awake switch does not
    /// list, and level 27 always gets 4.
    /// </summary>
    public int script;
    public static Managerlv instance;
    public bool isTroll;
    public int ValueLevel;
    public Mod AdModStyle;
    public bool isPractice=false;
    void Awake()
    {
        // instance is set in Awake so that Start methods and delayed calls elsewhere, such as the
        // DelayCall methods that read AdModStyle, find it already assigned.
        instance = this;
        // GetInt returns 0 for a missing key. If MOD is not 1, 2 or 3, no case assigns, and
        // AdModStyle keeps the zero value of its enum type.
        switch(PlayerPrefs.GetInt("MOD"))
        {
            case 1:AdModStyle = Mod.story;break;
            case 2:AdModStyle = Mod.domino;break;
            case 3:AdModStyle = Mod.troll;break;
        }
        if (PlayerPrefs.GetInt("PRACTICE") == 1)
        {
            isPractice = true;
        }
        else
        {
            isPractice = false;
        }
        // The level number is whatever follows a fixed prefix in the scene name. Story and troll
        // scenes drop 7 characters and domino scenes drop 5, so a 7-character prefix followed by
        // "12" gives ValueLevel 12. A name shorter than the prefix makes Substring throw, and a
        // non-numeric remainder makes int.Parse throw.
        string scrName = SceneManager.GetActiveScene().name;
        string Myremoved = string.Empty;
        // If the mode matches none of these cases, Myremoved stays empty and int.Parse throws a
        // FormatException.
        switch (AdModStyle)
        {
            case Mod.story:
                Myremoved = scrName.Substring(7);
                break;
            case Mod.troll: Myremoved = scrName.Substring(7); break;
            case Mod.domino:
                // The component is added only when absent, so a domino scene always ends up with
                // exactly one DominoLevelManager on this object.
                if(!GetComponent<DominoLevelManager>())
                {
                    gameObject.AddComponent<DominoLevelManager>();
                }
                Myremoved = scrName.Substring(5);
                break;
        }
        ValueLevel = int.Parse(Myremoved);

        // The integer Random.Range excludes its upper bound. Range(1, 5) gives 1 to 4, Range(1, 7)
        // gives 1 to 6, and Range(1, 2) always gives 1. Each range sets how many variants that
        // level's troll manager can be given; level 1's range of 1 to 4 matches the four cases in
        // ManagerTroll1.DelayStart.
        switch (ValueLevel)
        {
            case 1:
                script = Random.Range(1, 5);
                break;
            case 2:
                script = Random.Range(1, 5);
                break;
            case 3:
                script = Random.Range(1, 5);
                break;
            case 4:
                script = Random.Range(1, 6);
                break;
            case 5:
                script = Random.Range(1, 6);
                break;
            case 6:
                script = Random.Range(1, 6);
                break;
            case 7:
                script = Random.Range(1, 3);
                break;
            case 8:
                script = Random.Range(1,4);
                break;
            case 9:
                script = Random.Range(1, 5);
                break;
            case 10:
                script = Random.Range(1, 4);
                break;
            case 11:
                script = Random.Range(1, 7);
                break;
            case 12:
                script = Random.Range(1, 2);
                break;
            case 27:
                script = 4;
                break;
        }
        Debug.Log(script);

    }
    void Start () {
    }
    /// <summary>
    /// Sets Uimanager's isStopDiethEffct flag before any level starts.
    /// </summary>
    public void OnPlay()
    {
        Uimanager.instance.isStopDiethEffct = true;
        switch (AdModStyle)
        {
            case Mod.story:
                // Every story level from 1 to 60 has a case, and any other number starts nothing.
                // Levels 1 to 3 and 42 use KichBan without an argument. Several levels reuse other
                // levels' objects with fixed variants: 20 and 32 both start ManagerTroll8 variant
                // 5, 34 and 35 both start ManagerTroll4 variant 6, 29 and 40 both start
                // ManagerTroll6 variant 1, and 33 replays Story14.
                switch (ValueLevel)
                {
                    case 1:
                        Story1.instance.KichBan();
                        break;
                    case 2:
                        Story2.instance.KichBan();
                        break;
                    case 3:
                        Story3.instance.KichBan();
                        break;
                    case 4:
                        Story4.instance.Play();
                        break;
                    case 5:
                        Story5.instance.Play();
                        break;
                    case 6:
                        Story6.instance.Play();
                        break;
                    case 7:
                        Story7.instance.Play();
                        break;
                    case 8:
                        Story8.instance.Play();
                        break;
                    case 9:
                        Story9.instance.Play();
                        break;
                    case 10:
                        Story10.instance.Play();
                        break;
                    case 11:
                        Story11.instance.Play();
                        break;
                    case 12:
                        Story12.instance.Play();
                        break;
                    case 13:
                        Story13.instance.Play();
                        break;
                    case 14:
                        Story14.instance.Play();
                        break;
                    case 15:
                        Story15.instance.Play();
                        break;
                    case 16:
                        Story16.instance.Play();
                        break;
                    case 17:
                        Story17.instance.Play();
                        break;
                    case 18:
                        Story18.instance.Play();
                        break;
                    case 19:
                        Story19.instance.Play();
                        break;
                    case 20:
                        ManagerTroll8.instance.KichBan(5);
                        break;
                    case 21:
                        ManagerTroll2.instance.StartGame(1);
                        break;
                    case 22:
                        ManagerTroll11.instance.KichBan(4);
                        break;
                    case 23:
                        ManagerTroll1.instance.StartGame(1);
                        break;
                    case 24:
                        ManagerTroll8.instance.KichBan(4);
                        break;
                    case 25:
                        ManagerTroll9.instance.KichBan(1);
                        break;
                    case 26:
                        ManagerTroll3.instance.KichBan(1);
                        break;
                    case 27:
                        ManagerTroll4.instance.KichBan(1);
                        break;
                    case 28:
                        ManagerTroll5.instance.KichBan(1);
                        break;
                    case 29:
                        ManagerTroll6.instance.KichBan(1);
                        break;
                    case 30:
                        ManagerTroll10.instance.KichBan(1);
                        break;
                    case 31:
                        Story31.instance.Play();
                        break;
                    case 32:
                        ManagerTroll8.instance.KichBan(5);
                        break;
                    case 33:
                        Story14.instance.Play();
                        break;
                    case 34:
                        ManagerTroll4.instance.KichBan(6);
                        break;
                    case 35:
                        ManagerTroll4.instance.KichBan(6);
                        break;
                    case 36:
                        Story36.instance.Play();
                        break;
                    case 37:
                        Story37.instance.Play();
                        break;
                    case 38:
                        Story38.instance.Play();
                        break;
                    case 39:
                        Story39.instance.Play();
                        break;
                    case 40:
                        ManagerTroll6.instance.KichBan(1);
                        break;
                    case 41:
                        ManagerTroll6.instance.KichBan(3);
                        break;
                    case 42:
                        Story42.instance.KichBan();
                        break;
                    case 43:
                        Story43.instance.Play();
                        break;
                    case 44:
                        Story44.instance.Play();
                        break;
                    case 45:
                        Story45.instance.Play();
                        break;
                    case 46:
                        Story46.instance.Play();
                        break;
                    case 47:
                        Story47.instance.Play();
                        break;
                    case 48:
                        Story48.instance.Play();
                        break;
                    case 49:
                        Story49.instance.Play();
                        break;

                    case 50:
                        Story50.instance.Play();
                        break;
                    case 51:
                        Story51.instance.Play();
                        break;
                    case 52:
                        // Levels 52 to 55 all go to Story52, and the level number passed here is
                        // the only input that tells them apart.
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 53:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 54:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 55:
                        Story52.instance.Play(ValueLevel);
                        break;
                    case 56:
                        Story56.instance.Play();
                        break;
                    case 57:
                        Story57.instance.Play();
                        break;
                    case 58:
                        Story58.instance.Play();
                        break;
                    case 59:
                        Story59.instance.Play();
                        break;
                    case 60:
                        Story60.instance.Play();
                        break;
                }
                break;
            // Troll levels 1 to 11 each start their own manager with the random variant from
            // Awake; any other level number, including 12, starts nothing here.
            case Mod.troll:
                switch (ValueLevel)
                {
                    case 1:
                        ManagerTroll1.instance.StartGame(script);
                        break;
                    case 2:
                        ManagerTroll2.instance.StartGame(script);
                        break;
                    case 3:
                        ManagerTroll3.instance.KichBan(script);
                        break;
                    case 4:
                        ManagerTroll4.instance.KichBan(script);
                        break;
                    case 5:
                        ManagerTroll5.instance.KichBan(script);
                        break;
                    case 6:
                        ManagerTroll6.instance.KichBan(script);
                        break;
                    case 7:
                        ManagerTroll7.instance.KichBan(script);
                        break;
                    case 8:
                        ManagerTroll8.instance.KichBan(script);
                        break;
                    case 9:
                        ManagerTroll9.instance.KichBan(script);
                        break;
                    case 10:
                        ManagerTroll10.instance.KichBan(script);
                        break;
                    case 11:
                        ManagerTroll11.instance.KichBan(script);
                        break;
                }
                break;
            // Domino mode does not use script; only the parsed level number is passed to
            // LevelScript.
            case Mod.domino:
                DominoLevelManager.instance.LevelScript(ValueLevel);
                break;
        }
    }
}
