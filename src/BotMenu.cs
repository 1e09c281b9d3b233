/*
 * Switches the editor's bottom bar between modes: each mode shows one of its two child menus and
 * hides the other.
 */
using UnityEngine;


[System.Serializable]
public class BotMenu : MonoBehaviour {
	public Transform BuildMenu;
	public Transform SimulateMenu;

	public virtual void BuildMode ()
	{
		BuildMenu.gameObject.SetActive(true);
		SimulateMenu.gameObject.SetActive(false);
	}

	public virtual void SimulateMode ()
	{
		BuildMenu.gameObject.SetActive(false);
		SimulateMenu.gameObject.SetActive(true);
	}
}
