/*
 * Passes a kick on when the ball touches this object while the parent's Playerlv3 has iskick set.
 * It notifies whichever troll-level manager is present, and in the ManagerTroll7 case it applies
 * the kick through KickCheck and then disables itself, so the kick fires once.
 */
using UnityEngine;

public class IsKickCheck : MonoBehaviour
{

    public GameObject ball;
    public Vector2 focore;
    // Use this for initialization
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag== "ball")
        {
            // The parent object must carry a Playerlv3; GetComponent returns null otherwise.
            if(transform.parent.gameObject.GetComponent<Playerlv3>().iskick==true)
            {
                if (ManagerTroll3.instance)
                {
                    ManagerTroll3.instance.OnKickBall();
                }
                if(ManagerTroll7.instance)
                {
                    KickCheck.instance.OnKickBall();
                    gameObject.SetActive(false);
                }
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "ball")
        {
            if (transform.parent.gameObject.GetComponent<Playerlv3>().iskick == true)
            {
            }
        }
    }
}
