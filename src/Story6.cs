/*
 * Runs a timed scene on one coroutine: DelayStart sets the camera's orthographicSize, resets mt's
 * offset, drives the two Playerlv3 animators and icons through fixed waits, starts the repeating
 * Fart coroutine and ends by calling Uimanager.instance.OnOnCompleteStartStory. Play then ends the
 * Fart loop through the shared iscall flag and runs DelayPlay. Separately, Update scrolls mt's
 * offset while check is 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Story6 : MonoBehaviour
{
    public static Story6 instance;
    public GameObject thangmay;
    public GameObject thangMayTang;
    public GameObject wcBoy;
    public GameObject wcBoyTuc;
    public Material mt;
    public GameObject paticcalFart;
    public Transform postFart;
    /// <summary>
    /// While true, each Fart run starts its successor after its 5-second wait; Play clears it and
    /// nothing in this class sets it back.
    /// </summary>
    bool iscall = true;
    Vector3 postplayer;
    Vector3 postplayerA;

    /// <summary>
    /// Public and not assigned in this class; Update scrolls only while it equals 1.
    /// </summary>
    public int check;
    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {


        StartCoroutine(DelayStart());
    }
    Vector2 vt;
    public float delay;
    // Update is called once per frame
    void Update()
    {
        if (check == 1)
        {
            // delay grows by a tenth of the elapsed time, so the y offset moves 0.1 per second
            // (0.5 after 5 seconds). x stays at the -0.355 also set in DelayStart.
            delay += Time.deltaTime/10f;
            mt.mainTextureOffset = new Vector2(-0.355f, delay);
        }
    }

    /// <summary>
    /// The waits add up to 13 seconds (1 + 1 + 5 + 2 + 2 + 2) before the completion call.
    /// </summary>
    public IEnumerator DelayStart()
    {
        Camera.main.orthographicSize = 3;
        Uimanager.instance.isChoose = false;





        mt.mainTextureOffset = new Vector2(-0.355f, 0);
        CameraManager.instance.transform.Translate(0, -3, 0);
        yield return new WaitForSeconds(1);
        wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.57f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.57f);

        yield return new WaitForSeconds(1);
        SoundManager.instance.elevator.Play();
        thangmay.GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(5);
        wcBoy.GetComponent<Playerlv3>().CreateIcon();
        wcBoyTuc.GetComponent<Playerlv3>().CreateIcon();

        yield return new WaitForSeconds(2);
        wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoituoi");
        // Started rather than yielded, so the particle loop runs in parallel and this timeline
        // carries on without waiting for it.
        StartCoroutine(Fart());

        yield return new WaitForSeconds(2);
        wcBoy.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoito");
        wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("met");
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0.72f);

        yield return new WaitForSeconds(2);
        Uimanager.instance.OnOnCompleteStartStory();
    }
    public IEnumerator Fart()
    {
        Instantiate(paticcalFart).transform.position = postFart.position;
        SoundManager.instance.fartShort.Play();


        yield return new WaitForSeconds(5);

        if (iscall == true)
        {
            StartCoroutine(Fart());
        }
    }

    public void Play()
    {
        StopCoroutine(Fart());
        // Clearing the flag is what ends the loop: the running Fart finishes its current wait,
        // sees false and starts no successor, so no more particles appear after Play.
        iscall = false;
        StartCoroutine(DelayPlay());
    }
    IEnumerator DelayPlay()
    {

        yield return new WaitForSeconds(2);

        wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localPosition = new Vector3(0,-0.533f,0.66f);
        wcBoyTuc.GetComponent<Playerlv3>().amin.transform.localEulerAngles = new Vector3(0, 180, 0);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetTrigger("boxing");
        yield return new WaitForSeconds(0.3f);
        wcBoy.GetComponent<Playerlv3>().Ondie();
        wcBoy.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        SoundManager.instance.hit.Play();
        yield return new WaitForSeconds(1);
        wcBoyTuc.GetComponent<Playerlv3>().amin.SetFloat("Blend", 0);
        // 25 steps of -0.06 move wcBoyTuc 1.5 units along its own x axis, one step per wait of at
        // least 0.01 seconds.
        for (int i = 0; i < 25; i++)
        {
            yield return new WaitForSeconds(0.01f);
            wcBoyTuc.transform.Translate(-0.06f, 0, 0);
        }
        wcBoyTuc.GetComponent<Playerlv3>().Turning(-90);
        wcBoyTuc.GetComponent<Playerlv3>().amin.Play("Kick");
        yield return new WaitForSeconds(0.5f);
        SoundManager.instance.hitFight.Play();

        wcBoy.GetComponent<Playerlv3>().OnDieFocore3D(new Vector3(-10, 5, 0));
        wcBoy.GetComponent<Playerlv3>().ShowDP3D();
        wcBoyTuc.GetComponent<Playerlv3>().icon.GetComponent<Icon>().Loadicon("cuoi");


    }
}
