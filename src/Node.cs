/*
 * Marks one map level by its NodeCounter. Selected tints it green and sends EditorCam to the
 * camera, Init turns it white, and Init2 turns its collider back on and tints it by whether its
 * LevelDone key exists.
 */
using UnityEngine;


[System.Serializable]
public class Node : MonoBehaviour {
	public int NodeCounter;

	/// <summary>
	/// The select effect of an unfinished level, then the level editor.
	/// </summary>
	public virtual void Selected ()
	{
		GetComponent<SpriteRenderer>().color = new Color32(188,215,0,255);
		GameObject.Find("Main Camera").SendMessage("EditorCam");
	}

	public virtual void Init ()
	{
		GetComponent<SpriteRenderer>().color = Color.white;
	}

	public virtual void Init2 ()
	{
		GetComponent<Collider2D>().enabled = true;
		// Only the key's presence counts; its value is never read.
		if (PlayerPrefs.HasKey("LevelDone"+NodeCounter)) {GetComponent<SpriteRenderer>().color = new Color32(188,215,0,255);}
		else {GetComponent<SpriteRenderer>().color = Color.white;}
	}
}
