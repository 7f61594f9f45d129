/*
 * Drives an enemy's gun. While moveGun is set, Update raises the gun until it passes 0.2 below
 * tagetCheck's height, then ManagerTroll2.script picks the next step: 1 switches to the held gun
 * in idle, 2 shoots after 0.3 s. OnshootDirection fires repeated aimed shots with a short recoil.
 * OnThrow and OnThrowGun throw the gun as a spinning Gun2D, and OnWalking leads to the victory
 * pose. Every animation goes through the Enamy on the same object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GetGun : MonoBehaviour
{
    public bool moveGun = false;
    public Transform tagetCheck;
    public GameObject gun;
    public GameObject gunMain;
    public float speed;
    public static GetGun instance;
    public GameObject gun2D;
    public Transform postBullet;
    public GameObject bullet;
    Vector3 tagets;
    int again = 0;
    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }
    void Update()
    {
        if(moveGun)
        {
            // Example with tagetCheck at y 5: the gun climbs while at or below 4.8 and stops on
            // the first frame it is above 4.8.
            if (gun.transform.position.y <= tagetCheck.transform.position.y - 0.2f)
            {
                gun.transform.Translate(0, speed * Time.deltaTime, 0);
            }
            else
            {
                moveGun = false;
                if (ManagerTroll2.instance.script == 1)
                {
                  
                    Invoke("OnAnimationIdie", 0.0f);
              
                }
                if (ManagerTroll2.instance.script == 2)
                {
                    
                    Invoke("OnShoot", 0.3f);
                } 
                
            }
        }
    }

    void OnAnimationIdie()
    {
        GetComponent<Enamy>().amin.SetTrigger("idie");
        
        gunMain.SetActive(true);
        gun.SetActive(false);
    }

    public void OnShoot()
    {
        GetComponent<Enamy>().amin.SetTrigger("fire");
        gunMain.SetActive(true);
        gun.SetActive(false);
        Instantiate(bullet, postBullet.position, Quaternion.identity);
    }
    public void OnshootDirection(Vector3 taget,int Replay)
    {
        // The target is kept so GunEffct can fire the repeat shots at the same point.
        tagets = taget;
        GetComponent<Enamy>().amin.SetTrigger("fire");
        GameObject bu=  Instantiate(bullet, postBullet.position, Quaternion.identity);
        bu.GetComponent<Bullet>().isLine = false;
        Vector2 zz = (taget - postBullet.position).normalized;
        // The direction is unit length times 20, so its size does not depend on how far away the
        // target is.
        bu.GetComponent<Bullet>().direction = zz *20;
        StartCoroutine(GunEffct(zz, Replay));
    }

    /// <summary>
    /// Each call counts one shot. Replay 3 fires, then repeats with 2 and with 1, and stops when
    /// the count reaches 0, giving three shots about 1.9 s apart. Replay 1 or less fires once.
    /// </summary>
    IEnumerator GunEffct(Vector2 vt,int rope)
    {
        
        rope--;

        // The gun moves five steps forward along local z by a tenth of the direction's x, then
        // five steps back, so it ends where it started.
        for (int i=0;i<10;i++)
        {
            if(i<5)
            {
                gun.transform.Translate(0, 0, vt.x / 10);
            }
            else
            {
                gun.transform.Translate(0, 0, -vt.x / 10);
            }
           
            yield return new WaitForSeconds(0.01f);
        }
        yield return new WaitForSeconds(1.8f);
        if(rope>=1)
        {
            OnshootDirection(tagets,rope);
        }
    }
    public void OnThrow()
    {
        // IK is switched off so the throw animation is not pinned to the hand targets. EnamyIK's
        // OnThrow later calls OnThrowGun.
        GetComponent<Enamy>().amin.gameObject.GetComponent<EnamyIK>().enabled = false;
        GetComponent<Enamy>().amin.SetTrigger("throw");
        gunMain.SetActive(true);
        gun.SetActive(false);
    }
    public void OnThrowGun()
    {
        gunMain.SetActive(false);

        GameObject gamea= Instantiate(gun2D, gunMain.transform.position, Quaternion.identity);
        // The spawned gun is launched up and to the left. Gun2D then handles its spin and what it
        // hits.
        gamea.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 5);
    }
    public void OnWalking()
    {
        GetComponent<Enamy>().amin.SetTrigger("walk");
        // The victory pose starts four seconds into the walk, turned 90 degrees about y.
        Invoke("OnVictory", 4);
    }
    public void OnVictory()
    {
        GetComponent<Enamy>().amin.gameObject.transform.Rotate(0, -90, 0);
        GetComponent<Enamy>().amin.SetTrigger("victory");
    }
    public void DirectionGun(Vector3 pos)
    {
        gun.transform.LookAt(pos);
    }
    float AngleBetweenVector2(Vector2 vec1, Vector2 vec2)
    {
        Vector2 diference = vec2 - vec1;
        float sign = (vec2.y < vec1.y) ? -1.0f : 1.0f;
        return Vector2.Angle(Vector2.right, diference) * sign;
    }
}
