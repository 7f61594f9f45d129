using UnityEngine;
/// <summary>
/// Does nothing as written.
/// </summary>
public class UIchoose : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
}
