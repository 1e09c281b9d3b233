/*
 * Swaps the blocked sandbox object for the active one once LevelCounter reaches 32.
 */
using UnityEngine;


[System.Serializable]
public class sandbox : MonoBehaviour {
	public Transform SendboxBlocked;
	public Transform SendboxActive;
	public int LevelNumber;
	public virtual void Start () {
		LevelNumber = PlayerPrefs.GetInt("LevelCounter");
		if (LevelNumber>=32)
		{
			SendboxBlocked.gameObject.SetActive(false);
			SendboxActive.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// The check runs again whenever the renderer becomes visible, so progress made after Start
	/// still unlocks it. The swap is never reversed.
	/// </summary>
	public virtual void OnBecameVisible ()
	{
		LevelNumber = PlayerPrefs.GetInt("LevelCounter");
		if (LevelNumber>=32)
		{
			SendboxBlocked.gameObject.SetActive(false);
			SendboxActive.gameObject.SetActive(true);
		}
	}
}
