/*
 * Plays one clip for each message through the AudioSource on the same object, and steps that
 * source's volume. Each Play method passes its matching field to PlayOneShot. Scene's Blank gives
 * every field a clip named after the field, so the log names it. VolumeUp and VolumeDown move the
 * volume by 0.1 and clamp it to the range 0 to 1.
 */
using UnityEngine;


[System.Serializable]
public class Sounds : MonoBehaviour {
	public AudioClip Transition;
	public AudioClip CloseWindow;
	public AudioClip ArrowClick;
	public AudioClip BrowseMenu;
	public AudioClip NodeSelect;
	public AudioClip MainMenu;
	public AudioClip ErrorHP;
	public AudioClip Play;
	public AudioClip Pause;
	public AudioClip ResetSim;
	public AudioClip DeleteMod;

	public virtual void TransitionPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(Transition);
	}

	public virtual void CloseWindowPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(CloseWindow);
	}

	public virtual void ArrowClickPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(ArrowClick);
	}

	public virtual void BrowseMenuPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(BrowseMenu);
	}

	public virtual void NodeSelectPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(NodeSelect);
	}

	public virtual void MainMenuPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(MainMenu);
	}

	public virtual void ErrorHPPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(ErrorHP);
	}

	public virtual void PlayPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(Play);
	}

	public virtual void PausePlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(Pause);
	}

	public virtual void ResetSimPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(ResetSim);
	}

	public virtual void DeleteModPlay ()
	{
		GetComponent<AudioSource>().PlayOneShot(DeleteMod);
	}

	public virtual void VolumeUp ()
	{
		var source = GetComponent<AudioSource>();
		// From 0.95 a step up gives 1.05, which is clamped to 1; the source starts at 1, so a
		// first VolumeUp changes nothing.
		source.volume = Mathf.Clamp01(source.volume+0.1f);
	}

	public virtual void VolumeDown ()
	{
		var source = GetComponent<AudioSource>();
		// At 0 the volume stays 0, and the clamp keeps float drift from going below zero.
		source.volume = Mathf.Clamp01(source.volume-0.1f);
	}
}
