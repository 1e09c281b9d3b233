using UnityEngine;


[System.Serializable]
public class AllTutorials : MonoBehaviour {
	public Transform MainObjective;

	/// <summary>
	/// Level 1 leaves input off while its main objective shows; a tap closes it and gives input back.
	/// </summary>
	public virtual void Update () {
		var cam = GameObject.Find("Main Camera");
		if (MainObjective.gameObject.activeSelf && !cam.GetComponent<ClickOptions>().enabled && Input.GetMouseButtonDown(0))
		{
			MainObjective.gameObject.SetActive(false);
			cam.GetComponent<Drop>().enabled = true; 
			cam.GetComponent<Drag>().enabled = true; 
			cam.GetComponent<ClickOptions>().enabled = true; 
		}
	}
}
