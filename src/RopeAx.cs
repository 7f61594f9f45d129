/*
 * A hazard drawn as a line between start and end that kills on contact. The first "Player" hit
 * calls Ondie with a zero 2D force on its Playerlv3, and the first "PlayerGun" trigger calls OnDie
 * and OnDieFocore2D on its Enamy. Player bodies that carry a HingeJoint2D are also cut loose on
 * every collision.
 */
using UnityEngine;

public class RopeAx : MonoBehaviour
{
    public LineRenderer linerd;
    public Transform start;
    public Transform end;
    /// <summary>
    /// call is shared by both handlers, so only the first qualifying hit kills anything.
    /// </summary>
    private bool call = true;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {       
        // Unity's overloaded bool check skips drawing while any of the three references is missing
        // or destroyed.
        if(linerd && start && end)
        {
        linerd.SetPosition(0, start.position);
        linerd.SetPosition(1, end.position);
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (call)
            {
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
                }
            }
            // This is not gated by call, so every hinged Player part that touches the axe is
            // released, even after the first kill.
            if (collision.gameObject.GetComponent<HingeJoint2D>())
            {
                collision.gameObject.GetComponent<HingeJoint2D>().enabled = false;
                // The int overload gives each axis a value from -5 to 4.
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), Random.Range(-5, 5));
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (call)
            {
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
                }
            }
        }
        if (collision.gameObject.CompareTag("PlayerGun"))
        {
            if (call)
            {
                call = false;
                // The "PlayerGun"-tagged object is expected to carry an Enamy component.
                collision.gameObject.GetComponent<Enamy>().OnDie();
                collision.gameObject.GetComponent<Enamy>().OnDieFocore2D(new Vector2(0, 0));
            }
        }
    }
}
