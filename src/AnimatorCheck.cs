/*
 * OnTakeGun swaps the pickup gun for the player's attack gun. OnActtack kills Enamy and launches
 * it up and to the right, then in two 0.3-second steps lowers and turns this object before the
 * root and its gun drop under physics.
 */
using UnityEngine;

public class AnimatorCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void OnTakeGun()
    {
        PlayerNogun.instance.gunActtack.SetActive(true);
        GetGun.instance.gun.SetActive(false);
    }
    public void OnActtack()
    {
        Enamy.instance.OnDie();
        Enamy.instance.amin.SetTrigger("die");
        Enamy.instance.GetComponent<Rigidbody2D>().velocity =new Vector2 (3,3);
        Invoke("DowndTheObect", 0.3f);
    }
    private void DowndTheObect()
    {
        transform.Translate(0, -0.25f, 0);
        transform.Rotate(0, 90, 0);
        Invoke("OnFall", 0.3f);
    }
    private void OnFall()
    {
        Vector3 post = transform.position;
        
        // The root takes this child's x and z, then the child takes the root's, so the added
        // bodies start from one spot.
        transform.root.gameObject.transform.position = new Vector3(post.x, transform.root.gameObject.transform.position.y, post.z);
        Vector3 post1 =transform.root.gameObject.transform.position;
        transform.position = new Vector3(post1.x, transform.position.y, post1.z);
        transform.root.gameObject.AddComponent<Rigidbody2D>();
        transform.root.gameObject.GetComponent<PlayerNogun>().gun.AddComponent<Rigidbody2D>();
    }
}
