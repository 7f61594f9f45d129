using UnityEngine;

/// <summary>
/// Keeps a two-point line stretched between a and b every frame.
/// </summary>
public class RobAB : MonoBehaviour
{
    public LineRenderer line;
    public Transform a;
    public Transform b;
    // Start is called before the first frame update
    void Start()
    {
        line.positionCount = 2;
    }

    // Update is called once per frame
    void Update()
    {
        line.SetPosition(0, a.position);
        line.SetPosition(1, b.position);
    }
}
