using UnityEngine;

public class Cicle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// A "rotay" trigger launches this body at (10, 4), clears main-player status on the
    /// ManagerTroll5 player and makes the collider solid, so later contacts collide instead of
    /// passing through.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("rotay"))
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(10f, 4f);
            ManagerTroll5.instance.player.transform.GetChild(1).gameObject.SetActive(false);
            ManagerTroll5.instance.player.isMainPlayer = false;
            GetComponent<CircleCollider2D>().isTrigger = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
