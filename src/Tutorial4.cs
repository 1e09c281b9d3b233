using UnityEngine;


[System.Serializable]
public class Tutorial4 : MonoBehaviour {
}
