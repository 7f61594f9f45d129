/*
 * Draws a line between postSt and postEn every frame. It plays its AudioSource once, on the first
 * physics step where checkSound's Rigidbody2D moves faster than 1 unit/s on either axis.
 */
using UnityEngine;

public class ThangBang : MonoBehaviour
{
    public Transform postSt;
    public Transform postEn;
    public LineRenderer line;


    public GameObject checkSound;
    bool isSound = true;
    void Start()
    {
        line.positionCount = 2;
    }

    // Update is called once per frame
    void Update()
    {
        line.SetPosition(0, postSt.position);
        line.SetPosition(1, postEn.position);
    }
    private void FixedUpdate()
    {
        if (isSound && checkSound)
        {
            // For example, a velocity of (0.5, -1.2) passes the y < -1 test, and isSound then
            // stays false.
            if (checkSound.GetComponent<Rigidbody2D>().velocity.y >1 ||
                checkSound.GetComponent<Rigidbody2D>().velocity.y < -1 ||
                checkSound.GetComponent<Rigidbody2D>().velocity.x < -1 ||
                checkSound.GetComponent<Rigidbody2D>().velocity.x > 1
                )
            {
                GetComponent<AudioSource>().Play();
                isSound = false;
            }

        }
    }
}
