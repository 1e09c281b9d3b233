// Stand-in for the Unity engine: the components the game uses. Nothing is drawn or heard here.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { var g = GameObject.FindWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; }
		}

		// orthographicSize is half the view's height in world units.
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = 2 * orthographicSize / Screen.height;
			var c = transform.position;
			return new Vector3(c.x + (position.x - Screen.width / 2f) * unit, c.y + (position.y - Screen.height / 2f) * unit, c.z + position.z);
		}

		// Host-facing too: whether the point is in the camera's view.
		public bool Sees(Vector3 point)
		{
			var c = transform.position;
			return System.Math.Abs(point.x - c.x) <= orthographicSize * Screen.width / Screen.height && System.Math.Abs(point.y - c.y) <= orthographicSize;
		}
	}

	public class Collider2D : Behaviour
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 point)
		{
			var c = transform.position;
			return System.Math.Abs(point.x - c.x) <= size.x / 2 && System.Math.Abs(point.y - c.y) <= size.y / 2;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingLayerID;
		internal bool visible;
	}

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class Sprite : Object
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out var v) && v; }
	}

	public class AudioClip : Object
	{
	}

	// No speaker here: a sound played is logged.
	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip) { Debug.Log(name + " plays " + (clip ? clip.name : "nothing")); }
	}
}
