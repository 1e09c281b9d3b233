/*
 * Turns the Collider2D on or off for each of seven named tool icons, then asks Main Camera to
 * reset its cells.
 */
using UnityEngine;


[System.Serializable]
public class objIconsCollider : MonoBehaviour {
	public virtual void Start () {
	
	}

	public virtual void ActivateColliders (int c)
	{
		// An icon that is not in the scene is skipped. A null result is never used.
		var ico = GameObject.Find("pusher_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		ico = GameObject.Find("rotator_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		ico = GameObject.Find("mover_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		ico = GameObject.Find("spiner_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		ico = GameObject.Find("rp_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		ico = GameObject.Find("switcher_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		ico = GameObject.Find("swapper_icon"); if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = true;
		}
		// ResetCells is sent after every toggle, whether or not any icon was found.
		GameObject.Find("Main Camera").SendMessage("ResetCells");
	}
	/// <summary>
	/// Mirror of ActivateColliders: it checks the same seven names and disables their colliders.
	/// </summary>
	public virtual void DeActivateColliders (int c)
	{
		var ico = GameObject.Find("pusher_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		ico = GameObject.Find("rotator_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		ico = GameObject.Find("mover_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		ico = GameObject.Find("spiner_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		ico = GameObject.Find("rp_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		ico = GameObject.Find("switcher_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		ico = GameObject.Find("swapper_icon");if (ico!=null)
		{
			ico.GetComponent<Collider2D>().enabled = false;
		}
		GameObject.Find("Main Camera").SendMessage("ResetCells");
	}
	
	public virtual void Update () {
	
	}
}
