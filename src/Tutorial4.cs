using UnityEngine;


[System.Serializable]
public class Tutorial4 : MonoBehaviour {
	public Transform TutorialPanel;

	/// <summary>
	/// Input is already on; tapping the panel (tag Tutorial) closes it through ClickOptions.
	/// </summary>
	public virtual void OnEnable () {
		TutorialPanel.gameObject.SetActive(true);
	}
}
