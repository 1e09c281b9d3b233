/*
 * Shows which simulation mode is selected on four buttons: step and three play buttons. Each
 * button has an active and an inactive sprite. Each public method assigns all four sprites, so at
 * most one button looks active and no earlier call can leave another button lit. Start and
 * OnDisable set every button to inactive, so the menu always reopens with nothing selected.
 */
using UnityEngine;


[System.Serializable]
public class simulateMenu : MonoBehaviour {

	public Sprite play1Active;
	public Sprite play2Active;
	public Sprite play3Active;
	
	public Sprite play1Inactive;
	public Sprite play2Inactive;
	public Sprite play3Inactive;
	
	public Sprite stepActive;
	public Sprite stepInactive;	

	public Transform play1;
	public Transform play2;
	public Transform play3;
	public Transform step;

	public virtual void Start () {
		play1.GetComponent<SpriteRenderer>().sprite=play1Inactive;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Inactive;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Inactive;	
		step.GetComponent<SpriteRenderer>().sprite=stepInactive;		
	}

	/// <summary>
	/// Lights the step button and sets the three play buttons to inactive.
	/// </summary>
	public virtual void StepActive ()
	{
		 step.GetComponent<SpriteRenderer>().sprite=stepActive;	
		play1.GetComponent<SpriteRenderer>().sprite=play1Inactive;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Inactive;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Inactive;	
	}

	/// <summary>
	/// Sets all four buttons to inactive, the same as Start does.
	/// </summary>
	public virtual void StepInactive ()
	{
		 step.GetComponent<SpriteRenderer>().sprite=stepInactive;	
		play1.GetComponent<SpriteRenderer>().sprite=play1Inactive;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Inactive;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Inactive;	
	}

	/// <summary>
	/// Play1Active, Play2Active and Play3Active each light only their own play button and set the
	/// other three to inactive.
	/// </summary>
	public virtual void Play1Active ()
	{
		step.GetComponent<SpriteRenderer>().sprite=stepInactive;	
		play1.GetComponent<SpriteRenderer>().sprite=play1Active;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Inactive;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Inactive;	
	}

	public virtual void Play2Active ()
	{
		step.GetComponent<SpriteRenderer>().sprite=stepInactive;	
		play1.GetComponent<SpriteRenderer>().sprite=play1Inactive;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Active;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Inactive;	
	}

	public virtual void Play3Active ()
	{
		step.GetComponent<SpriteRenderer>().sprite=stepInactive;	
		play1.GetComponent<SpriteRenderer>().sprite=play1Inactive;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Inactive;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Active;	
	}

	/// <summary>
	/// Resets the sprites while the menu is hidden, so it is not shown with a stale selection next
	/// time.
	/// </summary>
	public virtual void OnDisable ()
	{
		play1.GetComponent<SpriteRenderer>().sprite=play1Inactive;	
		play2.GetComponent<SpriteRenderer>().sprite=play2Inactive;		
		play3.GetComponent<SpriteRenderer>().sprite=play3Inactive;	
		step.GetComponent<SpriteRenderer>().sprite=stepInactive;		
	}
}
