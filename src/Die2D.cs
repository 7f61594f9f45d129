/*
 * A hazard that knocks down a Playerlv3 touching its trigger and turns dynamic when a ball hits
 * it.
 */
using UnityEngine;

public class Die2D : MonoBehaviour
{
    private void Start()
    {
    }
   
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            if (collision.gameObject.GetComponent<Playerlv3>())
            {
                // Only players carrying Playerlv3 react. The hazard's current velocity is passed
                // to them.
                collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(this.GetComponent<Rigidbody2D>().velocity);
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("ball"))
        {
            this.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
        }
    }
}
