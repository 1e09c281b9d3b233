/*
 * Fades a sprite's alpha up to 200, holds it there, then fades it back to 0.
 */
using UnityEngine;


[System.Serializable]
public class nodeNumbersColor : MonoBehaviour {
	public float FadeTime;
	public bool fallOn;
	public int FadeAlpha;
	public int speed;
	public float timer;
	public virtual void Start () {
	
	}

	public virtual void Update () {
		if ((fallOn)&&(FadeAlpha<200))
		{
			FadeTime+=Time.deltaTime*1.4f*speed;
			FadeAlpha=(int)Mathf.Lerp(0,200,FadeTime);
			gameObject.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,(byte)FadeAlpha);

			// The hold timer counts down at 1.4*speed per second, so 15 lasts about 10.7 s at
			// speed 1.
			if (FadeAlpha>=200) {fallOn=false; FadeAlpha=200; FadeTime=0; timer=15;}
		}

		if (timer>0)
		{
			timer-= Time.deltaTime*1.4f*speed;
		}

		// The fade-out needs timer below zero, not at zero, so the initial 0 never triggers it.
		if ((!fallOn)&&(FadeAlpha>0)&&!(timer>=0))
		{
			FadeTime+=Time.deltaTime*1.4f*speed;
			FadeAlpha=(int)Mathf.Lerp(200,0,FadeTime);

			gameObject.GetComponent<SpriteRenderer>().color = new Color32(255,255,255,(byte)FadeAlpha);

		}
	}

	public virtual void ShowNumbers ()
	{
		// A request made during a fade or a hold is ignored.
		if (FadeAlpha==0)
		{
			fallOn=true;
			FadeTime=0;
			speed=1;
		}
	}
}
