/*
 * Registers a singleton and turns its Animator on two seconds after Start. Exposes methods that
 * play its own sound or its first child's sound.
 */
using UnityEngine;

public class Messenger : MonoBehaviour
{
    public static Messenger instance;
    int check;
    void Start()
    {
        instance = this;
        Invoke("MessenderOnStart",2);
    }

    public void MessenderOnStart()
    {
        gameObject.GetComponent<Animator>().enabled = true;
    }
    void Update()
    {
        
    }

    public void MessenderOn()
    {
        gameObject.GetComponent<AudioSource>().Play();
    }
    public void MessenderOn1()
    {
        check ++;
        // check counts calls, so Story2.OnEndScript runs only on the first call; every call still
        // plays the child's sound.
        if(check ==1)
        {
            Story2.instance.OnEndScript();
        }
        gameObject.transform.GetChild(0).GetComponent<AudioSource>().Play();
    }

}
