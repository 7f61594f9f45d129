/*
 * Sets up and launches ball in response to a numbered choice. KichBan first destroys the
 * ObjectShowInfor instance if there is one. It then gives ball a Rigidbody2D with a mass and drag
 * for each choice and hands it to Playerlv3.OnPush, or for choice 4 hands it to OnKick. OnKickBall
 * adds a body separately and sets its velocity from focore.
 */
using UnityEngine;

public class ManagerTroll3 : MonoBehaviour
{
    [SerializeField] public static ManagerTroll3 instance;
    [SerializeField] public Playerlv3 player;
    [SerializeField] public GameObject ball, boxOnScript3, txtWho;
    [SerializeField] public Vector2 focore;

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
    public void OffObject()
    {
        txtWho.SetActive(false);
    }
    public void KichBan(int kb)
    {

        if (ObjectShowInfor.instance)
        {
            Destroy(ObjectShowInfor.instance.gameObject);
        }
        switch (kb)
        {
            case 1:
                // ball gets its body here, so mass and drag are set on the component just added;
                // case 1 keeps the default drag of 0.
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                player.OnPush(ball);
                break;
            case 2:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                ball.GetComponent<Rigidbody2D>().drag = 2;
                player.OnPush(ball);
                break;
            case 3:
                ball.AddComponent<Rigidbody2D>();
                ball.GetComponent<Rigidbody2D>().mass = 3;
                ball.GetComponent<Rigidbody2D>().drag = 1;
                boxOnScript3.SetActive(true);
                player.OnPush(ball);
                break;
            case 4:
                // No Rigidbody2D is added for case 4; within this class, OnKickBall is the method
                // that adds one.
                player.OnKick(ball);
                break;
        }

    }
    public void OnKickBall()
    {
        ball.AddComponent<Rigidbody2D>();
        ball.GetComponent<Rigidbody2D>().mass = 3;
        ball.GetComponent<Rigidbody2D>().drag = 0;
        // focore is used as the velocity unchanged, so a value of (5, 8) sends the ball up and
        // right at once.
        ball.GetComponent<Rigidbody2D>().velocity = focore;
    }
    void Update()
    {

    }
}
