using UnityEngine;


[System.Serializable]
public class MainMenu : MonoBehaviour {
	public Transform OptionsWindow;

	public virtual void OptionsMenu ()
	{
		OptionsWindow.gameObject.SetActive(true);
	}

	public virtual void CloseMenu ()
	{
		OptionsWindow.gameObject.SetActive(false);
		this.NodeEditor();
	}

	/// <summary>
	/// Gives the nodes their colliders back, which optionsMenu turned off.
	/// </summary>
	public virtual void NodeEditor ()
	{
		var objs = GameObject.FindGameObjectsWithTag("Node");
		foreach (var node in objs)
		{
			node.SendMessage("Init2");
		}
	}
}
