using UnityEngine;

public class CamMoveMain : MonoBehaviour
{
    public Transform taget;
    public float speed;
    public static CamMoveMain instance;

    private void Awake()
    {
        instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (taget)
        {
            // Glides toward taget at speed units per second in x and y, keeping its own z; stays
            // put while taget is null.
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(taget.position.x, taget.position.y, transform.position.z), speed*Time.deltaTime);
        }

    }
}
