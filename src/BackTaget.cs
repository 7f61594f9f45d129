using UnityEngine;

public class BackTaget : MonoBehaviour
{
    public Transform postTaget, postBack;
    private Animator amins;
    // Start is called before the first frame update
    void Start()
    {
        amins = GetComponent<Playerlv3>().amin;
    }

    // Update is called once per frame
    public void Update()
    {
        // Once the animated object passes postTaget on x, it jumps back to postBack's x and z and
        // keeps its height.
        if (amins.transform.position.x > postTaget.transform.position.x)
        {
            amins.transform.position = new Vector3(postBack.transform.position.x, amins.transform.position.y, postBack.transform.position.z);
        }
    }
}
