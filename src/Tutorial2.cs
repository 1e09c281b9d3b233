using UnityEngine;


[System.Serializable]
public class Tutorial2 : MonoBehaviour {
}
