using UnityEngine;

public class GunVacVai : MonoBehaviour
{
    public Transform taget;
    public float speed;

    // Update is called once per frame
    void Update()
    {
        // Moves speed units per second toward taget, which must be assigned.
        transform.position = Vector3.MoveTowards(transform.position, taget.position, speed * Time.deltaTime);
       
    }
}
