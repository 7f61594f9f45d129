/*
 * Handles an enemy's death. A diecheck trigger, a bullet (only on enemies with PlayerNogun) or a
 * ball collision each call OnDie, start a death animation and switch off the capsule collider.
 * OnDie swaps in the death material, plays the death sound and reports the first dead enemy that
 * has a chooser marker to Uimanager. OnDieFocore2D instead hides child 0, shows child 2 and
 * launches child 2's first child with the given velocity.
 */
using UnityEngine;

public class Enamy : MonoBehaviour
{
    public Animator amin;
    public static Enamy instance;
    public GameObject blood;
    public Material mtDie;
    public GameObject choseUi;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Resetting the rotation every frame keeps the enemy upright however physics turns it.
        transform.eulerAngles = new Vector3(0f, 0f, 0f);
    }
    public void OnDie()
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material=mtDie;
        SoundManager.instance.die.Play();
        
        // Only the first such enemy is recorded. Later deaths leave dieObject unchanged while it
        // is set.
        if (Uimanager.instance.dieObject == null&&choseUi!=null)
        {
            Uimanager.instance.dieObject = this.gameObject;
        }
    }
    public void OnDieFocore2D(Vector2 value)
    {
        GetComponent<CapsuleCollider2D>().enabled = false;
        Destroy(GetComponent<Rigidbody2D>());
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).gameObject.SetActive(true);
        transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
        transform.GetChild(2).transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = value;
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("diecheck"))
        {
            OnDie();
            amin.SetTrigger("die");
            Destroy(GetComponent<Rigidbody2D>());
            GetComponent<CapsuleCollider2D>().enabled = false;
        }
        if (collision.CompareTag("bullet"))
        {
            if (GetComponent<PlayerNogun>())
            {
                OnDie();
                amin.SetTrigger("diefly");
                Destroy(collision.gameObject);
                GameObject.Find("bapbenh").AddComponent<Rigidbody2D>();
                GetComponent<CapsuleCollider2D>().enabled = false;
            }
        }        
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Checking for the Rigidbody2D lets a later ball contact skip the death code once the body
        // has been removed.
        if (collision.gameObject.CompareTag("ball") && GetComponent<Rigidbody2D>())
        {
            Destroy(GetComponent<Rigidbody2D>());
            OnDie();
            amin.SetTrigger("die");
            GetComponent<CapsuleCollider2D>().enabled = false;
            // Child 1 gets a body only if it has none yet, so repeated deaths never stack two
            // Rigidbody2D components.
            if (!transform.GetChild(1).gameObject.GetComponent<Rigidbody2D>())
            {
                transform.GetChild(1).gameObject.AddComponent<Rigidbody2D>();
            }
          
        }
    }
}
