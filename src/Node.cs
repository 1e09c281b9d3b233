using UnityEngine;


[System.Serializable]
public class Node : MonoBehaviour {
	public int NodeCounter;
}
