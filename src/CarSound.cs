using UnityEngine;

public class CarSound : MonoBehaviour
{
    bool isOnCar = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void FixedUpdate()
    {
        if (isOnCar)
        {
            // Plays the car sound once, on the first physics step with horizontal speed above 1.
            if(Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > 1)
            {
                SoundManager.instance.OnCar();
                isOnCar = false;
            }
        }
    }
}
