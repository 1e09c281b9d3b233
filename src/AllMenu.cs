/*
 * Holds three editor transforms that Scene wires in: icons, order count, indicator.
 */
using UnityEngine;


[System.Serializable]
public class AllMenu : MonoBehaviour {
	public Transform iconPref;
	public Transform OrderCountPref;
	public Transform Indicator;
}
