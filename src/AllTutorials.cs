using UnityEngine;


[System.Serializable]
public class AllTutorials : MonoBehaviour {
	public Transform MainObjective;
}
