/*
 * An empty component; the tutorial scripts only turn its enabled flag on.
 */
using UnityEngine;


[System.Serializable]
public class Drag : MonoBehaviour {
}
