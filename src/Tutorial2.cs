using UnityEngine;


[System.Serializable]
public class Tutorial2 : MonoBehaviour {
	public Transform TutorialPanel;

	public virtual void OnEnable () {
		TutorialPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Input is off while the panel shows; a tap closes it and gives input back.
	/// </summary>
	public virtual void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			TutorialPanel.gameObject.SetActive(false);
			var cam = GameObject.Find("Main Camera");
			cam.GetComponent<Drop>().enabled = true; 
			cam.GetComponent<Drag>().enabled = true; 
			cam.GetComponent<ClickOptions>().enabled = true; 
			enabled = false;
		}
	}
}
