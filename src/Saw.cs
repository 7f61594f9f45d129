/*
 * A spinning saw: saw turns at speed degrees per second, and any collision fires the "kill"
 * animation at half speed, playing the hit sound only on the first one.
 */
using UnityEngine;

public class Saw : MonoBehaviour
{
    public GameObject saw;
    public float speed;
    private int so;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (GetComponent<Animator>())
        {
            GetComponent<Animator>().SetTrigger("kill");
            // so latches to 1, so the sound plays once while the trigger and speed change repeat
            // on every collision.
            if (so == 0)
            {
                so = 1;
                Sound();
            }
            GetComponent<Animator>().speed = 0.5f;
        }
    }
    void Sound()
    {
        GetComponent<AudioSource>().Play();
    }
    void SoundChild()
    {
        GetComponent<AudioSource>().Play();
    }
    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime returns the fixed step, so the rotation rate is speed
        // degrees per second.
        saw.transform.Rotate(0f, 0f, speed * Time.deltaTime);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
