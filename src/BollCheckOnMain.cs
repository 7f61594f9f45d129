/*
 * On the first trigger entry by any collider, turns playerr 90 degrees about y, fires its run
 * trigger and destroys it three seconds later; chek blocks repeats.
 */
using UnityEngine;

public class BollCheckOnMain : MonoBehaviour
{
    public GameObject playerr;
    bool chek = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (chek)
        {
            playerr.transform.Rotate(0, -90, 0);
            playerr.GetComponent<Animator>().SetTrigger("run");
            Destroy(playerr, 3);

            chek = false;
        }
    }
}
