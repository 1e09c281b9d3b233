/*
 * Static flags and a speed that scripts share; Host.Start resets all seven.
 */
using UnityEngine;


[System.Serializable]
public class Var : MonoBehaviour {
	public static bool simulate;
	public static bool step;
	public static bool nextStep;
	public static bool collision;
	public static bool orderError;
	public static bool moduleError;
	public static int speed;
}
