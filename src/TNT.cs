/*
 * Explodes on a collision or on No(). It disables the box collider, spawns Boom unless Story4
 * exists, shakes the camera, and enables the circle collider for 0.2 s; Player-tagged Playerlv3
 * colliders reported entering during that window are killed with zero force. It then plays its
 * sound, hides its sprite, and deactivates the spawned Boom 2.5 s later. In Story2 scenes the
 * sprite hides at once and EffctTNT is called, and in Story7 scenes the first 0.2 s wait is
 * skipped.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TNT : MonoBehaviour
{
    public GameObject Boom;
    public GameObject BoomPr;

    public float dt;
    private void Start()
    {
        dt  = 0.2f;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        StartCoroutine(Delay());
    }

    public void No()
    {
        StartCoroutine(Delay());
    }
    IEnumerator Delay()
    {
        if (Story2.instance)
        {
            GetComponent<SpriteRenderer>().enabled = false;
        }
        GetComponent<BoxCollider2D>().enabled = false;

        if (!Story4.instance)
        {
            BoomPr = Instantiate(Boom, transform.position, transform.rotation) as GameObject;
        }
        if (Story7.instance == null)
        {
            yield return new WaitForSeconds(0.2f);
        }


        if (Story2.instance)
        {
            Story2.instance.EffctTNT();
        }

        if (CameraManager.instance)
        {
            CameraManager.instance.StartCoroutine(CameraManager.instance.Vibrate());
            
        }

        GetComponent<CircleCollider2D>().enabled = true;
        yield return new WaitForSeconds(0.2f);

        GetComponent<AudioSource>().Play();
        GetComponent<SpriteRenderer>().enabled = false;
        GetComponent<CircleCollider2D>().enabled = false;


        yield return new WaitForSeconds(2.5f);
        if (BoomPr)
        {
            BoomPr.SetActive(false);
        }



    }
    public void No2()
    {
 
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && collision.GetComponent<Playerlv3>())
        {
            collision.GetComponent<Playerlv3>().Ondie();
            collision.GetComponent<Playerlv3>().OnDieFocore2D(new Vector2(0, 0));
        }
    }
}
