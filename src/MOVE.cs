/*
 * Moves the object along its local x axis at speed units per second.
 */
using UnityEngine;

public class MOVE : MonoBehaviour
{
    public float speed;
    void Start()
    {
        
    }

    void LateUpdate()
    {
        transform.Translate(speed*Time.deltaTime,0,0);
    }
}
