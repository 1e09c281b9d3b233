/*
 * Drives an Animator from start to finish, then sends Error to TextWriter.
 */
using UnityEngine;


[System.Serializable]
public class initBar : MonoBehaviour {
	public Transform TextWriter;
	public Animator animator;

	public virtual void initBarFinish (int init)
	{
		// Any other value of init leaves the animation state unchanged.
		if (init==1)
		{
			animator.SetBool("initStart", false);
			animator.SetBool("initFinish",true);
			this.TextWriter.SendMessage("Error");
		}
	}

	public virtual void Awake ()
	{
		// The Animator is cached in Awake so it is ready before Start sets its flags.
		animator=GetComponent<Animator>();
	}

	public virtual void Start ()
	{
		animator.SetBool ("initIdle", false);
		animator.SetBool ("initStart", true);
	}

	public virtual void Update () {
	
	}
}
