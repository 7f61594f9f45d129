/*
 * Keeps one instance alive across scene loads and, on ShowAD, uses Unity's Java bridge to call a
 * ShowAD method on the current Android activity.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
    public static AdManager Instance;
    // Start is called before the first frame update
    void Start()
    {
        if (Instance == null)
        {
            // The first copy to start claims Instance and is kept across scene loads; any later
            // copy destroys its own GameObject.
            Instance = this;
            DontDestroyOnLoad(this);
        }
        else

        {
            Destroy(this.gameObject);
        }
    }

    public void ShowAD()
    {
        Debug.Log("-------------广告-------------");
        using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        using (AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            currentActivity.Call("ShowAD");
        }

    }

}
