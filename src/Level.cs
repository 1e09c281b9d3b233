using UnityEngine;


[System.Serializable]
public class Level : MonoBehaviour {
	public Transform Hint;

	/// <summary>
	/// Spends one hint point and shows the level's hint in the editor.
	/// </summary>
	public virtual void HintStart ()
	{
		PlayerPrefs.SetInt("HintPoints", PlayerPrefs.GetInt("HintPoints")-1);
		PlayerPrefs.Save();
		Hint.gameObject.SetActive(true);
		GameObject.Find("Main Camera").SendMessage("EditorCam");
	}
}
