/*
 * Every collision fires the kill trigger, and the sound plays once, 0.1 s after the first one. The
 * first Player entry is killed and pushed along force. For one second after the first other
 * rigidbody enters, every such body is thrown along force at 50 times its length. Each hit shakes
 * the camera if there is one.
 */
using UnityEngine;

public class Boxing : MonoBehaviour
{
    public GameObject chot, chan;
    public Vector2 force;
    int sound = 0;
    private bool DAY = true;
    private bool call = true;
    // Start is called before the first frame update
    void Start()
    {
        // force is the unit direction from chan to chot and is fixed at start; with equal z, chot
        // at (3, 4) and chan at (0, 0) give (0.6, 0.8).
        force = (chot.transform.position - chan.transform.position).normalized;    
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        GetComponent<Animator>().SetTrigger("kill");
        if (sound == 0)
        {
            sound = 1;
            Invoke("Sound", 0.1f);
        }
       
    }
    void Sound()
    {
         GetComponent<AudioSource>().Play();
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {  
            if (call)
            {
                call = false;
                if (collision.GetComponent<Playerlv3>())
                {
                    collision.GetComponent<Playerlv3>().Ondie();
                    // The player gets force times 20, e.g. (12, 16) for that direction.
                    collision.GetComponent<Playerlv3>().OnDieFocore2D(force * 20);
                }
                if (CameraManager.instance)
                {
                    CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
                }
            }
        }
        else
        {
            if (collision.GetComponent<Rigidbody2D>())
            {
                if (DAY)
                {
                    // Each hit schedules another End, and the first End to run closes the window
                    // for later bodies.
                    Invoke("End", 1f);
                    collision.GetComponent<Rigidbody2D>().velocity = force * 50;
                    if (CameraManager.instance)
                    {
                        CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
                    }
                }
            }
                
        }
    }
    void End()
    {
        DAY = false;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
