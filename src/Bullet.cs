/*
 * Moves a projectile each fixed step, either straight along x at speed or along direction. It
 * resolves hits by tag: rope, Player, wall and ball each destroy it. Rope and Player hits also
 * release the rope, and ball hits push the ball as set by whichever ManagerTroll9 or ManagerTroll8
 * exists.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float speed;
    private Rigidbody2D rigi;
    public bool isLine;        
    public Vector2 direction;
    public GameObject bullet;
    // Start is called before the first frame update
    void Start()
    {
        rigi = GetComponent<Rigidbody2D>();
        SoundManager.instance.shoot.Play();
    }

    // Update is called once per frame
    void Update()
    {


    }
    private void FixedUpdate()
    { 
        if (isLine)
        {
            // Velocity is rewritten every fixed step, so gravity or impacts do not build up;
            // isLine ignores direction.
            rigi.velocity = new Vector2(speed, 0);
        }
        else
        {
            
            rigi.velocity = direction;
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("rope"))
        {
            ManagerTroll9.instance.playerRope.GetComponent<Playerlv3>().amin.SetBool("drag", false);
            Destroy(Instantiate(bullet, transform.position, Quaternion.identity).gameObject, 1f);
            Destroy(gameObject);
            Rope.instance.OnRope();
        }
        if (collision.gameObject.CompareTag("Player"))
        {
            if (collision.GetComponent<Playerlv3>())
            {
                // Only colliders with a Playerlv3 are affected, and the death push is the
                // direction field whatever movement mode was used.
                collision.GetComponent<Playerlv3>().Ondie();
                collision.GetComponent<Playerlv3>().OnDieFocore2D(direction);
                Destroy(Instantiate(bullet, transform.position, Quaternion.identity).gameObject, 1f);
                Destroy(gameObject);
                if (Rope.instance)
                {
                    Rope.instance.OnRope();
                }
            }
        }
        if (collision.gameObject.CompareTag("wall"))
        {
            Destroy(Instantiate(bullet, transform.position, Quaternion.identity).gameObject, 1f);
            Destroy(gameObject);
        }
        if (collision.gameObject.CompareTag("ball"))
        {
            Destroy(Instantiate(bullet, transform.position, Quaternion.identity).gameObject, 1f);
            Destroy(gameObject);
            if (ManagerTroll9.instance)
            {
                // With ManagerTroll9 the ball takes 1.8 times direction, e.g. (5, 0) becomes (9,
                // 0).
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction * 1.8f;
            }
            if (ManagerTroll8.instance)
            {
                // With ManagerTroll8 the ball takes a third of direction, e.g. (6, 3) gives (2,
                // 1), and scrpt 1 stops here.
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction/3;
                if (ManagerTroll8.instance.scrpt != 1)
                {
                    // Needs a child named "well (1)". In scrpt 4 the capsule collider on child
                    // index 5 is enabled instead, and the method returns.
                    GameObject obWell = collision.gameObject.transform.Find("well (1)").gameObject;
                    if (ManagerTroll8.instance.scrpt == 4)
                    {
                        collision.gameObject.transform.GetChild(5).gameObject.GetComponent<CapsuleCollider2D>().enabled = true;
                        return;
                    }
                    // A hit frees well (1) if its wheel joint is still on and flings it at (4, 4);
                    // once it is free, the next hit frees well (2). Scrpt 2 also disables the
                    // freed wheel's collider.
                    if (obWell.GetComponent<WheelJoint2D>().enabled)
                    {
                        obWell.GetComponent<WheelJoint2D>().enabled = false;
                        if (ManagerTroll8.instance.scrpt == 2)
                        {
                            obWell.GetComponent<CircleCollider2D>().enabled = false;
                            obWell.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                        }
                        else
                        {
                            obWell.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                        }
                    }
                    else
                    {
                        obWell = collision.gameObject.transform.Find("well (2)").gameObject;
                        obWell.GetComponent<WheelJoint2D>().enabled = false;
                        if (ManagerTroll8.instance.scrpt == 2)
                        {
                            // In scrpt 2, freeing well (2) gives the ball the full direction and
                            // calls EnamyCarDie; otherwise the ball goes back at a third, e.g. (6,
                            // 3) gives (-2, -1).
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = direction;
                            obWell.GetComponent<CircleCollider2D>().enabled = false;
                            obWell.GetComponent<CircleCollider2D>().enabled = false;
                            obWell.GetComponent<Rigidbody2D>().velocity = new Vector2(4, 4);
                            ManagerTroll8.instance.EnamyCarDie();
                        }
                        else
                        {
                            collision.gameObject.GetComponent<Rigidbody2D>().velocity = -(direction / 3);

                        }


                    }
                }
            }
        }
    }
    /// <summary>
    /// Runs on every destruction, leaving an effect copy that lasts one second.
    /// </summary>
    private void OnDestroy()
    {
        Destroy(Instantiate(bullet, transform.position, Quaternion.identity).gameObject, 1f);
    }
}
