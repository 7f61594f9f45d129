/*
 * Rocks its object about z each fixed step so its angle from the unrotated pose stays near 90
 * degrees, until ManagerTroll1.isPlay is set; instance holds the latest started copy.
 */
using UnityEngine;

public class Balance : MonoBehaviour
{
    public float speed;
    public static Balance instance;
    public bool changeRotate = true;
    private Vector2 post;
    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        post = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
         
    }
    void FixedUpdate()
    {
        if (!ManagerTroll1.isPlay)
        {
            if (ManagerTroll1.instance.script == 4) {
                return;
            }
            // Above 91 degrees the turn flips to -speed and below 89 back to +speed; between them
            // the last direction holds, e.g. 91.5 keeps turning back until under 89.
            float DAU= Quaternion.Angle(Quaternion.Euler(new Vector3(0,0,  0)), transform.rotation);
                if(DAU>91)
                {
                    changeRotate = false;
                }
                if (DAU<89)
                {
                    changeRotate = true;
                }
              transform.Rotate(new Vector3(0, 0, !(changeRotate)?-speed:speed));
        }
    }
}
