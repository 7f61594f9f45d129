using UnityEngine;

public class Dieth : MonoBehaviour
{
    public Transform taget;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void Update()
    {
        if(taget)
        {
            // Moves toward taget at 60 units per second whatever the frame rate. It stops once
            // taget is destroyed.
            transform.position = Vector3.MoveTowards(transform.position, taget.position, 60 * Time.deltaTime);
        }
    }
}
