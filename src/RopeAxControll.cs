using UnityEngine;

/// <summary>
/// Axe held in place until something named FireBox enters its trigger, then dropped after timess
/// seconds.
/// </summary>
public class RopeAxControll : MonoBehaviour
{
    public static RopeAxControll instance;
    public float timess = 1;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.name == "FireBox")
        {
            Invoke("OnDown", timess);
        }
    }
    void OnDown()
    {
        // Removing constraints and making the collider solid lets the axe fall and hit things.
        GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.None;
        GetComponent<CircleCollider2D>().isTrigger = false;
    }
}
