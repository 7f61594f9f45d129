using UnityEngine;

/// <summary>
/// Ball hanging on a distance joint that is released on the first trigger contact.
/// </summary>
public class Ropeball : MonoBehaviour
{
    public Transform postSt;
    public Transform postEn;
    public LineRenderer line;
    private int count;
    // Start is called before the first frame update
    void Start()
    {
        line.positionCount = 2;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // count makes the release happen once; a second call would detach a different child.
        if (count == 0)
        {
            count = 1;
            // Detach the first child so it stays behind instead of following the ball.
            transform.GetChild(0).gameObject.transform.SetParent(null);
            GetComponent<DistanceJoint2D>().enabled = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        line.SetPosition(0, postSt.position);
        line.SetPosition(1, postEn.position);
    }
}
