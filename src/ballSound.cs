using UnityEngine;

public class ballSound : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Hits where both velocity components stay within ±2.5 count as soft and take the first
        // branch.
        if (GetComponent<Rigidbody2D>().velocity != Vector2.zero)
        {
            if (GetComponent<Rigidbody2D>().velocity.y < 2.5f && GetComponent<Rigidbody2D>().velocity.y > -2.5f &&
            GetComponent<Rigidbody2D>().velocity.x > -2.5f && GetComponent<Rigidbody2D>().velocity.x < 2.5f)
            {
            }
            else
            {
                if (SoundManager.instance)
                {
                }
            }
        }
    }
}
