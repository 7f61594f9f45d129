/*
 * Sets the static instance in Awake and destroys its object ten seconds after Start.
 */
using UnityEngine;

public class ObjectShowInfor : MonoBehaviour
{
    public static ObjectShowInfor instance;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        Destroy(gameObject, 10f);
    }

    void Update()
    {
        
    }
}
