/*
 * Colliding with a "rotay"-tagged body launches ballToKick, in one of two set ways chosen by the
 * inspector flags. isKickBall gives a plain launch up and to the left. isKickBallDie makes the
 * ball a trigger, launches it up and to the right, and shoves the rotating body.
 */
using UnityEngine;

public class RotayBall : MonoBehaviour
{
    public bool isKickBall;
    public bool isKickBallDie;
    public GameObject ballToKick;
    // Start is called before the first frame update
    void Start()
    {
        // Only isKickBall is cleared at start; isKickBallDie keeps its inspector value.
        isKickBall = false;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("rotay"))
        {
            if (isKickBall)
            {
                ballToKick.GetComponent<Rigidbody2D>().velocity = new Vector2(-10, 10);
            }
            // If both flags are set, this velocity replaces the (-10, 10) one set just above.
            if (isKickBallDie)
            {
                // As a trigger the ball no longer collides physically, so it passes through
                // colliders as it flies off.
                ballToKick.GetComponent<CircleCollider2D>().isTrigger = true;
                ballToKick.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 15);
                // The point is in world space. Pushing at x = 10 rather than at the centre also
                // adds torque to the struck body.
                collision.gameObject.GetComponent<Rigidbody2D>().AddForceAtPosition(new Vector2(-30, 0), new Vector2(10, 0));

            }
        }
    }
}
