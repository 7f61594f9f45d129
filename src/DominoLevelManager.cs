/*
 * Applies per-level setup for domino levels. LevelScript takes a level number and fires the crane
 * animation trigger nha, either on the single Cranes.instance or on every object tagged crane. For
 * some levels it also retunes Rigidbody2D values on objects found by scene path. Levels 25 and 26
 * start coroutines that change the wheel again three seconds later. The static instance is set in
 * Awake, but Cranes.instance is only set in Cranes.Start, so LevelScript must not run before the
 * crane has started.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DominoLevelManager : MonoBehaviour
{
    public static DominoLevelManager instance;
    void Start()
    {
        
    }
    private void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// A level that is not listed, such as a negative number or one above 40, matches no case and
    /// changes nothing. Level 0 is listed but also does nothing.
    /// </summary>
    public void LevelScript(int level)
    {
        switch (level)
        {
            case 0:
                {
                   
                    break;
                }
            case 1:
                {
                    // Needs a Cranes object that has already run Start. Otherwise Cranes.instance
                    // is null and this line throws before the trigger fires.
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                    break;
                }
            case 2:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                    // GameObject.Find with a slash path walks the hierarchy from a root object
                    // named maps and only returns active objects. A null result makes the lines
                    // below throw.
                    GameObject gamea = GameObject.Find("maps/M7/WheelMain");
                    Debug.Log(gamea.name);
                    // Drag 0.7 and angular drag 0.6 make the wheel lose linear and spin speed over
                    // time, and mass 3 sets how much it resists being pushed.
                    gamea.GetComponent<Rigidbody2D>().drag = 0.7f;
                    gamea.GetComponent<Rigidbody2D>().angularDrag = 0.6f;
                    gamea.GetComponent<Rigidbody2D>().mass = 3;
                    break;
                }
            case 3:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                    break;
                }
            case 4:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                    break;
                }
            case 5:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 6:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 7:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 8:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 9:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 10:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 11:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 12:
                {
                    // The trigger goes to every object tagged crane instead of only
                    // Cranes.instance. Each tagged object must carry an Animator, and if none are
                    // tagged, nothing fires.
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }

                    GameObject e = GameObject.Find("maps/M16/Phz/aXX16");
                    // Mass 30 makes this body hard to move for any body of much smaller mass.
                    e.GetComponent<Rigidbody2D>().mass = 30;
                    break;
                }
            case 13:
                {
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }

                    break;
                }
            case 14:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 15:
                {
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }
                    break;
                }
            case 16:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 17:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 18:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 19:
                {
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }

                    break;
                }
            case 20:
                {
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }

                    break;
                }
            case 21:
                {
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }

                    break;
                }
            // Levels 22 and 23 share this setup.
            case 22:
            case 23:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    GameObject ball = GameObject.Find("maps/M28/Phz/Soccer-Ball");
                    // The first ball falls with six times the project gravity. The second ball
                    // gets half the first ball's mass, 1.5 against 3.
                    ball.GetComponent<Rigidbody2D>().gravityScale = 6;
                    ball.GetComponent<Rigidbody2D>().mass = 3;

                    GameObject ball2 = GameObject.Find("maps/M28/Phz/Soccer-Ball (1)");
                    ball2.GetComponent<Rigidbody2D>().mass = 1.5f;
                    break;
                }
            case 24:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    GameObject ball = GameObject.Find("maps/M28/Phz/Soccer-Ball");
                    ball.GetComponent<Rigidbody2D>().gravityScale = 6;
                    ball.GetComponent<Rigidbody2D>().mass = 3;

                    List<GameObject> lsObject = new List<GameObject>();
                   
                    // Iterating a Transform visits only its direct children. Only the immediate
                    // children of blist are collected, not deeper descendants.
                    foreach (Transform item in GameObject.Find("maps/M28/Phz/blist").transform)
                    {
                        lsObject.Add(item.gameObject);
                    }

                    // Resources.Load looks for an asset named Phz under a Resources folder. The as
                    // cast yields null if none is found or it is not a PhysicsMaterial2D, and that
                    // null is then what each body receives.
                    PhysicsMaterial2D color = Resources.Load("Phz") as PhysicsMaterial2D;
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Rigidbody2D>().sharedMaterial = color;
                        // Mass 0.1 makes each of these pieces thirty times lighter than the ball
                        // set above to mass 3.
                        lsObject[i].GetComponent<Rigidbody2D>().mass = 0.1f;
                    }
                    break;
                }
            case 25:
                {
                    // Levels 25 and 26 use the M24 ball and wheel. Both are looked up before
                    // anything changes, and the wheel is passed to the delayed coroutine.
                    GameObject ball = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                    GameObject wheel = GameObject.Find("maps/M24/Phz/Wheel");

                    ball.GetComponent<Rigidbody2D>().mass = 10;
                    ball.GetComponent<Rigidbody2D>().gravityScale = 2.2f;

                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                    // The coroutine runs on this manager, so it is cancelled if the manager is
                    // disabled or destroyed within the three seconds.
                    StartCoroutine(DelayLevel25(wheel));
                    break;
                }
            case 26:
                {
                    GameObject ball = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                    GameObject wheel = GameObject.Find("maps/M24/Phz/Wheel");

                    ball.GetComponent<Rigidbody2D>().mass = 10;
                    ball.GetComponent<Rigidbody2D>().gravityScale = 2.2f;
                 
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");
                    StartCoroutine(DelayLevel26(wheel));
                  
                    break;
                }
            // Levels 27 and 28 only fire the crane trigger, as do 30 and 31 and 36 to 40 below.
            case 27:
            case 28:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 29:
                {
                    GameObject ball = GameObject.Find("maps/M24/Phz/Soccer-Ball");
                    GameObject wheel = GameObject.Find("maps/M24/Phz/Wheel");

                    // Level 29 lightens both wheels, to 0.5 and 0.61, against a ball of mass 2,
                    // and all three masses are set before the crane trigger fires.
                    wheel.GetComponent<Rigidbody2D>().mass = 0.5f;
                    ball.GetComponent<Rigidbody2D>().mass = 2;
                    GameObject wheel1 = GameObject.Find("maps/M24/Phz/Wheel (1)");
                    wheel1.GetComponent<Rigidbody2D>().mass = 0.61f;

                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            case 30:
            case 31:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
            // Levels 32 to 35 trigger every crane-tagged object, as levels 12, 13, 15, 19, 20 and
            // 21 do.
            case 32:
            case 33:
            case 34:
            case 35:
                {
                    List<GameObject> lsObject = new List<GameObject>();
                    lsObject.AddRange(GameObject.FindGameObjectsWithTag("crane"));
                    for (int i = 0; i < lsObject.Count; i++)
                    {
                        lsObject[i].GetComponent<Animator>().SetTrigger("nha");
                    }

                    break;
                }
            case 36:
            case 37:
            case 38:
            case 39:
            case 40:
                {
                    Cranes.instance.GetComponent<Animator>().SetTrigger("nha");

                    break;
                }
        }
    }
    /// <summary>
    /// Three seconds after level 25 starts, the wheel's mass is set to 3. The final yield only
    /// waits one more frame before the coroutine ends.
    /// </summary>
    IEnumerator DelayLevel25(GameObject whell)
    {
        yield return new WaitForSeconds(3f);
        whell.GetComponent<Rigidbody2D>().mass = 3f ;
       
        yield return 0;
    }
    IEnumerator DelayLevel26(GameObject whell)
    {
        // After three seconds the ball's velocity is replaced with a push left at 5 units per
        // second, and the wheel becomes heavier with gravity scale 2. The ball is looked up again
        // here, so if it is inactive or renamed by then, this throws.
        yield return new WaitForSeconds(3f);
        GameObject ball = GameObject.Find("maps/M24/Phz/Soccer-Ball");
        ball.GetComponent<Rigidbody2D>().velocity = new Vector2(-5, 0);
        whell.GetComponent<Rigidbody2D>().mass = 8;
        whell.GetComponent<Rigidbody2D>().gravityScale = 2;
    }
    void Update()
    {
        
    }
}
