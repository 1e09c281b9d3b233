using UnityEngine;


[System.Serializable]
public class HintText : MonoBehaviour {
}
