/*
 * Flies a key toward taget. For the first 0.5 s it eases toward a random point near and below its
 * start, then it follows taget. Within 0.5 units of taget it starts the UI key effect, plays its
 * sound, hides its sprite, stops moving and is destroyed one second later.
 */
using UnityEngine;

public class Keys : MonoBehaviour {
    bool move=true;
    public Transform taget;
    float Speed;
    bool isMoveChange;
    Vector3 position;
    bool dithang;
	// Use this for initialization
	void Start () {
        isMoveChange = false;
        Invoke("Changed",0.5f);
        Speed=Random.Range(3f, 8f);
    }
    void Changed()
    {
        isMoveChange = true;
        Invoke("DiThang", 0.1f);
    }
    void DiThang()
    {
        dithang = true;
    }
	// Update is called once per frame
	void Update () {
        if(!move)
        {
            return;
        }
        if(isMoveChange)
        {
            if (taget)
            {
                position = taget.position;
            }
        }
        else
        {
            // A zero position means no random point has been picked yet, so the point is chosen
            // only once. The integer Random.Range(-5, 5) gives an x offset from -5 to 4.
            if (taget&&position==Vector3.zero)
            {
                position = new Vector3(transform.position.x + Random.Range(-5, 5), transform.position.y-Random.Range(0f,10f), transform.position.z);
            }
        }
        if (taget)
        {
            // Each frame covers deltaTime × 2 of the remaining distance, which is about 3.3% at 60
            // fps, so the key slows as it nears the target.
            transform.position = Vector3.Lerp(transform.position, position, Time.deltaTime * 2f);
            if (Vector2.Distance(transform.position, taget.position) < 0.5f)
            {
                Uimanager.instance.StartCoroutine(Uimanager.instance.AddKeyEffEnd());
                GetComponent<AudioSource>().Play();
                GetComponent<SpriteRenderer>().enabled = false;
                move = false;
                Destroy(gameObject,1f);
            }
        }
	}
}
