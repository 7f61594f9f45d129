/*
 * Runs the unarmed character's scripted reactions, chosen by ManagerTroll2's script number when
 * PlayGame is started as a coroutine. In case 1 it turns, jumps, and knocks the enemy's gun loose
 * as a spinning physics body. It then drops its own gun, disables its collider and turns back. In
 * case 3 it turns and walks, and Update fires the "take" trigger once it is close to the enemy.
 * Other numbers only wait before ending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerNogun : MonoBehaviour
{
    public Animator amin;
    public static PlayerNogun instance;
    public GameObject gunActtack;
    public GameObject gun;
    bool moveToEnamy;
    void Start()
    {
        instance = this;
        
    }

    public IEnumerator PlayGame()
    {
        switch(ManagerTroll2.instance.script)
        {
            case 1:
                // Thirty steps of 3 degrees make a 90 degree turn. Each WaitForSeconds lasts at
                // least one frame, so the turn takes at least 30 frames.
                for(int i=0; i<30;i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    amin.gameObject.transform.Rotate(0,3,0);
                }
                amin.SetTrigger("jump");
                yield return new WaitForSeconds(0.5f);
                amin.gameObject.transform.Translate(0,0.3f,0);
                // Enemy IK is switched off so the enemy's arm stops following its target once the
                // gun is gone.
                GetGun.instance.GetComponent<Enamy>().amin.GetComponent<EnamyIK>().enabled = false;
                GetGun.instance.gunMain.gameObject.AddComponent<Rigidbody2D>();
                GetGun.instance.gunMain.gameObject.GetComponent<Rigidbody2D>().angularVelocity = 400;
                // Unparenting after adding the body lets the gun fall and spin at 400 degrees per
                // second on its own.
                GetGun.instance.gunMain.transform.SetParent(null);
                gun.AddComponent<Rigidbody2D>();
                // With the collider disabled, triggers no longer reach this character.
                GetComponent<CapsuleCollider2D>().enabled = false;
                yield return new WaitForSeconds(1);
                for(int i=0; i<30;i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    amin.gameObject.transform.Rotate(0,-3,0);
                }
                break;
            case 3:
                 for(int i=0; i<30;i++)
                {
                    yield return new WaitForSeconds(0.005f);
                    amin.gameObject.transform.Rotate(0,-3,0);
                }
                moveToEnamy = true;
                amin.SetTrigger("walk");
                break;
        }
        yield return new WaitForSeconds(0);
    }
    void Update()
    {
        // moveToEnamy is never cleared here, so "take" is set every frame while the model is
        // within 2.5 units left of the enemy or past it.
        if(moveToEnamy && amin.transform.position.x >= Enamy.instance.amin.gameObject.transform.position.x -2.5f)
        {
            amin.SetTrigger("take");
        }
    }
    void OnTriggerEnter2D(Collider2D collision) 
    {
    }
}
