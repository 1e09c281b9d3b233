/*
 * Holds the panel that CameraController opens for the level 32 tutorial.
 */
using UnityEngine;


[System.Serializable]
public class TutorialPanelMarker : MonoBehaviour {
	public Transform TutorialPanel;
	public virtual void Start () {
	
	}

	public virtual void Update () {
	
	}
}
