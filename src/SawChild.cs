/*
 * A saw blade part that kills a Player on contact, playing its sound only on the first kill.
 * Player bodies with a HingeJoint2D are released and thrown in a random direction.
 */
using UnityEngine;

public class SawChild : MonoBehaviour
{
    private bool call = true;
    private int so;
    private float time;
    // Start is called before the first frame update
    void Start()
    {

    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (call)
            {
                // call is reset by Back one second later, so the same or another Player can be
                // killed again after that pause.
                call = false;
                if (collision.gameObject.GetComponent<Playerlv3>())
                {
                    collision.gameObject.GetComponent<Playerlv3>().Ondie();
                    collision.gameObject.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
                    // so never resets, so the sound plays only on the first kill even though kills
                    // can repeat.
                    if (so == 0)
                    {
                        so = 1;
                        Sound();
                    }
                }
                Invoke("Back", 1);
            }
            // This runs on every Player contact, whether or not call is set, and releases hinged
            // limbs with a random int velocity of -5 to 4 per axis.
            if (collision.gameObject.GetComponent<HingeJoint2D>())
            {
                collision.gameObject.GetComponent<HingeJoint2D>().enabled = false;
                collision.gameObject.GetComponent<Rigidbody2D>().velocity = new Vector2(Random.Range(-5, 5), Random.Range(-5, 5));
            }
        }

    }
    void Back()
    {
        call = true;
    }
    void Sound()
    {
        GetComponent<AudioSource>().Play();
    }
    // Update is called once per frame
    void Update()
    {
        // time accumulates the seconds since this component started updating.
        time += Time.deltaTime;
    }
}
