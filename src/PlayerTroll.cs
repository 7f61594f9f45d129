/*
 * Empty MonoBehaviour; its Start and Update do nothing.
 */
using UnityEngine;

public class PlayerTroll : MonoBehaviour
{

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
