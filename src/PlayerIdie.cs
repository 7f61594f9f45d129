/*
 * Controls a non-shooting character whose reactions depend on ManagerTroll1's script number.
 * OnScript2 turns the model and sets moveOnScript2. FixedUpdate then drives the character right
 * until it reaches x = 0. Bullet triggers kill it in scenario 1, and in scenario 3 only after
 * PlayerShoot has counted four shots. A "diecheck" trigger kills it in scenarios 2 and 4. Deaths
 * go through SetPosition.OnDie and the die animation trigger.
 */
using UnityEngine;

public class PlayerIdie : MonoBehaviour
{
    public Animator amin;
    public bool moveOnScript2;
    public static PlayerIdie instance;
    bool script4;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }

    void Update()
    {
        
    }

    public void OnScript2()
    {
        moveOnScript2 = true;
        amin.SetTrigger("run");
        amin.gameObject.transform.Rotate(new Vector3(0,-90,0));
    }

    private void FixedUpdate() 
    {
        if(moveOnScript2)
        {
            // Only x is overwritten, so the current y velocity and gravity still apply while
            // running at 6 units per second.
            GetComponent<Rigidbody2D>().velocity = new Vector2(6f,GetComponent<Rigidbody2D>().velocity.y);
            if(transform.position.x >= 0)
            {
                // Turning +90 undoes the -90 applied in OnScript2 before the idle trigger.
                amin.gameObject.transform.Rotate(new Vector3(0,90,0));
                amin.SetTrigger("idie");
                GetComponent<Rigidbody2D>().velocity = new Vector2(0,0);
                moveOnScript2 = false;
            }
        }
    }

    void OnTriggerEnter2D(Collider2D collision) 
    {
        if(collision.CompareTag("bullet"))
        {
           if(ManagerTroll1.instance.script == 1)
           {
                 SoundManager.instance.hit.Play();
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                Destroy(collision.gameObject,0.1f);
                GetComponent<SetPosition>().OnDie();
                // Two seconds after a bullet death, DelayToDie turns the capsule back into a
                // trigger. This reverses a "die" contact, which makes it solid.
                Invoke("DelayToDie",2);
                
           }     
           // checkCount is raised by PlayerShoot.ShootOnScript3, which stops after reaching 4.
           if(ManagerTroll1.instance.script == 3 && PlayerShoot.instance.checkCount >= 4)
           {
                 SoundManager.instance.hit.Play();
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                Destroy(collision.gameObject,0.1f);
                GetComponent<SetPosition>().OnDie();
                Invoke("DelayToDie",2);
           }
        }
        if(collision.CompareTag("die"))
        {
            GetComponent<CapsuleCollider2D>().isTrigger = false;
        }
        if(collision.CompareTag("diecheck"))
        {
            // This death path plays no hit sound and destroys nothing.
            if(ManagerTroll1.instance.script == 2 || ManagerTroll1.instance.script == 4)
            {
                amin.applyRootMotion = true;
                amin.SetTrigger("die");
                GetComponent<SetPosition>().OnDie();
            }
        }
    }
    void DelayToDie()
    {
        GetComponent<CapsuleCollider2D>().isTrigger = true;
    }
    public void OnScript4()
    {
        amin.transform.Rotate(new Vector3(0,-140,0));
        amin.SetTrigger("rundow");
        script4 =true;
    }
}
