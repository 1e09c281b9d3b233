using UnityEngine;


[System.Serializable]
public class LevelEditor : MonoBehaviour {
	public Transform InGameMenu;

	/// <summary>
	/// Build mode also closes the in-game menu, so that exitToMainMenu leaves no SoundMenu open on the map.
	/// </summary>
	public virtual void BuildMode ()
	{
		GameObject.Find("BotMenu").SendMessage("BuildMode");
		InGameMenu.gameObject.SetActive(false);
		GetComponent<ClickOptions>().objectIcons.gameObject.SetActive(true);
	}

	public virtual void SimulateMode ()
	{
		GameObject.Find("BotMenu").SendMessage("SimulateMode");
		GetComponent<ClickOptions>().objectIcons.gameObject.SetActive(false);
	}

	public virtual void Options ()
	{
		InGameMenu.gameObject.SetActive(true);
		GetComponent<ClickOptions>().objectIcons.gameObject.SetActive(false);
	}

	/// <summary>
	/// Stores the name of the module (layer 9) on each cell of the grid, or "" for an empty cell, under
	/// keys such as "5 1x3" for level 5, cell x 1, y 3.
	/// </summary>
	public virtual void Save ()
	{
		var level = GetComponent<ClickOptions>().LevelNumber;
		for (int x = 1; x < 8; x++)
		{
			for (int y = 3; y < 12; y++)
			{
				var module = Physics2D.OverlapPoint(new Vector2(x, y), 512);
				PlayerPrefs.SetString(level + " " + x + "x" + y, module != null ? module.name : "");
			}
		}
		PlayerPrefs.Save();
	}
}
