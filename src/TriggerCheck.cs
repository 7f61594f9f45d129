using UnityEngine;

/// <summary>
/// Turns a player's capsule off for 0.2 seconds after it enters this trigger.
/// </summary>
public class TriggerCheck : MonoBehaviour
{
    GameObject dataCall;
    void Start()
    {
        
    }

 

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Playerlv3>())
        {
          
                collision.GetComponent<CapsuleCollider2D>().enabled = false;
                // Only the last entrant is kept; if two enter within 0.2 seconds, the first stays
                // without a collider.
                dataCall = collision.gameObject;
          

            Invoke("OnCallBack", 0.2f);
        }
    }
    void OnCallBack()
    {
        dataCall.GetComponent<CapsuleCollider2D>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
