/*
 * Kills a Playerlv3 on contact. A collision with a Player-tagged object calls Ondie, then calls
 * OnDieFocore2D with this body's velocity direction times speed if there is a Rigidbody2D, or with
 * zero if there is none, and it can also shake the camera. A trigger entry skips the tag check,
 * applies zero force first and turns the player's capsule collider off.
 */
using UnityEngine;

public class KillEnamy2D : MonoBehaviour {
    public float speed;
    public bool isVbCam;
    // Use this for initialization
    void Start () {
        
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag=="Player")
        {
            if(collision.gameObject.GetComponent<Playerlv3>())
            {
                collision.gameObject.GetComponent<Playerlv3>().Ondie();
            }
            if (GetComponent<Rigidbody2D>())
            {
                
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    // Only the direction of this body's velocity is kept, and speed sets the size:
                    // a velocity of (3, 4) normalizes to (0.6, 0.8), which becomes (6, 8) when
                    // speed is 10.
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(GetComponent<Rigidbody2D>().velocity.normalized * speed);
                }
            }
            else
            {
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(Vector2.zero);
                }
            }
            if(isVbCam)
            {
                CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            }
        }
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Playerlv3>())
        {
            collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(Vector2.zero);
            collision.gameObject.GetComponent<Playerlv3>().Ondie();
            collision.gameObject.GetComponent<CapsuleCollider2D>().enabled = false;
        }
    }
}
