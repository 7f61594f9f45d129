/*
 * Launches ball through Playerlv3.OnPush on a numbered choice, after destroying the
 * ObjectShowInfor instance if there is one; choice 1 also hides keckcheck. Start only publishes
 * the instance.
 */
using UnityEngine;

public class ManagerTroll7 : MonoBehaviour
{
    [SerializeField] public GameObject playerMain, ball;
    [SerializeField] public Vector2 focore;
    [SerializeField] public static ManagerTroll7 instance;
    [SerializeField] public GameObject keckcheck;
    void Start()
    {
        instance = this;
    }
    //Kich ban
    public void KichBan(int kb)
    {
        if (ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            case 1:
                playerMain.GetComponent<Playerlv3>().OnPush(ball);
                keckcheck.SetActive(false);
                break;
            case 2:
                playerMain.GetComponent<Playerlv3>().OnPush(ball);
                break;
        }

    }
}
