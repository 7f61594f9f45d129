/*
 * When a car-tagged collider enters, the balloon gets negative gravity so it rises, starts its
 * animation and plays the balloon sound. The lift goes from -0.9 to -0.8 after 2.5 s, then to 0
 * one second later, leaving it drifting.
 */
using UnityEngine;

public class Balloons : MonoBehaviour
{
    public static Balloons instance;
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
        if (collision.CompareTag("car"))
        {
            GetComponent<Rigidbody2D>().gravityScale = -0.9f;
            GetComponent<Animator>().enabled = true;
            Invoke("Roi", 2.5f);
            SoundManager.instance.balloon.Play();
        }
    }
    private void Roi()
    {
       GetComponent<Rigidbody2D>().gravityScale = -0.8f;
       Invoke("Roi1", 1f);
    }
    private void Roi1()
    {
        GetComponent<Rigidbody2D>().gravityScale = 0;
    }
}
