using UnityEngine;

public class CheckBallStop : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Matches by exact object name, so a renamed ball is ignored; only spin is stopped.
        if (collision.gameObject.name == "Soccer-Ball")
        {
            collision.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 0;
        }
    }
}
