/*
 * Drives a character through its Playerlv3 component. In idle mode it patrols, turning back when
 * the animator passes the right or left target's x. Otherwise, once within dt (1.5) of
 * playerTaget's x, it switches to the idle animation with Blend 3, calls Story51's attack once,
 * optionally turns, and stops via isStop.
 */
using UnityEngine;

public class Zombie : MonoBehaviour
{
	public Transform rightTaget;
	public Transform leftTaget;
	public Transform playerTaget;
	private Animator amin;
	public bool isIdiee;
	public bool isStop;
	public bool isRotate;
	public float dt;
	private void Start()
	{
		this.amin = base.GetComponent<Playerlv3>().amin;
		this.dt = 1.5f;
	}
	private void Update()
	{
		if (this.isIdiee)
		{
			if (this.amin.transform.position.x >= this.rightTaget.position.x)
			{
				base.GetComponent<Playerlv3>().Turning(-90f);
            }
            if (this.amin.transform.position.x <= this.leftTaget.position.x)
			{
                base.GetComponent<Playerlv3>().Turning(90f);
            }
		}
		else if (!this.isStop && this.amin.transform.position.x <= this.playerTaget.position.x + this.dt)
		{
			this.amin.SetTrigger("idie");
			this.amin.SetFloat("Blend", 3f);
			Story51.instance.OnZomBieActtack();
			if (this.isRotate)
			{
                base.GetComponent<Playerlv3>().Turning(90f);
            }
			this.isStop = true;
		}
    }
}
