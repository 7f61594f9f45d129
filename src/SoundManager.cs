/*
 * Holds every shared game sound, reached through the static instance that Awake sets before any
 * Start runs. In Start it appends the AudioSource of each child of six container transforms to the
 * matching list. The On* methods then play those lists round-robin, one clip per call, each list
 * with its own index.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public AudioSource die;
    public AudioSource die2;
    public AudioSource shoot;
    public AudioSource hit;
    public AudioSource hitFight;
    public AudioSource whell;
    public AudioSource balloon;
    public AudioSource win;
    public AudioSource lost;
    public AudioSource fart;
    public AudioSource laugh;
    public AudioSource elevator;
    public AudioSource fartShort;
    public AudioSource sadLoveStory;
    public AudioSource sadLove;
    public AudioSource metaHit;
    public AudioSource bikeCrash;
    public AudioSource CarCrash;
    public AudioSource sword;
    public AudioSource play;
    public AudioSource woodHit;
    public AudioSource UIClick;
    public AudioSource UIClick1;
    public AudioSource zombie;
    public AudioSource train;
    public AudioSource tankShoot;
    public AudioSource key;
    public List<AudioSource> hitRock;
    public List<AudioSource> hitDomino;
    public List<AudioSource> hitSoccor;
    public List<AudioSource> carList;
    public List<AudioSource> comboList;
    public List<AudioSource> hooray;
    public Transform PostRock;
    public Transform PostDomino;
    public Transform PostSoccor;
    public Transform PostCar;
    public Transform combo;
    public Transform hoorayP;
    public static SoundManager instance;
    private int comb;
    private int cr;
    private int roc;
    private int domino;
    private int soccor;
    /// <summary>
    /// Must be run with StartCoroutine. It waits 1 s before each clip, so three clips play at 1, 2
    /// and 3 s.
    /// </summary>
    public IEnumerator OnHooray()
    {
        for (int i = 0; i < hooray.Count; i++)
        {
            yield return new WaitForSeconds(1);
            hooray[i].Play();
        }
    }
    /// <summary>
    /// Stops every hooray clip, including any still waiting in a running OnHooray; that coroutine
    /// itself continues.
    /// </summary>
    public void OnOffHooray()
    {
        for (int i = 0; i < hooray.Count; i++)
        {
            hooray[i].Stop();
        }
    }
    public void OnPlayDie()
    {
        die.Play();
    }
    public void OnCombo()
    {
        // Only the clip whose index equals comb plays; an empty list plays nothing.
        for (int i = 0; i < comboList.Count; i++)
        {
            if (i == comb)
            {
                comboList[i].Play();
            }
        }
        comb++;
        // The index wraps when it reaches the count: with three clips, calls play 0, 1, 2, 0.
        if (comb == comboList.Count)
        {
            comb = 0;
        }
    }
    /// <summary>
    /// Same round-robin as OnCombo, using its own index cr, so car sounds advance independently of
    /// the others.
    /// </summary>
    public void OnCar()
    {
        for (int i = 0; i < carList.Count; i++)
        {
            if (i == cr)
            {
                carList[i].Play();
            }
        }
        cr++;
        if (cr == carList.Count)
        {
            cr = 0;
        }
    }
    /// <summary>
    /// Same rotation through hitRock with the roc index.
    /// </summary>
    public void OnHitRock()
    {
        for (int i = 0; i < hitRock.Count; i++)
        {
            if (i == roc)
            {
                hitRock[i].Play();
            }
        }
        roc++;
        if (roc == hitRock.Count)
        {
            roc = 0;
        }
    }
    /// <summary>
    /// Same rotation through hitDomino with the domino index.
    /// </summary>
    public void OnHitDomino()
    {
        for (int i = 0; i < hitDomino.Count; i++)
        {
            if (i == domino)
            {
                hitDomino[i].Play();
            }
        }
        domino++;
        if (domino == hitDomino.Count)
        {
            domino = 0;
        }
    }
    /// <summary>
    /// Rotates through hitSoccor with the soccor index; sp is not read.
    /// </summary>
    public void OnHitSoccor(float sp)
    {
        for (int i = 0; i < hitSoccor.Count; i++)
        {
            if (i == soccor)
            {
                hitSoccor[i].Play();
            }
        }
        soccor++;
        if (soccor == hitSoccor.Count)
        {
            soccor = 0;
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        // Children are appended after any entries set in the inspector, and a child without an
        // AudioSource adds a null entry.
        foreach (Transform child in hoorayP)
        {
            hooray.Add(child.GetComponent<AudioSource>());
        }
        foreach (Transform child in combo)
        {
            comboList.Add(child.GetComponent<AudioSource>());
        }
        foreach (Transform child in PostRock)
        {
            hitRock.Add(child.GetComponent<AudioSource>());
        }
        foreach (Transform child in PostDomino)
        {
            hitDomino.Add(child.GetComponent<AudioSource>());
        }
        foreach (Transform child in PostCar)
        {
            carList.Add(child.GetComponent<AudioSource>());
        }
        foreach (Transform child in PostSoccor)
        {
            hitSoccor.Add(child.GetComponent<AudioSource>());
        }
    }
    /// <summary>
    /// Awake runs before any Start, so other scripts can use SoundManager.instance in their own
    /// Start.
    /// </summary>
    private void Awake()
    {
        instance = this;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
