/*
 * During the Animator's IK pass, pulls each hand toward its target transform with handValue as the
 * weight. A weight of 0 ignores the target and 1 reaches it. A hand with no target is left to the
 * animation.
 */
using UnityEngine;

public class EnamyIK : MonoBehaviour
{
    [HideInInspector] public Animator amin;
    public float handValue;
    public Transform rightHand;
    public Transform leftHand;
    void Awake()
    {
        if (GetComponent<Animator>())
        {
            amin = GetComponent<Animator>();
        }
    }
   
    void OnAnimatorIK(int layerIndex)
    {
        if (rightHand != null)
        {
            amin.SetIKPositionWeight(AvatarIKGoal.RightHand, handValue);
            amin.SetIKPosition(AvatarIKGoal.RightHand, rightHand.position);
        }
        if (leftHand != null)
        {
            amin.SetIKPositionWeight(AvatarIKGoal.LeftHand, handValue);
            amin.SetIKPosition(AvatarIKGoal.LeftHand, leftHand.position);
        }
    }
    private void OnThrow()
    {
        // Forwards the throw to GetGun.instance, which spawns the flying gun.
        GetGun.instance.OnThrowGun();
    }
}
