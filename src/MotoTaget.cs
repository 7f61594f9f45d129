/*
 * For its first half second the object sinks along local y at 5 units per second. Every frame it
 * also moves toward taget at 6 units per second, and it deactivates on arriving.
 */
using UnityEngine;

public class MotoTaget : MonoBehaviour
{
    public Transform taget;
    float delay;
    void Start()
    {
        
    }
    float speed = 5;
    void Update()
    {
        delay += Time.deltaTime;
        if(delay < 0.5f)
        {
            transform.Translate(0,-speed*Time.deltaTime,0);
        }
        transform.position = Vector3.MoveTowards(transform.position,taget.position,6f * Time.deltaTime);
        if(transform.position == taget.position)
        {
             gameObject.SetActive(false);
        }
    }
}
