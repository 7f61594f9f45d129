/*
 * A one-shot death trigger: once the Playerlv3 animator's x passes tageDie's x plus a random 1 to
 * 3 units, Ondie runs, a random 3D force is applied and the object is removed after 8 s.
 */
using UnityEngine;

public class QuanSo : MonoBehaviour
{
    public Transform tageDie;
    private Animator am;
    private bool call;
    // Start is called before the first frame update
    void Start()
    {
        call = true;
        am = GetComponent<Playerlv3>().amin;
    }

    // Update is called once per frame
    public void Update()
    {

        if (call)
        {
            // The 1 to 3 offset is re-rolled each frame, and call makes this fire only once.
            if (am.transform.position.x > tageDie.transform.position.x + Random.Range(1f, 3f))
            {
                call = false;
                OnDie();
            }
        }

    }
    void OnDie()
    {
        GetComponent<Playerlv3>().Ondie();

        GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(Random.Range(-5f, 5f), Random.Range(1f, 5f), 0));
        Destroy(this.gameObject, 8f);
    }
}
