/*
 * Registers the static instance in Start. When the ball enters its trigger, it sets the player's
 * Blend animation value to 0 and passes the ball to Playerlv3.OnKick. OnKickBall sets the stored
 * ball's velocity directly to focore.
 */
using UnityEngine;

public class KickCheck : MonoBehaviour {
    public Playerlv3 player;
    public GameObject ball;
    public static KickCheck instance;
    public Vector2 focore;
    // Use this for initialization
    void Start () {
        instance = this;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="ball")
        {
            player.amin.SetFloat("Blend", 0);
            player.OnKick(collision.gameObject);
        }
    }
    public void OnKickBall()
    {
        ball.GetComponent<Rigidbody2D>().velocity = focore;
    }
}
