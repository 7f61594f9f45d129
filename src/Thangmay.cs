using UnityEngine;

public class Thangmay : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Called from an animation event; it sets Story6 to step 1 and needs a Story6 instance in the
    /// scene.
    /// </summary>
    public void OnEndAnimation()
    {
        Story6.instance.check = 1;
    }
}
