/*
 * Registers the static instance in Start; OnNext and Update do nothing.
 */
using UnityEngine;

public class NextAuto : MonoBehaviour
{
    public static NextAuto instance;
    void Start()
    {
        instance = this;
    }

    public void OnNext()
    {
        
    }

    void Update()
    {
        
    }
}
