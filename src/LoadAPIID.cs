/*
 * Downloads a JSON configuration from linkId at Start and uses it to choose which set of main-menu
 * buttons UImanagerMain shows. The ISLOAD and LEVEL values from MAIN are kept in isLoad and isLv.
 * A PlayerPrefs flag, LOADMAIN, records an ISLOAD of 1 so that later launches skip that check and
 * start with isChangeLv set. BackHome applies the stored choice again 0.1 s later.
 */
using Alledor.MiniJSONlordavio;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LoadAPIID : MonoBehaviour
{
    public static LoadAPIID instance;
    string checkStr;
    public string linkId;
    public bool isChangeLv;
    public bool isShowbtnADS;

    private void Awake()
    {
    }

    // Use this for initialization
    void Start()
    {
        instance = this;
        isChangeLv = false;
        isShowbtnADS = false;
        // Restores the earlier outcome so isChangeLv is already true before the download finishes.
        if (PlayerPrefs.GetInt("LOADMAIN") == 1)
        {
            isChangeLv = true;
        }
        StartCoroutine(GetDataInternet());
    }
    
    public IEnumerator GetDataInternet()
    {
        WWW w = new WWW(linkId);
        yield return w;

        if (w.error == null)
        {
            checkStr = w.text;
            // The JSON must contain MAIN, TESTER and ADMOD; the dictionary indexer throws on a
            // missing key, which ends the coroutine at that point.
            var dict = Json.Deserialize(checkStr) as Dictionary<string, object>;
            Dictionary<string, object> dataShow = (Dictionary<string, object>)dict["MAIN"];
            // Settings are applied only when TESTER is "0"; any other value leaves every flag
            // unchanged.
            if (dict["TESTER"].ToString() == "0")
            {
                // ISLOAD is read only while LOADMAIN is 0. After it has been saved as 1, isLoad
                // stays "x" in later sessions and BackHomeDelay does nothing.
                if (PlayerPrefs.GetInt("LOADMAIN") == 0)
                {
                    isLoad = dataShow["ISLOAD"].ToString();
                    if (isLoad == "1")
                    {
                        UImanagerMain.instance.ChangeBtn();
                        isLv = dataShow["LEVEL"].ToString();
                        PlayerPrefs.SetInt("LOADMAIN", 1);
                        if (isLv == "1")
                        {
                            isChangeLv = true;
                        }
                    }
                    else
                    {
                        UImanagerMain.instance.ChangeBtnTest();
                    }

                }

                if (dataShow["BTNVIDEO"].ToString() == "1")
                {
                    isShowbtnADS = true;
                }
                Dictionary<string, object> ADMODE = (Dictionary<string, object>)dict["ADMOD"];
                Dictionary<string, object> DATA = (Dictionary<string, object>)ADMODE["DATA"];
                Dictionary<string, object> SETTING = (Dictionary<string, object>)DATA["SETTING"];
                Debug.Log(ADMODE["ISLOAD"].ToString());
            }
        }

    }
    public void BackHome()
    {
        Invoke("BackHomeDelay", 0.1f);
    }
    private void BackHomeDelay()
    {
        if (isLoad == "1")
        {
            UImanagerMain.instance.ChangeBtn();
            if (isLv == "1")
            {
                isChangeLv = true;
            }
        }
        else if (isLoad != "x")
        {
            UImanagerMain.instance.ChangeBtnTest();
        }
            
    }
    string isLoad = "x";
    string isLv;
}
