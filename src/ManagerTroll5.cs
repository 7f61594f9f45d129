/*
 * Launches ball on a numbered choice. KichBan adds a Rigidbody2D, sets its drag and RotayBall
 * flags for that choice, and passes ball to Playerlv3.OnPush. Start publishes the instance and
 * schedules DelayCall after 0.5 s.
 */
using UnityEngine;

public class ManagerTroll5 : MonoBehaviour
{
    [SerializeField] public static ManagerTroll5 instance;
    [SerializeField] public Playerlv3 player;
    [SerializeField] public GameObject ball, boxCheckJump;

    void Start()
    {
        instance = this;

        Invoke("DelayCall", 0.5f);

    }
    void DelayCall()
    {

        if (Managerlv.instance.AdModStyle == Mod.story)
        {
            Uimanager.instance.OnOnCompleteStartStory();
        }

    }
    //Kich ban
    public void KichBan(int kb)
    {

        switch (kb)
        {
            case 1:
                // Case 1 keeps the default drag of 0; cases 2 to 5 use 0.5.
                ball.AddComponent<Rigidbody2D>();
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                // Cases 3 and 4 set isKickBall, while case 5 sets isKickBallDie instead; ball
                // needs a RotayBall component for these cases.
                ball.GetComponent<RotayBall>().isKickBall = true;
                player.OnPush(ball);
                break;
            case 4:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBall = true;
                // Only case 4 activates boxCheckJump.
                boxCheckJump.SetActive(true);
                player.OnPush(ball);
                break;
            case 5:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().drag = 0.5f;
                ball.GetComponent<RotayBall>().isKickBallDie = true;
                player.OnPush(ball);
                break;
        }

    }


    void Update()
    {

    }
}
