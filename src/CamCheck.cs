/*
 * Deactivates any object that enters this trigger if its collider's GameObject has a Rigidbody2D.
 */
using UnityEngine;

public class CamCheck : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.GetComponent<Rigidbody2D>())
        {
            collision.gameObject.SetActive(false);
        }
    }
}
