using UnityEngine;


[System.Serializable]
public class Tutorial3 : MonoBehaviour {
	public Transform TutorialPanel;

	public virtual void OnEnable () {
		TutorialPanel.gameObject.SetActive(true);
	}

	/// <summary>
	/// Level 3 teaches hints: a tap closes the panel and shows the hint screen; once it has faded in
	/// (CameraController then holds camPos "3"), a tap goes back to the editor, whose fade gives input back.
	/// </summary>
	public virtual void Update () {
		if (Input.GetMouseButtonDown(0))
		{
			var cam = GameObject.Find("Main Camera");
			if (TutorialPanel.gameObject.activeSelf)
			{
				TutorialPanel.gameObject.SetActive(false);
				cam.SendMessage("HintCam");
			}
			else if (cam.GetComponent<CameraController>().camPos=="3")
			{
				cam.SendMessage("EditorCam");
				enabled = false;
			}
		}
	}
}
