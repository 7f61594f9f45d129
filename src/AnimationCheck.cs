/*
 * OnCheckKick kills the player and sets ManagerTroll1.isPlay, which stops Balance from swinging;
 * one second later AnimationDelay turns this object and makes the Balance object fall by adding a
 * Rigidbody2D.
 */
using UnityEngine;

public class AnimationCheck : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
    private void OnCheckKick()
    {
        PlayerShoot.instance.OnDie();
        ManagerTroll1.isPlay = true;
        Invoke("AnimationDelay", 1);
    }
    private void AnimationDelay()
    {
        transform.Rotate(0, 90, 0);
        Vector3 post = transform.position;

        // The root takes this child's x and z, then the child takes the root's, so both end on one
        // horizontal spot.
        transform.root.gameObject.transform.position = new Vector3(post.x, transform.root.gameObject.transform.position.y, post.z);
        Vector3 post1 = transform.root.gameObject.transform.position;
        transform.position = new Vector3(post1.x, transform.position.y, post1.z);
        Balance.instance.gameObject.AddComponent<Rigidbody2D>();
    }
}
