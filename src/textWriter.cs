/*
 * Error writes the ErrorText it was given into this object's TextMesh.
 */
using UnityEngine;


[System.Serializable]
public class textWriter : MonoBehaviour {
	public string ErrorText;

	public virtual void Error ()
	{
		GetComponent<TextMesh>().text = ErrorText;
	}
}
