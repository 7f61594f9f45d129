using UnityEngine;

public class CheckCamMove : MonoBehaviour
{
    bool chek = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        // The first trigger entry of anything makes the camera follow this object's first child;
        // later entries are ignored.
        if (chek) {
            CamMoveMain.instance.taget = transform.GetChild(0);
            chek = false;
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
