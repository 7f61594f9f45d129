/*
 * Controls the armed character. Every shot spawns bullet at postBullet, plays the shoot sound,
 * disables EnamyIK and swaps the 2D gun for the 3D one. OnShoot fires once and returns to idle
 * after 0.5 seconds. ShootOnScript3 fires repeatedly while driving PlayerIdie's "ne" parameter,
 * and after four shots it drops Balance and sets ManagerTroll1.isPlay. ShootOnScript4 fires twice,
 * starting PlayerIdie's run-down between the shots. A "diecheck" trigger kills the character once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerShoot : MonoBehaviour
{
    public Transform postBullet;
    public GameObject bullet;
    public Animator amin;
    public GameObject gun;
    public GameObject gun3D;
    public bool moveGun;
    public static PlayerShoot instance;
    /// <summary>
    /// Counts ShootOnScript3 shots and is read by PlayerIdie to allow the scenario 3 bullet death.
    /// </summary>
    public int checkCount;
    bool isLife = true;
    /// <summary>
    /// True until the first ShootOnScript4 shot, so that coroutine repeats exactly once.
    /// </summary>
    bool callScript4 = true;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }

    public void OnShoot()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.SetTrigger("fire");
        Invoke("OnAnimationIdie",0.5f);
    }

    public IEnumerator ShootOnScript3()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.Play("ban");
        // Only the first shot waits an extra 0.2 seconds, so it takes 1.9 seconds and later shots
        // take 1.7.
        if(checkCount == 0)
        {
             yield return new WaitForSeconds(0.2f);
        }
        // "ne" holds the shot index (0, 1, 2, 3) for 0.2 seconds, then is reset to 10.
        PlayerIdie.instance.amin.SetInteger("ne",checkCount);
         yield return new WaitForSeconds(0.2f);
        PlayerIdie.instance.amin.SetInteger("ne",10);
        if(checkCount == 1)
        {
            amin.Play("ngam");
        }
        // Trace: shots raise checkCount 0→1→2→3→4, so the fourth shot takes the else branch.
        checkCount ++;
        yield return new WaitForSeconds(1.5f);
        if(checkCount <4)
        {
            // A fresh coroutine fires the next shot, and the current one ends right after.
            StartCoroutine(ShootOnScript3());
        }
        else
        {
            // Adding a Rigidbody2D makes Balance fall under physics.
            Balance.instance.gameObject.AddComponent<Rigidbody2D>();
            ManagerTroll1.isPlay = true;
            Invoke("OnAnimationIdie",0.5f);
        }
    }
    public IEnumerator ShootOnScript4()
    {
        Instantiate(bullet, postBullet.position, Quaternion.identity);
        SoundManager.instance.shoot.Play();
        PlayerIdie.instance.amin.applyRootMotion = true;
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        amin.Play("ban");
        if(!callScript4)
        {
            // Reached only on the second call, after callScript4 has been cleared.
            amin.Play("ngam");
        }
          
        yield return new WaitForSeconds(0.2f);
        if(callScript4)
        {
            PlayerIdie.instance.OnScript4();
            callScript4 = false;
            yield return new WaitForSeconds(2);
            StartCoroutine(ShootOnScript4());
        }

    }

    public IEnumerator OnFall()
    {
        yield return new WaitForSeconds(0.5f);
        amin.GetComponent<EnamyIK>().enabled = false;
        gun.SetActive(false);
        gun3D.SetActive(true);
        Invoke("OnAnimationIdie",0.1f);
    }
    public void OnAnimationIdie()
    {
        amin.SetTrigger("idie");
        
    }
    void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.CompareTag("diecheck") && isLife)
        {
            OnDie();
            // isLife limits this trigger path to one OnDie, though OnDie itself is public.
            isLife = false;
        }
        
    }
    public void OnDie()
    {
        SoundManager.instance.die.Play();
        amin.SetTrigger("die");
        GetComponent<SetPosition>().OnDie();
        if(ManagerTroll1.instance.script == 4)
        {
            // In scenario 4 the body is thrown up and to the right at (3, 3).
            GetComponent<Rigidbody2D>().velocity = new Vector2(3,3);
        }
    }

    void Update()
    {
        if(moveGun)
        {
            gun.transform.Translate(new Vector2(0,0.7f*Time.deltaTime));
            // Moves 0.7 units per second upward in local space, stopping once within 0.2 below
            // postBullet.
            if(gun.transform.position.y >  postBullet.position.y-0.2f)
            {
                moveGun = false;
            }
        }   
    }
}
