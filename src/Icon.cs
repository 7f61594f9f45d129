/*
 * Shows one named icon among the children of the first child, with a short scale pulse and a
 * sound, and types a caption into text one character at a time. The typing field holds the running
 * typing coroutine so MakeText can stop it before starting another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Icon : MonoBehaviour
{
    public Text text;
    string vl;
    float countcheck;
    Coroutine typing;
    void Awake()
    {
        transform.Translate(100, 100, 100);
    }
    void Start () {
            Loadicon("cuoi");
    }
    public void MakeText(string txt)
    {
        // Cleared first and the earlier typing stopped because the coroutine appends, so a second
        // call does not add to the old caption.
        text.text = "";
        Loadicon("Canvas");
        if (typing != null)
        {
            StopCoroutine(typing);
        }
        typing = StartCoroutine(DelayText(txt));
    }
    IEnumerator DelayText(string tx)
    {
        // Typing starts 0.1 s after the call, then adds one character every 0.015 s, so a
        // 20-character caption takes about 0.4 s.
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < tx.Length; i++)
        {
            yield return new WaitForSeconds(0.015f);
            text.text += tx[i];
        }
    }
    /// <summary>
    /// Each child whose name matches is shown and plays the sound; all others are hidden, so an
    /// unknown name hides every icon.
    /// </summary>
    public void Loadicon(string icName)
    {
        StartCoroutine(DelayZoom());
        for (int i = 0; i < transform.GetChild(0).transform.childCount; i++)
        {
            if(transform.GetChild(0).GetChild(i).gameObject.name == icName)
            {
                transform.GetChild(0).GetChild(i).gameObject.SetActive(true);
                GetComponent<AudioSource>().Play();

            }
            else
            {
                transform.GetChild(0).GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    IEnumerator DelayZoom()
    {
        for (int i = 0; i < 10; i++)
        {
            yield return new WaitForSeconds(0.01f);
            if(i<5)
            {
                transform.localScale += new Vector3(0.05f, 0.05f, 0.001f);
            }
            else
            {
                transform.localScale -= new Vector3(0.05f, 0.05f, 0.001f);
            }
        }
        // Scale grows from 1 to 1.25 in x and y over five steps and shrinks back over five more,
        // then is set to exactly 1.
        transform.localScale = new Vector3(1f, 1f, 1f);
    }
    void FixedUpdate () {
        
	}
}
