/*
 * Plays the domino hit sound at most once per piece. The first collision with a domino- or
 * ball-tagged object uses up the flag, and the sound plays only if this body is then moving at 0.2
 * or more on either axis.
 */
using UnityEngine;

public class Dominosond : MonoBehaviour
{
    bool ison = true;
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag=="domino"||collision.gameObject.tag=="ball")
        {
            if(ison== true)
            {
                ison = false;
                if (this.GetComponent<Rigidbody2D>().velocity != Vector2.zero)
                {
                    // For example, velocity (0.1, -0.3) passes on y and plays the sound. Velocity
                    // (0.1, 0.1) fails every test, and since ison is already false, the piece
                    // stays silent from then on.
                    if (this.GetComponent<Rigidbody2D>().velocity.y >= 0.2f || this.GetComponent<Rigidbody2D>().velocity.y <= -0.2f ||
                        this.GetComponent<Rigidbody2D>().velocity.x <= -0.2f || this.GetComponent<Rigidbody2D>().velocity.x >= 0.2f)
                    {
                        if (!SoundManager.instance == false)
                        {
                            SoundManager.instance.OnHitDomino();
                        }
                    }
                }
            }
          
        }
    }
}
