/*
 * A fan that stays off until something collides with it, then stays on. Once on, it spins, shows
 * its wind, enables its box collider, plays its sound and turns its light from green to red.
 */
using UnityEngine;

public class Fan : MonoBehaviour
{
    public Transform fanRotay;
    public GameObject windEffct;
    public SpriteRenderer sp;
    public float speed;
    public bool isplay = false;
    void Start()
    {
        SetFan(isplay);
        // A fan mirrored by a negative x scale pushes with -50 instead of 50.
        GetComponent<AreaEffector2D>().forceMagnitude = transform.localScale.x <= 0 ? -50 : 50;
    }
    void SetFan(bool isOn)
    {
        windEffct.SetActive(isOn);
        GetComponent<BoxCollider2D>().enabled = isOn;
        if (isOn == true)
        {
            GetComponent<AudioSource>().Play();
        }
        sp.color = !isOn == true ? Color.green : Color.red;
    }
    void Update()
    {
        if(isplay)
        {
            fanRotay.transform.Rotate(0, 0, speed * Time.deltaTime);

        }
     
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!isplay)
        {
            isplay = true;
            SetFan(isplay);
        }
    }
}
