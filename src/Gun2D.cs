/*
 * A thrown gun that spins at speed degrees per second. It kills the first playernogun-tagged enemy
 * it touches, then bounces away with its box collider off and sends the thrower walking.
 */
using UnityEngine;

public class Gun2D : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, speed * Time.deltaTime);
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("playernogun"))
        {
            // Random.Range with ints excludes the top value, so the sideways speed is a whole
            // number from -5 to 4.
            GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), 5);
            GetComponent<BoxCollider2D>().enabled = false;
            collision.GetComponent<Enamy>().OnDie();
            collision.GetComponent<Enamy>().amin.SetTrigger("die");
            collision.GetComponent<CapsuleCollider2D>().enabled = false;
            GetGun.instance.OnWalking();
        }
    }
}
