/*
 * Builds a chain from this object's children, hinging each segment to the one before it, and draws
 * it each frame with a LineRenderer. The line starts at tagetLeft while the first segment is
 * active. OnRope hides that segment and shortens the line.
 */
using System.Collections.Generic;
using UnityEngine;

public class Rope : MonoBehaviour
{
    public Transform taget;
    public Transform tagetLeft;
    public static Rope instance;
    public LineRenderer line;
    public List<GameObject> ropeSwing = new List<GameObject>();
    private bool isFolow;
    // Use this for initialization
    void Start()
    {
        instance = this;
        foreach (Transform child in transform)
        {
            ropeSwing.Add(child.gameObject);
        }

        for (int i = 0; i < ropeSwing.Count; i++)
        {
            if (i > 0)
            {
                // Index 0 is skipped, so the first segment's hinge keeps whatever it was connected
                // to in the scene.
                ropeSwing[i].GetComponent<HingeJoint2D>().connectedBody = ropeSwing[i - 1].GetComponent<Rigidbody2D>();
            }
        }
        // One extra point holds tagetLeft; five children give six line points.
        line.positionCount = ropeSwing.Count + 1;
    }
    public void OnRope()
    {
        ropeSwing[0].SetActive(false);
        // With five children this leaves four points, filled by the else branch below from
        // segments 1 to 4.
        line.positionCount = ropeSwing.Count - 1;
    }
    void Folow()
    {
        isFolow = true;
    }
    void Update()
    {
        if (isFolow)
        {
            // Segment 2 moves at most 1 unit per frame toward taget, so the chain needs at least
            // three children while isFolow is set.
            ropeSwing[2].transform.position = Vector2.MoveTowards(ropeSwing[2].transform.position, taget.transform.position, 1f);
        }

        if (ropeSwing[0].activeInHierarchy)
        {
            line.SetPosition(0, tagetLeft.transform.position);
            for (int i = 1; i <= ropeSwing.Count; i++)
            {
                line.SetPosition(i, ropeSwing[i - 1].transform.position);
            }

        }
        else
        {
            for (int i = 1; i < ropeSwing.Count; i++)
            {
                line.SetPosition(i - 1, ropeSwing[i].transform.position);
            }

        }
    }
}
