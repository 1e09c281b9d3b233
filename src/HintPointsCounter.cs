/*
 * Writes the saved HintPoints as text, showing 0 when the key is absent.
 */
using UnityEngine;


[System.Serializable]
public class HintPointsCounter : MonoBehaviour {
	public virtual void SetHintPoints ()
	{
		GetComponent<TextMesh>().text = string.Empty+PlayerPrefs.GetInt("HintPoints");
	}
}
