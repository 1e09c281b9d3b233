/*
 * Moves the main camera between fixed gizmo positions behind a fade-to-dark sprite, and afterwards
 * restores level state, tutorials and input. A transition method (IntroCam, OutroCam, MainMenuCam,
 * EditorCam, HintCam) stores the target in pos, starts the fade-in and disables Drop, Drag and
 * ClickOptions. Update darkens the sprite, moves the camera once it is fully opaque, then fades
 * back out. On the frame the fade-out ends, it clears the level if requested and re-enables input
 * or starts a tutorial, based on LevelNumber and the camPos stage string.
 */
using UnityEngine;


[System.Serializable]
public class CameraController : MonoBehaviour {
	public float OrthoSize;

	public float ScreenHeight;
	public float ScreenWidth;

	public Transform OutroGizmo;
	public Transform IntroGizmo;
	public Transform MainMenuGizmo;
	public Transform EditorGizmo;
	public Transform HintGizmo;
	public Transform FadeSprite;

	public Transform HintAlert;

	public Vector3 pos;
	public bool fallOn;
	public bool fallOff;
	public int FadeAlpha;
	public float FadeTime;
	public bool clear;
	public string camPos;
	public int speed;

	public Transform CompleteAlert;

	public bool show;

	public virtual void Start () {
		Application.targetFrameRate = 60;
		speed = 1;
		ScreenHeight = Screen.height;
		ScreenWidth = Screen.width;
		// The ratio of long side to short side is scaled by 3.7, e.g. 1920x1080 gives 1.78*3.7 ≈
		// 6.58. A square screen matches neither branch, and the clamp below handles it.
		if (ScreenHeight>ScreenWidth){OrthoSize = (ScreenHeight/ScreenWidth)*3.7f;}
		if (ScreenHeight<ScreenWidth){OrthoSize = (ScreenWidth/ScreenHeight)*3.7f;}
		// Values under 6.4 become 6.4, e.g. 1024x768 gives 4.93, and values over 6.5 become 6.7,
		// e.g. the 6.58 above. Values from 6.4 to 6.5 stay as they are.
		if (OrthoSize<6.4f){OrthoSize = 6.4f;} else if (OrthoSize>6.5f){OrthoSize = 6.7f;}
		Camera.main.orthographicSize = OrthoSize;
		camPos = "null";
	}

	public virtual void Update () {

		if ((fallOn)&&(FadeAlpha<255))
		{
			// Lerp clamps its t to 1, so at speed 1 a fade takes about 1/1.4 ≈ 0.71 s.
			FadeTime+=Time.deltaTime*1.4f*speed;
			FadeAlpha=(int)Mathf.Lerp(0,255,FadeTime);

			FadeSprite.GetComponent<SpriteRenderer>().color = new Color32(15,19,22,(byte)FadeAlpha);

			// The camera jumps only while the sprite hides the screen. Because fallOn becomes
			// false and FadeAlpha stays 255, the fade-out block below starts in this same frame.
			if (FadeAlpha>=255) {gameObject.transform.position=pos; fallOn=false; FadeAlpha=255; FadeTime=0;}
		}

		if ((!fallOn)&&(FadeAlpha>0))
		{
			FadeTime+=Time.deltaTime*1.4f*speed;
			FadeAlpha=(int)Mathf.Lerp(255,0,FadeTime);

			FadeSprite.GetComponent<SpriteRenderer>().color = new Color32(15,19,22,(byte)FadeAlpha);

			// FadeAlpha stops changing at 0 and the block above no longer runs, so this runs once
			// per transition.
			if (FadeAlpha==0)
			{
				if (!clear)
				{
					HintAlert.gameObject.SetActive(false);
				}

				if (clear==true)
				{
					var objs = GameObject.FindGameObjectsWithTag("Node");
					foreach (var node in objs)
					{
						node.SendMessage("Init2");
					}

					objs = GameObject.FindGameObjectsWithTag("Connector");
					foreach (var connector in objs)
					{
						// The int counter is joined to an empty string to compare it with the
						// connector name, e.g. 7 matches "7". UnlockWires is sent on each pass of
						// the loop.
						if (string.Empty+PlayerPrefs.GetInt("LevelCounter")==connector.name) {connector.GetComponent<SpriteRenderer>().color = new Color32(188,215,0,255);}
						GameObject.Find("wires").SendMessage("UnlockWires");
					}

					// Setting LevelNumber to 0 makes the LevelNumber==0 branch below re-enable
					// input on the menu.
					gameObject.GetComponent<ClickOptions>().LevelNumber = 0; 

					clear = false;
					this.Clear();
					this.ShowHintPoints();
				}


				if (gameObject.GetComponent<ClickOptions>().LevelNumber==1&&camPos=="null")
				{
					GameObject.Find("AllTutorials").GetComponent<AllTutorials>().MainObjective.gameObject.SetActive(true);
					camPos="2";
				}	
				if (gameObject.GetComponent<ClickOptions>().LevelNumber==2&&camPos=="null")
				{
					GameObject.Find("Tutorial2").GetComponent<Tutorial2>().enabled = true; 
					camPos="2";
				}
				// Level 3 moves through camPos stages: "null" starts Tutorial3 and sets "2", the
				// next transition sets "3", and the one after that enables input. This check comes
				// before the "2" to "3" step, so input is not enabled on the same frame as that
				// step.
				if ((gameObject.GetComponent<ClickOptions>().LevelNumber==3)&&(camPos=="3"))
				{
					gameObject.GetComponent<Drop>().enabled = true; 
					gameObject.GetComponent<Drag>().enabled = true; 
					gameObject.GetComponent<ClickOptions>().enabled = true; 
				}
				if (gameObject.GetComponent<ClickOptions>().LevelNumber==3&&camPos=="2")
				{camPos="3";}
				if ((gameObject.GetComponent<ClickOptions>().LevelNumber==3)&&(camPos=="null") )
				{
					if (!PlayerPrefs.HasKey("Tutor3"))
					{
					GameObject.Find("Tutorial3").GetComponent<Tutorial3>().enabled = true; 
					camPos="2";
					PlayerPrefs.SetInt("Tutor3", 1);
					PlayerPrefs.Save();						
					}
					else
					{
						gameObject.GetComponent<Drop>().enabled = true; 
						gameObject.GetComponent<Drag>().enabled = true; 
						gameObject.GetComponent<ClickOptions>().enabled = true;
					}
				}
				// Levels above 3 get input back here in every case, so the level 5 and 32
				// tutorials below open with input already enabled.
				if ((gameObject.GetComponent<ClickOptions>().LevelNumber>3)||(gameObject.GetComponent<ClickOptions>().LevelNumber==0))
				{
					gameObject.GetComponent<Drop>().enabled = true; 
					gameObject.GetComponent<Drag>().enabled = true; 
					gameObject.GetComponent<ClickOptions>().enabled = true; 
				}
				// Each PlayerPrefs key makes its tutorial appear only once. It is saved at once,
				// so later runs go straight to enabling input.
				if ((gameObject.GetComponent<ClickOptions>().LevelNumber==5)&&(camPos=="null"))
				{
					if (!PlayerPrefs.HasKey("Tutor4"))
					{
					GameObject.Find("Tutorial4").GetComponent<Tutorial4>().enabled = true; 
					camPos="2";
					PlayerPrefs.SetInt("Tutor4", 1);
					PlayerPrefs.Save();						
					}
					else
					{
						gameObject.GetComponent<Drop>().enabled = true; 
						gameObject.GetComponent<Drag>().enabled = true; 
						gameObject.GetComponent<ClickOptions>().enabled = true; 
					}
				}
				if ((gameObject.GetComponent<ClickOptions>().LevelNumber==32)&&(camPos=="null") )
				{
					if (!PlayerPrefs.HasKey("Tutor5"))
					{
					GameObject.Find("T5").GetComponent<TutorialPanelMarker>().TutorialPanel.gameObject.SetActive(true);
					camPos="2";
					PlayerPrefs.SetInt("Tutor5", 1);
					PlayerPrefs.Save();						
					}
					else
					{
						gameObject.GetComponent<Drop>().enabled = true; 
						gameObject.GetComponent<Drag>().enabled = true; 
						gameObject.GetComponent<ClickOptions>().enabled = true;
					}
				}
					
			}
		}
	}

	public virtual void IntroCam ()
	{
		// IntroCam, unlike the other transition methods, plays no TransitionPlay audio.
		pos=IntroGizmo.position;
		fallOn=true;
		FadeTime=0;
		gameObject.GetComponent<Drop>().enabled = false; 
		gameObject.GetComponent<Drag>().enabled = false; 
		gameObject.GetComponent<ClickOptions>().enabled = false;
	}

	public virtual void OutroCam ()
	{
		pos=OutroGizmo.position;
		fallOn=true;
		FadeTime=0;
		gameObject.GetComponent<Drop>().enabled = false; 
		gameObject.GetComponent<Drag>().enabled = false; 
		gameObject.GetComponent<ClickOptions>().enabled = false;
		GameObject.Find("Audio").SendMessage("TransitionPlay");
	}

	public virtual void MainMenuCam ()
	{
		speed = 1;
		camPos = "null";
		pos=MainMenuGizmo.position;
		fallOn=true;
		FadeTime=0;
		gameObject.GetComponent<Drop>().enabled = false; 
		gameObject.GetComponent<Drag>().enabled = false; 
		gameObject.GetComponent<ClickOptions>().enabled = false;
		// clear makes Update reset the nodes, destroy the level and run ShowHintPoints after the
		// fade-out. Resetting camPos lets the next level's tutorial check run again.
		clear = true;
		var objs = GameObject.FindGameObjectsWithTag("Node");
		foreach (var node in objs)
		{
			node.SendMessage("Init");
		}
		GameObject.Find("Audio").SendMessage("TransitionPlay");
		
	}

	public virtual void EditorCam ()
	{
		pos=EditorGizmo.position;
		fallOn=true;
		FadeTime=0;
		gameObject.GetComponent<Drop>().enabled = false; 
		gameObject.GetComponent<Drag>().enabled = false; 
		gameObject.GetComponent<ClickOptions>().enabled = false;
		GameObject.Find("Audio").SendMessage("TransitionPlay");
		
	}

	public virtual void HintCam ()
	{
		speed = 1;
		pos=HintGizmo.position;
		fallOn=true;
		FadeTime=0;
		gameObject.GetComponent<Drop>().enabled = false; 
		gameObject.GetComponent<Drag>().enabled = false; 
		gameObject.GetComponent<ClickOptions>().enabled = false;
		GameObject.Find("Audio").SendMessage("TransitionPlay");
		
	}

	public virtual void Clear ()
	{
		// Destroy takes effect at the end of the frame, so these objects can still be found until
		// then. Blocks named OUTBlock are kept.
		Object.Destroy(GameObject.FindWithTag("Level"));
		var objs = GameObject.FindGameObjectsWithTag("Obj");
		foreach (var obj in objs)
		{
			Object.Destroy(obj.gameObject);
		}

		CompleteAlert.gameObject.SetActive(false);

		objs = GameObject.FindGameObjectsWithTag("Unit");
		foreach (var unit in objs)
		{
			Object.Destroy(unit.gameObject);
		}

		objs = GameObject.FindGameObjectsWithTag("Block");
		foreach (var block in objs)
		{
			if (block.name!="OUTBlock"){ Object.Destroy(block.gameObject);}
		}
	}

	/// <summary>
	/// Shows the hint alert once each time show is set.
	/// </summary>
	public virtual void ShowHintPoints ()
	{
		if (show)
		{
			show = false;
			HintAlert.gameObject.SetActive(true);
		}
	}
}
