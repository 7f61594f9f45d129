/*
 * Acts as a one-shot trigger for the ball. It turns off the linked player's capsule collider,
 * starts the jump animation, removes the ball's drag and raises its speed by 15%, then disables
 * itself; for example, a ball velocity of (4, 2) becomes (4.6, 2.3).
 */
using UnityEngine;

public class JumpCheck : MonoBehaviour {
    public GameObject playerJump;
    // Use this for initialization
    void Start () {
        
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("ball"))
        {
            playerJump.GetComponent<CapsuleCollider2D>().enabled = false;
            playerJump.GetComponent<Playerlv3>().amin.SetTrigger("jump");
            collision.gameObject.GetComponent<Rigidbody2D>().drag = 0;
            collision.gameObject.GetComponent<Rigidbody2D>().velocity = collision.gameObject.GetComponent<Rigidbody2D>().velocity * 1.15f;
            gameObject.SetActive(false);
        }
    }
    // Update is called once per frame
    void Update () {
		
	}
}
