using UnityEngine;
using System.Collections;


[System.Serializable]
public class HintText : MonoBehaviour {
	/// <summary>
	/// Shows the text for two seconds, then disables itself so that it can show again.
	/// </summary>
	public virtual void OnEnable () {
		GetComponent<Renderer>().enabled = true;
		StartCoroutine(Hide());
	}

	public IEnumerator Hide () {
		yield return new WaitForSeconds(2);
		GetComponent<Renderer>().enabled = false;
		enabled = false;
	}
}
