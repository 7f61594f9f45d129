/*
 * Reacts to ballUp twice. The first touch launches it upward, makes it heavy and ballDown light,
 * and moves this trigger 2 units down. The second touch throws ballDown and disables this trigger.
 * Enabling it hides obJectUp.
 */
using UnityEngine;

public class BallCheckSC5Lv4 : MonoBehaviour
{
    public GameObject ballDown, ballUp, obJectUp;
    bool isUp = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject == ballUp)
        {
            if (isUp) {
                ballUp.GetComponent<Rigidbody2D>().velocity = new Vector2(0, 10);
                ballUp.GetComponent<Rigidbody2D>().mass = 100;
                ballDown.GetComponent<Rigidbody2D>().mass = 1;
                transform.Translate(0, -2, 0);
                isUp = false;
            }
           else
            {
                // Script 5 throws ballDown right at (5, 10) and clears the player's isMainPlayer
                // flag, script 4 throws it left at (-5, 10), and other values only disable the
                // trigger.
                if (Managerlv.instance.script == 5)
                {
                    ballDown.GetComponent<Rigidbody2D>().velocity = new Vector2(5, 10);
                    ManagerTroll4.instance.player.isMainPlayer = false;
                }
                if (Managerlv.instance.script == 4)
                {
                    ballDown.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 10);
                }
                gameObject.SetActive(false);
            }
        }
    }

    private void OnEnable()
    {
        obJectUp.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {   
        
    }
}
