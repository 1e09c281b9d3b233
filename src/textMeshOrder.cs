/*
 * Puts the TextMesh renderer on sorting layer ID 1 at start.
 */
using UnityEngine;


[System.Serializable]
public class textMeshOrder : MonoBehaviour {
	public virtual void Start () {
		gameObject.GetComponent<TextMesh>().GetComponent<Renderer>().sortingLayerID = 1;
	}

	public virtual void Update () {
	
	}
}
