/*
 * Publishes itself through the static instance when it starts. DominoLevelManager reads that
 * instance to reach the crane's Animator.
 */
using UnityEngine;

public class Cranes : MonoBehaviour
{
    public static Cranes instance;
    void Start()
    {
        instance = this;
    }
    void Update()
    {
        
    }
}
