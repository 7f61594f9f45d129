/*
 * Drives a jointed character: idle animation setup, appearance swaps, turn-and-move triggers,
 * pushing or kicking, and death. Start keeps the Animator off. With Managerlv's AdModStyle 0 it
 * starts at once with Blend 0; otherwise RandumAnimation starts it after a random delay with a
 * random Blend. Update keeps the icon above tagetIcon and drags post to the push or kick anchor.
 * Ondie runs once per character and is triggered by ball collisions unless isMainPlayer is set.
 * OnDieFocore3D frees the body3D parts as physics bodies with one shared velocity.
 */
using System.Collections.Generic;
using UnityEngine;

public class Playerlv3 : MonoBehaviour
{
    public Animator amin;
    public Material mtDie;
    public GameObject post;
    public Transform tagetPush;
    public bool isMainPlayer;
    public bool iskick;
    public GameObject kickPost;
    public GameObject icon;
    public Transform tagetIcon;
    public GameObject vay;
    public Material mtGirl;
    public GameObject choseUi;
    public GameObject RIP;
    public GameObject nguc;
    public GameObject mong;
    public GameObject chanr;
    public GameObject chanl;
    public GameObject than;
    /// <summary>
    /// Index 0 holds the child shown by ShowDP3D. Indexes 1 and 3 must carry CapsuleColliders for
    /// IsGirl.
    /// </summary>
    public List<GameObject> body3D = new List<GameObject>();
    public List<GameObject> box = new List<GameObject>();
    /// <summary>
    /// Cleared by the first Ondie so later calls do nothing.
    /// </summary>
    bool isfordie = true;
    
    float timecount;
    public GameObject hp;
    void Start()
    {
        amin.enabled = false;
        // The float Range covers 0 to 1.9 seconds, so characters start their animations out of
        // step.
        float ra = UnityEngine.Random.Range(0,1.9f);
        // Unity's bool check is false when no Managerlv exists, which falls through to the random
        // start.
        if(Managerlv.instance)
        {   
            if(Managerlv.instance.AdModStyle == 0)
            {
                amin.enabled = true;
                amin.SetFloat("Blend",0);
            }
            else
            {
                 Invoke("RandumAnimation",ra);
            }
          }
        else 
        {
            Invoke("RandumAnimation",ra);
        }

    }

    void RandumAnimation()
    {
        amin.enabled = true;
        // The int Range excludes 8, giving 1 to 7. Blend is 0 for 1 and 3 (2 in 7), 0.142 for 2, 4
        // and 6 (3 in 7), and 0.571 for 5 and 7 (2 in 7).
        int ne = Random.Range(1,8);
        float r = 0;
        switch (ne)
        {
            case 1:
                r= 0;
                break;
            case 2:
                r= 0.142f;
                break;
            case 3:
                r= 0f;
                break;
            case 4:
                r= 0.142f;
                break;
            case 5:
                r= 0.571f;
                break;
            case 6:
                r= 0.142f;
                break;
            case 7:
                r= 0.571f;
                break;
        }
        amin.SetFloat("Blend",r);
    }


    /// <summary>
    /// Passing false changes nothing. Passing true enables two body3D colliders, shows vay and
    /// applies mtGirl to the skinned mesh and three mesh parts.
    /// </summary>
    public void IsGirl(bool isgirl)
    {
        if(isgirl)
        {
            body3D[1].GetComponent<CapsuleCollider>().enabled = true;
            body3D[3].GetComponent<CapsuleCollider>().enabled = true;
            vay.SetActive(true);
            transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtGirl;
            mong.GetComponent<MeshRenderer>().material = mtGirl;
            chanr.GetComponent<MeshRenderer>().material = mtGirl;
            chanl.GetComponent<MeshRenderer>().material = mtGirl;
            Debug.Log("dm");
        }
    }

    public void ColorChange(Material MT)
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = MT;
    }
    /// <summary>
    /// Same material swap as ColorChange, but also hides every box object.
    /// </summary>
    public void IsZombie(Material mt)
    {
        transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mt;
        for(int i = 0; i< box.Count;i++)
        {
            box[i].SetActive(false);
        }
    }

    public void SetBox(bool isShow)
    {
        for(int i = 0; i< box.Count;i++)
        {
            box[i].SetActive(isShow);
        }
    }
    public void CreateIcon()
    {
        GameObject icon1 = Resources.Load ("icon") as GameObject;
        // The instance comes from the "icon" prefab under Resources; once stored in icon, Update
        // keeps it 0.4 units above tagetIcon.
        icon = Instantiate(icon1);
    }

    public void OnSitDown(bool isRight)
    {
        GetComponent<Playerlv3>().amin.SetTrigger("sitdown");
        // Sets an absolute facing: 90 degrees for right, -90 for left. OnPush and OnKick rotate
        // relative to the current facing instead.
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0,isRight == false? -90:90,0);
    }

    public void OnWaking(bool isRight)
    {
        GetComponent<Playerlv3>().amin.SetTrigger("walking");
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0,isRight == false? -90:90,0);
    }

    public void Run(bool isRight)
    {
        GetComponent<Playerlv3>().amin.SetTrigger("run");
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0,isRight == false? -90:90,0);
    }

    public void Turning(float angle)
    {
        GetComponent<Playerlv3>().amin.gameObject.transform.localEulerAngles = new Vector3(0,angle,0);;
    }

    public void BackPlayerToPosAmin()
    {
        // Moves the root to the model's current x and resets the model to its rest offset, so the
        // model's own drift is transferred to the root.
        transform.position = new Vector3(amin.transform.position.x,transform.position.y,transform.position.z);
        amin.transform.localPosition = new Vector3(0f, -0.533f, 0.66f);
    }

    public void BackPlayerToPosAminXY()
    {
        // Same as BackPlayerToPosAmin but also takes the model's y.
        transform.position = new Vector3(amin.transform.position.x,amin.transform.position.y,transform.position.z);
        amin.transform.localPosition = new Vector3(0f, -0.533f, 0.66f);
    }
    void Update()
    {
        

        if(icon)
        {
            icon.transform.position = new Vector3(tagetIcon.position.x,tagetIcon.position.y + 0.4f,tagetIcon.position.z);
        }
        if(isMainPlayer)
        {
            post.transform.position = tagetPush.transform.position;
        }
        // When both flags are set, the kick anchor is applied last and wins.
        if(iskick)
        {
            post.transform.position = kickPost.transform.position;
        }
    }

    void OnCollisionEnter2D(Collision2D collision) 
    {
        // Players pushing or kicking have isMainPlayer set and are spared by the ball.
        if(collision.gameObject.CompareTag("ball") && !isMainPlayer)
        {
            Ondie();
        }
    }
    public void OnTanXac()
    {
        // The int Range gives 1 to 9. Disabling that part's HingeJoint2D detaches it from the 2D
        // body.
        int vt=Random.Range(1,10);
        transform.GetChild(2).transform.GetChild(vt).GetComponent<HingeJoint2D>().enabled = false;
    }

    /// <summary>
    /// Sets velocity on one part only; it does not unlock constraints the way OnDieFocore3D does.
    /// </summary>
    public void OnDieFocore3DTaget(Vector3 value,int taget)
    {
        body3D[taget].GetComponent<Rigidbody>().velocity = value;
    }


    public void OnDieFocore3D(Vector3 value)
    {
        // With the Animator off, the physics pass below moves the body instead of the animation.
        amin.enabled = false;
        for(int i=0;i<body3D.Count;i++)
        {
            if(body3D[i].GetComponent<Rigidbody>())
            {
                // Only the first collider type found is enabled, checked in order: capsule, then
                // box, then sphere. Parts without a Rigidbody are skipped in both passes.
                if(body3D[i].GetComponent<CapsuleCollider>())
                {
                    body3D[i].GetComponent<CapsuleCollider>().enabled = true;
                }
                else if(body3D[i].GetComponent<BoxCollider>())
                {
                    body3D[i].GetComponent<BoxCollider>().enabled = true;
                }
                else if(body3D[i].GetComponent<SphereCollider>())
                {
                    body3D[i].GetComponent<SphereCollider>().enabled = true;
                }
                body3D[i].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
                if(body3D[i].GetComponent<CharacterJoint>())
                {
                    body3D[i].GetComponent<CharacterJoint>().enableCollision = true;
                    body3D[i].GetComponent<CharacterJoint>().enableProjection = true;
                    body3D[i].GetComponent<CharacterJoint>().projectionAngle = 180;
                }
            }
            
        }

        // Velocity is applied in a second pass, after every part is unconstrained and collidable.
        for(int i=0;i<body3D.Count;i++)
        {
            if(body3D[i].GetComponent<Rigidbody>())
            {
                body3D[i].GetComponent<Rigidbody>().velocity = value;
            }
            
        }
    }
    public void ShowDP3D()
    {
        body3D[0].transform.GetChild(0).gameObject.SetActive(true);
        // The shown child is destroyed four seconds later.
        Destroy(body3D[0].transform.GetChild(0).gameObject,4);
    }

    /// <summary>
    /// Hides child 0 and launches the first part under child 2 with the given velocity.
    /// </summary>
    public void OnDieFocore2D(Vector2 value)
    {
        transform.GetChild(0).gameObject.SetActive(false);
        transform.GetChild(2).transform.GetChild(0).GetComponent<Rigidbody2D>().velocity = value;
    }
    public void Ondie()
    {
        if(isfordie)
        {
            isfordie = false;
            SoundManager.instance.OnPlayDie();
            if(Managerlv.instance && Managerlv.instance.AdModStyle != 0 )
            {
                // Resets the random idle blend, so the die trigger starts from the same state
                // every time.
                amin.SetFloat("Blend",0);
            }
            amin.SetTrigger("die");
            // The death material is only applied when the character has exactly three children.
            if(transform.childCount == 3)
            {
                transform.GetChild(0).GetChild(0).gameObject.GetComponent<SkinnedMeshRenderer>().material = mtDie;
            }
            GetComponent<CapsuleCollider2D>().offset = new Vector2(-0.047f,-0.42f);
            // The collider shrinks to a small 0.14 circle near the feet so the body lies low.
            GetComponent<CapsuleCollider2D>().size = new Vector2(0.14f,0.14f);
            if(Uimanager.instance)
            { 
                if(Uimanager.instance.checkValueLevel == 5)
                 {
                    GetComponent<CapsuleCollider2D>().enabled = false;
                 }
                // Records only the first dying character that has a choseUi, and keeps that one.
                if(Uimanager.instance.dieObject == null && choseUi != null)
                {
                    Uimanager.instance.dieObject = gameObject;
                }
                if(icon != null)
                {
                    icon.GetComponent<Icon>().Loadicon("0");
                }
            }
        }
    }

    public void OnPush(GameObject ball)
    {
        // Turns -90 when the ball lies to the right (greater x), otherwise +90, relative to the
        // current facing.
        if(ball.transform.position.x >  transform.position.x)
        {
            amin.gameObject.transform.Rotate(0,-90,0);
        }   
        else
        {
            amin.gameObject.transform.Rotate(0,90,0);
        }
        isMainPlayer = true;
        post.SetActive(true);
        amin.SetTrigger("push");
        // Four seconds later OnDelay clears isMainPlayer, which stops post tracking and makes the
        // character vulnerable to the ball again.
        Invoke("OnDelay",4);
    }

    void OnDelay()
    {
        isMainPlayer = false;
    }

    public void OnKick(GameObject obs)
    {
        if(obs.transform.position.x >  transform.position.x)
        {
            amin.gameObject.transform.Rotate(0,-90,0);
        }   
        else
        {
            amin.gameObject.transform.Rotate(0,90,0);
        }
        

        // No OnDelay is scheduled here, so both flags stay set until other code clears them.
        isMainPlayer = true;
        iskick = true;
        post.SetActive(true);
        amin.SetTrigger("kick");
    }
}
