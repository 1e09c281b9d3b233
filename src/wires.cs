using UnityEngine;


[System.Serializable]
public class wires : MonoBehaviour {
	/// <summary>
	/// Wires are named by level number; those up to the saved level counter light up.
	/// </summary>
	public virtual void UnlockWires ()
	{
		foreach (Transform wire in transform)
		{
			if (int.Parse(wire.name)<=PlayerPrefs.GetInt("LevelCounter")) {wire.GetComponent<SpriteRenderer>().color = new Color32(188,215,0,255);}
		}
	}
}
