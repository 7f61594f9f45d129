/*
 * Stages a two-player scene whose ending depends on the level number passed to Play. DelayStart
 * freezes rotation on both players' Rigidbody2D, sets both to blend value 1, pauses their
 * animators after a second and then tells Uimanager the intro is done. DelayPlay resumes the
 * animators, creates both icons, lightens and re-enables the taRight and taLeft bodies, and after
 * a shared wait of about three seconds runs the branch for 52, 53, 54 or 55.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class Story52 : MonoBehaviour
{
    public static Story52 instance;
    public Playerlv3 playerLeft;
    public Playerlv3 playerRight;
    public GameObject taRight;
    public GameObject taLeft;
    int check;

    void Start()
    {
        instance = this;
        StartCoroutine(DelayStart());
    }
    public IEnumerator DelayStart()
    {
        if (check == 0)
        {
            yield return new WaitForSeconds(0.1f);
            // FreezeRotation stops physics from rotating either player's body.
            playerLeft.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            playerRight.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
            playerLeft.Turning(0);
            playerLeft.amin.SetFloat("Blend", 1);
            playerRight.amin.SetFloat("Blend", 1);
            yield return new WaitForSeconds(1f);
            playerLeft.amin.enabled = false;
            playerRight.amin.enabled = false;
            yield return new WaitForSeconds(1f);
            Uimanager.instance.OnOnCompleteStartStory();
        }
        yield return new WaitForSeconds(0);
    }
    public void Play(int lv)
    {
        StartCoroutine(DelayPlay(lv));
    }
    /// <summary>
    /// A level outside 52 to 55 matches no case, so the coroutine ends after the shared setup with
    /// both icons created but no icon key loaded.
    /// </summary>
    public IEnumerator DelayPlay(int lv)
    {
         
            playerLeft.amin.enabled = true ;
            playerRight.amin.enabled = true;
            yield return new WaitForSeconds(1f);
            playerLeft.CreateIcon();
            playerRight.CreateIcon();
            // A mass of 0.1 makes both bodies easy for other bodies to push.
            taRight.GetComponent<Rigidbody2D>().mass = 0.1f;
            taLeft.GetComponent<Rigidbody2D>().mass = 0.1f;
            // Deactivating taRight and reactivating it on a later frame makes Unity run its
            // components' OnDisable and then OnEnable again.
            taRight.SetActive(false);
            yield return new WaitForSeconds(0.01f);
            taRight.SetActive(true);
            yield return new WaitForSeconds(2f);
            switch (lv)
            {
                // Cases 52 and 53 mirror each other; for 52 the left player's last change comes
                // about 11.01 seconds after Play (1 + 0.01 + 2 + 1 + 7).
                case 52:
                    playerRight.icon.GetComponent<Icon>().Loadicon("het");
                    playerRight.amin.SetFloat("Blend", 0);
                    yield return new WaitForSeconds(1f);
                    playerLeft.icon.GetComponent<Icon>().Loadicon("cuoituoi");
                    yield return new WaitForSeconds(7f);
                    playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                    playerLeft.amin.SetFloat("Blend", 0);
                    break;
                case 53:
                    playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                    playerLeft.amin.SetFloat("Blend", 0);
                    yield return new WaitForSeconds(1f);
                    playerRight.icon.GetComponent<Icon>().Loadicon("cuoituoi");
                    yield return new WaitForSeconds(7f);
                    playerRight.icon.GetComponent<Icon>().Loadicon("het");
                    playerRight.amin.SetFloat("Blend", 0);
                    break;
                // Cases 54 and 55 mirror each other: the losing player's Rigidbody2D is destroyed
                // before OnDieFocore3D, and a second later the other player wakes, with
                // OnWaking(true) for the right player and OnWaking(false) for the left.
                case 54:
                    playerLeft.icon.GetComponent<Icon>().Loadicon("het");
                    playerLeft.amin.SetFloat("Blend", 0);
                    yield return new WaitForSeconds(6.5f);
                    Destroy(playerLeft.GetComponent<Rigidbody2D>());
                    playerLeft.OnDieFocore3D(new Vector3(0, 0, 0));
                    yield return new WaitForSeconds(1);
                    playerRight.OnWaking(true);
                    break;
                case 55:
                    playerRight.icon.GetComponent<Icon>().Loadicon("het");
                    playerRight.amin.SetFloat("Blend", 0);
                    yield return new WaitForSeconds(6.5f);
                    Destroy(playerRight.GetComponent<Rigidbody2D>());
                    playerRight.OnDieFocore3D(new Vector3(0, 0, 0));
                    yield return new WaitForSeconds(1);
                    playerLeft.OnWaking(false);
                    break;
            }
    }
    private void Update()
    {
        
    }
}
