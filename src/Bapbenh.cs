using UnityEngine;

public class Bapbenh : MonoBehaviour
{
    public Transform tagetMove;
    public GameObject obMove, obRotay;
    public Transform tagetRotay;
   // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Pins obMove onto tagetMove every frame, overwriting any other motion of obMove.
        obMove.transform.position = tagetMove.transform.position;
    }
}
