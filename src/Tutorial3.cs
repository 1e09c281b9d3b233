using UnityEngine;


[System.Serializable]
public class Tutorial3 : MonoBehaviour {
}
