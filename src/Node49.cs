/*
 * A component that holds only a public level number.
 */
using UnityEngine;


[System.Serializable]
public class Node49 : MonoBehaviour {
	public int NodeCounter;
}
