using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Turns a player's capsule off for 0.2 seconds after it enters this trigger.
/// </summary>
public class TriggerCheck : MonoBehaviour
{
    Queue<GameObject> dataCall = new Queue<GameObject>();
    void Start()
    {
        
    }

 

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Playerlv3>())
        {
          
                collision.GetComponent<CapsuleCollider2D>().enabled = false;
                // Entrants are kept in order, so each gets its capsule back 0.2 seconds after it
                // entered.
                dataCall.Enqueue(collision.gameObject);
          

            Invoke("OnCallBack", 0.2f);
        }
    }
    void OnCallBack()
    {
        dataCall.Dequeue().GetComponent<CapsuleCollider2D>().enabled = true;
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
