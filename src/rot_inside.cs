/*
 * Spins the object slowly about the negative z axis.
 */
using UnityEngine;


[System.Serializable]
public class rot_inside : MonoBehaviour {
	public float angle;
	public float time;
	public float timer;
	public virtual void Start () {
		angle = transform.rotation.eulerAngles.z;
		time = 2;
	}

	public virtual void Update () {
		time = Time.deltaTime;
		// Rotate takes degrees, so turning by deltaTime each frame gives a steady rate of about 1
		// degree per second.
		transform.Rotate(new Vector3(0,0,-1), time);
	}
}
