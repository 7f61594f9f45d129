/*
 * Plays an "ax"-tagged object's sound the first time it collides with this body, and keeps every
 * struck axe in a list to recognise repeats.
 */
using System.Collections.Generic;
using UnityEngine;
public class SoccorSound : MonoBehaviour
{

    private List<GameObject> ax = new List<GameObject>();

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (GetComponent<Rigidbody2D>().velocity != Vector2.zero)
        {
            if (GetComponent<Rigidbody2D>().velocity.y < 2 && GetComponent<Rigidbody2D>().velocity.y > -2 && GetComponent<Rigidbody2D>().velocity.x > -2 && GetComponent<Rigidbody2D>().velocity.x < 2)
            {

            }
            else
            {
                if (SoundManager.instance)
                {
                }
            }

        }
        if (collision.gameObject.tag == "ax")
        {
            bool isLast = true;
            // Linear scan over every earlier hit; any match marks this axe as already heard.
            for (int i = 0; i < ax.Count; i++)
            {
                if (ax[i] == collision.gameObject)
                {
                    isLast = false;
                }
            }
            if (isLast)
            {

                collision.gameObject.GetComponent<AudioSource>().Play();
            }
            // The axe is added on every hit, repeats included, so the list grows with each
            // collision.
            ax.Add(collision.gameObject);
        }
    }

}
