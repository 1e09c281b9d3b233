/*
 * Turns mouse clicks and the Escape key into game actions across the menus, the level-select map,
 * the build editor and the simulation. Update hit-tests the pointer against two physics layers on
 * button press and release. It then dispatches on the hit collider's name or tag, mostly by
 * SendMessage to named scene objects and by writing the shared static flags in Var. Picking a
 * level node starts the LoadLevel coroutine, which resolves LevelNumber and instantiates that
 * level's prefab. Clicking the completion alert later calls CompleteLevel, which records progress
 * and hint points in PlayerPrefs keyed by that same LevelNumber. Many actions are refused while
 * any object tagged SoundMenu exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ClickOptions : MonoBehaviour {
	
	/// <summary>
	/// Reused scratch array that is refilled by FindGameObjectsWithTag right before each check,
	/// usually with tag SoundMenu and once with Tutorial; only its length is read.
	/// </summary>
	public GameObject[] SoundMenus;
	public Transform Selected;
	/// <summary>
	/// Taken from AllMenu in Start and shown again by the recycle, done and closeInGame handlers.
	/// </summary>
	public Transform objectIcons;
	public Transform OrderCount;
	/// <summary>
	/// Taken from AllMenu in Start; it receives IndicatorReset when the stop and closeInGame
	/// handlers run.
	/// </summary>
	public Transform Indicator;
	public Vector3 pos;
	int grid = 256;
	/// <summary>
	/// obj and icons are used as Physics2D layer masks, each with a single bit set: 512 is
	/// 1&lt;&lt;9 and 2048 is 1&lt;&lt;11. Each probe therefore tests exactly one layer.
	/// </summary>
	int obj = 512;
	int icons = 2048;
	/// <summary>
	/// Collider on the icons layer under the pointer at the last press. LoadLevel reads it to find
	/// the level number.
	/// </summary>
	public Collider2D cell;
	public Collider2D cellUp;
	/// <summary>
	/// Collider on the obj layer at press time. It is paired with cellObjUp on release to leave
	/// simulation.
	/// </summary>
	public Collider2D cellObj;
	public Collider2D cellObjUp;
	/// <summary>
	/// Stops CompleteAlert from calling CompleteLevel again while one completion is being handled;
	/// CompleteLevel sets it back to false.
	/// </summary>
	public bool levelComplete;
	public bool Ready;
	/// <summary>
	/// Set by LoadLevel; CompleteLevel and the hint button's level limit read it.
	/// </summary>
	public int LevelNumber;
	/// <summary>
	/// Node counter read at click time only to test the LevelDone key. LoadLevel derives
	/// LevelNumber separately from the same collider.
	/// </summary>
	public int SelectedNodeNumber;
	
	public void Start() {
		// Each of the three lines looks up AllMenu again. If that object is missing, GetComponent
		// is called on null and Start throws before the later fields are set.
		objectIcons = (GameObject.Find("AllMenu").GetComponent(typeof(AllMenu)) as AllMenu).iconPref;
		OrderCount = (GameObject.Find("AllMenu").GetComponent(typeof(AllMenu)) as AllMenu).OrderCountPref;
		Indicator = (GameObject.Find("AllMenu").GetComponent(typeof(AllMenu)) as AllMenu).Indicator;
	}
	
	public void Update() {
		
		float positionX;
		// Escape acts according to this object's exact x position. At 4 it sends the main-menu
		// camera messages, at 18 it sends the editor messages to this object itself, and at -8 it
		// quits. Any other x does nothing, and because float equality is exact, a position of
		// 4.001 also does nothing.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			positionX = gameObject.transform.position.x;
			if (positionX == 4) {
				GameObject.Find("Main Camera").SendMessage("BuildMode");
				GameObject.Find("Main Camera").SendMessage("MainMenuCam");
				GameObject.Find("Audio").SendMessage("CloseWindowPlay");
				Var.simulate = false;
				Var.step = false;
			}
			if (positionX == 18) {
				gameObject.SendMessage("BuildMode");
				gameObject.SendMessage("EditorCam");
				Var.simulate = false;
				Var.step = false;
			}
			if (positionX == -8) {
				Application.Quit();
			}
		}
		Node node;
		int hintPoints;
		GameObject[] objects;
		GameObject[] nodes;
		// The press point is probed on both layers. Only the icons hit drives the handlers below;
		// the obj hit is kept for the release test.
		if (Input.GetMouseButtonDown(0)) {
			// OverlapPoint takes a Vector2, so the z that ScreenToWorldPoint fills in is dropped.
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			cell = Physics2D.OverlapPoint(pos, icons);
			cellObj = Physics2D.OverlapPoint(pos, obj);
			// The checks below are separate ifs rather than else-ifs, so every branch whose name
			// or tag matches runs for one click.
			if (cell != null) {
				if (cell.name == "s_volume_up") {
					GameObject.Find("Audio").SendMessage("VolumeUp");
					GameObject.Find("Audio").SendMessage("ArrowClickPlay");
				}
				if (cell.name == "s_volume_down") {
					GameObject.Find("Audio").SendMessage("VolumeDown");
					GameObject.Find("Audio").SendMessage("ArrowClickPlay");
				}
				if (cell.name == "m_volume_up") {
					GameObject.Find("Music").SendMessage("VolumeUp");
					GameObject.Find("Audio").SendMessage("ArrowClickPlay");
				}
				if (cell.name == "m_volume_down") {
					GameObject.Find("Music").SendMessage("VolumeDown");
					GameObject.Find("Audio").SendMessage("ArrowClickPlay");
				}
				// SendMessage to this object requires a receiver by default, so Save must be
				// handled by some component on this same GameObject or Unity logs an error.
				if (cell.name == "exitToMainMenu") {
					gameObject.SendMessage("Save");
					GameObject.Find("Main Camera").SendMessage("BuildMode");
					GameObject.Find("Main Camera").SendMessage("MainMenuCam");
					GameObject.Find("Audio").SendMessage("CloseWindowPlay");
				}
				if (cell.name == "closeApplication") {
					Application.Quit();
				}
				// FindWithTag returns null when no SoundMenu object is active, and SetActive would
				// then throw before the other steps run.
				if (cell.name == "moreGames") {
					GameObject.FindWithTag("SoundMenu").SetActive(false);
					GameObject.Find("MainMenu").SendMessage("NodeEditor");
					GameObject.Find("Audio").SendMessage("CloseWindowPlay");
					Application.OpenURL("market://search?q=pub:Example+Studio");
				}
				if (cell.name == "rateGame") {
					GameObject.FindWithTag("SoundMenu").SetActive(false);
					GameObject.Find("MainMenu").SendMessage("NodeEditor");
					GameObject.Find("Audio").SendMessage("CloseWindowPlay");
					Application.OpenURL("market://details?id=com.examplestudio.game");
				}
				// Both branches switch to the main-menu camera; only the collider named exactly
				// INTRO is also destroyed.
				if (cell.tag == "Intro") {
					if (cell.name == "INTRO") {
						Destroy(cell.gameObject);
						GameObject.Find("Main Camera").SendMessage("MainMenuCam");
					} else GameObject.Find("Main Camera").SendMessage("MainMenuCam");	
				}
				if (cell.tag == "Tutorial") {
					cell.gameObject.SetActive(false);
					GameObject.Find("Audio").SendMessage("CloseWindowPlay");
				}
				// The page buttons change only the y of three node groups. The chosen group goes
				// to 6.5 and the others go to -14.5 or -34.5; for example, but1 brings Nodes2 to
				// 6.5. Nothing moves while a SoundMenu is open.
				if (cell.name == "but1") {
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {	
						Vector3 nodes1Pos = GameObject.Find("Nodes1").transform.position;
						nodes1Pos.y = -14.5f;
						GameObject.Find("Nodes1").transform.position = nodes1Pos;
						Vector3 nodes2Pos = GameObject.Find("Nodes2").transform.position;
						nodes2Pos.y = 6.5f;
						GameObject.Find("Nodes2").transform.position = nodes2Pos;
						Vector3 nodes3Pos = GameObject.Find("Nodes3").transform.position;
						nodes3Pos.y = -34.5f;
						GameObject.Find("Nodes3").transform.position = nodes3Pos;
						GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
					}	
				}
				// but2 and but4 apply the same layout, with Nodes1 at 6.5.
				if (cell.name == "but2") {
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {
						Vector3 nodes1Pos = GameObject.Find("Nodes1").transform.position;
						nodes1Pos.y = 6.5f;
						GameObject.Find("Nodes1").transform.position = nodes1Pos;
						Vector3 nodes2Pos = GameObject.Find("Nodes2").transform.position;
						nodes2Pos.y = -14.5f;
						GameObject.Find("Nodes2").transform.position = nodes2Pos;
						Vector3 nodes3Pos = GameObject.Find("Nodes3").transform.position;
						nodes3Pos.y = -34.5f;
						GameObject.Find("Nodes3").transform.position = nodes3Pos;
						GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
					}
				}
				if (cell.name == "but4") {
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {
						Vector3 nodes1Pos = GameObject.Find("Nodes1").transform.position;
						nodes1Pos.y = 6.5f;
						GameObject.Find("Nodes1").transform.position = nodes1Pos;
						Vector3 nodes2Pos = GameObject.Find("Nodes2").transform.position;
						nodes2Pos.y = -14.5f;
						GameObject.Find("Nodes2").transform.position = nodes2Pos;
						Vector3 nodes3Pos = GameObject.Find("Nodes3").transform.position;
						nodes3Pos.y = -34.5f;
						GameObject.Find("Nodes3").transform.position = nodes3Pos;
						GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
					}
				}
				// The sandbox layout brings Nodes3 to 6.5 and pushes Nodes1 furthest down.
				if (cell.name == "sandbox_button") {
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {
						Vector3 nodes1Pos = GameObject.Find("Nodes1").transform.position;
						nodes1Pos.y = -34.5f;
						GameObject.Find("Nodes1").transform.position = nodes1Pos;
						Vector3 nodes2Pos = GameObject.Find("Nodes2").transform.position;
						nodes2Pos.y = -14.5f;
						GameObject.Find("Nodes2").transform.position = nodes2Pos;
						Vector3 nodes3Pos = GameObject.Find("Nodes3").transform.position;
						nodes3Pos.y = 6.5f;
						GameObject.Find("Nodes3").transform.position = nodes3Pos;
						GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
					}
				}
				if (cell.name == "but3") {
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {
						gameObject.SendMessage("OutroCam");
					}
				}
				// Selecting a node disables Drop, Drag and this component, so Update stops running
				// here until something re-enables it.
				if (cell.tag == "Node") {
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {
						(gameObject.GetComponent(typeof(Drop)) as Drop).enabled = false;
						(gameObject.GetComponent(typeof(Drag)) as Drag).enabled = false;
						(gameObject.GetComponent(typeof(ClickOptions)) as ClickOptions).enabled = false;
						// If a collider carries both Node and Node49, the Node49 counter wins
						// because it is assigned last.
						if (cell.GetComponent(typeof(Node)) as Node) {
							SelectedNodeNumber = (cell.GetComponent(typeof(Node)) as Node).NodeCounter;
						}
						if (cell.GetComponent(typeof(Node49)) as Node49) {
							SelectedNodeNumber = (cell.GetComponent(typeof(Node49)) as Node49).NodeCounter;
						}
						// An unfinished level plays the select effect and loads. Node's Selected also
						// sends the editor camera; for a node without Node it is sent here. A finished
						// one loads and goes straight to the editor camera.
						if (!PlayerPrefs.HasKey("LevelDone" + SelectedNodeNumber)) {
							cell.SendMessage("Selected");
							node = cell.GetComponent(typeof(Node)) as Node;
							if (node != null) GameObject.Find("Audio").SendMessage("NodeSelectPlay");
							else GameObject.Find("Main Camera").SendMessage("EditorCam");
							StartCoroutine(LoadLevel());
						} else {
							StartCoroutine(LoadLevel());
							GameObject.Find("Audio").SendMessage("ArrowClickPlay");
							GameObject.Find("Main Camera").SendMessage("EditorCam");
						}
					}
				}
				// All Options-tagged buttons are ignored while any Tutorial-tagged object is
				// active.
				SoundMenus = GameObject.FindGameObjectsWithTag("Tutorial");
				if (SoundMenus.Length == 0 && cell.tag == "Options") {
					if (cell.name == "options") {
						if (Var.simulate) GameObject.Find("SimulateMenu").SendMessage("StepInactive");
						GameObject.Find("Main Camera").SendMessage("Options");
						GameObject.Find("Audio").SendMessage("MainMenuPlay");
					}
					if (cell.name == "build" && Var.simulate) {
						if (Var.simulate) GameObject.Find("SimulateMenu").SendMessage("StepInactive");
						GameObject.Find("Main Camera").SendMessage("BuildMode");
						Var.simulate = false;
						Var.step = false;
						GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
					}
					// The hint button needs no collision, order or module error and a level number
					// below 73. Save is sent only outside simulation, before the flags are
					// cleared.
					if (cell.name == "hint" && Var.collision == false && Var.orderError == false && Var.moduleError == false && LevelNumber < 73) {
						SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
						if (SoundMenus.Length == 0) {
							if (Var.simulate) GameObject.Find("SimulateMenu").SendMessage("StepInactive");
							if (Var.simulate == false) gameObject.SendMessage("Save");
							GameObject.Find("Main Camera").SendMessage("BuildMode");
							Var.simulate = false;
							Var.step = false;
							GameObject.Find("HintPointsCounter").SendMessage("SetHintPoints");
							gameObject.SendMessage("HintCam");
						}
					}
					if (cell.name == "CloseHint") {
						gameObject.SendMessage("BuildMode");
						gameObject.SendMessage("EditorCam");
					}
					// HintPoints reads as 0 when the key is absent. With at least one point, input
					// here is frozen and the Level-tagged object gets HintStart; otherwise
					// HintText is enabled and an error sound plays.
					if (cell.name == "GetHint") {
						hintPoints = PlayerPrefs.GetInt("HintPoints");
						if (hintPoints > 0) {
							(gameObject.GetComponent(typeof(Drop)) as Drop).enabled = false;
							(gameObject.GetComponent(typeof(Drag)) as Drag).enabled = false;
							(gameObject.GetComponent(typeof(ClickOptions)) as ClickOptions).enabled = false;
							GameObject.FindWithTag("Level").SendMessage("HintStart");
							GameObject.Find("HintPointsCounter").SendMessage("SetHintPoints");
						} else {
							(GameObject.Find("HintText").GetComponent(typeof(HintText)) as HintText).enabled = true;
							GameObject.Find("Audio").SendMessage("ErrorHPPlay");
						}
					}
					// Simulation starts only when at least one Obj-tagged module exists; an empty
					// board leaves the click without effect.
					if (cell.name == "simulate" && Var.simulate == false) {
						objects = GameObject.FindGameObjectsWithTag("Obj");
						if (objects.Length != 0) {
							Var.simulate = true;
							GameObject.Find("Main Camera").SendMessage("SimulateMode");
							GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
						}
					}
					// These OrderCount arrow and rotate messages map one-to-one from button names
					// and are sent even while a SoundMenu is open.
					if (cell.name == "ord_arrow_up") GameObject.Find("OrderCount").SendMessage("UpArrow");
					if (cell.name == "ord_arrow_down") GameObject.Find("OrderCount").SendMessage("DownArrow");
					if (cell.name == "switch_arrow_up") GameObject.Find("OrderCount").SendMessage("SwitchUpArrow");
					if (cell.name == "switch_arrow_down") GameObject.Find("OrderCount").SendMessage("SwitchDownArrow");
					if (cell.name == "rot_Left") GameObject.Find("OrderCount").SendMessage("RotLeft");
					if (cell.name == "rot_Right") GameObject.Find("OrderCount").SendMessage("RotRight");
					if (cell.name == "RP") GameObject.Find("OrderCount").SendMessage("RP");
					// From here, the simulation controls are blocked while a SoundMenu is open.
					SoundMenus = GameObject.FindGameObjectsWithTag("SoundMenu");
					if (SoundMenus.Length == 0) {
						if (cell.name == "stop" && Var.orderError == false) {
							Var.step = false;
							Var.moduleError = false;
							Indicator.gameObject.SendMessage("IndicatorReset");
							GameObject.Find("SimulateMenu").SendMessage("StepInactive");
							GameObject.Find("Main Camera").SendMessage("Stop");
							GameObject.Find("Audio").SendMessage("ResetSimPlay");
						}
						// The play buttons set Var.speed to 3, 6 or 10, and step sets it to 0.
						// When step mode is on, any play button also sets nextStep.
						if (cell.name == "play" && Var.collision == false && Var.orderError == false && Var.moduleError == false) {
							if (Var.step) {
								Var.nextStep = true;
							}
							Var.speed = 3;
							GameObject.Find("SimulateMenu").SendMessage("Play1Active");
							GameObject.Find("Audio").SendMessage("PlayPlay");
						}
						if (cell.name == "play2" && Var.collision == false && Var.orderError == false && Var.moduleError == false) {
							if (Var.step) {
								Var.nextStep = true;
							}
							Var.speed = 6;	
							GameObject.Find("SimulateMenu").SendMessage("Play2Active");
							GameObject.Find("Audio").SendMessage("PlayPlay");
						}
						if (cell.name == "play3" && Var.collision == false && Var.orderError == false && Var.moduleError == false) {
							if (Var.step) {
								Var.nextStep = true;
							}
							Var.speed = 10;				
							GameObject.Find("SimulateMenu").SendMessage("Play3Active");
							GameObject.Find("Audio").SendMessage("PlayPlay");
						}
						if (cell.name == "step" && Var.collision == false && Var.orderError == false && Var.moduleError == false) {
							Var.speed = 0;	
							GameObject.Find("SimulateMenu").SendMessage("StepActive");
							GameObject.Find("Audio").SendMessage("PausePlay");
						}
						// levelComplete is raised before the components are disabled, so a second
						// click on the same alert cannot call CompleteLevel again before it
						// finishes.
						if (cell.name == "CompleteAlert" && Var.collision == false && Var.orderError == false && levelComplete == false) {
							levelComplete = true;
							(gameObject.GetComponent(typeof(Drop)) as Drop).enabled = false;
							(gameObject.GetComponent(typeof(Drag)) as Drag).enabled = false;
							(gameObject.GetComponent(typeof(ClickOptions)) as ClickOptions).enabled = false;
							CompleteLevel();
						}
						if (cell.name == "HintPointsAlert") {
							cell.gameObject.SetActive(false);
							GameObject.Find("Audio").SendMessage("CloseWindowPlay");
						}
					}
					if (cell.name == "recycle") {
						objectIcons.gameObject.SetActive(true);
						GameObject.Find("OrderCount").SendMessage("Recycle");
					}
					if (cell.name == "done") {
						objectIcons.gameObject.SetActive(true);
						GameObject.Find("OrderCount").SendMessage("Done");
					}
					if (cell.name == "switcher") GameObject.Find("OrderCount").SendMessage("Switch");
					if (cell.name == "help") GameObject.Find("OrderCount").SendMessage("ModuleHelp");
					if (cell.name == "showNumbers") {
						GameObject.Find("nodesNumbers1").SendMessage("ShowNumbers");
						GameObject.Find("nodesNumbers2").SendMessage("ShowNumbers");
						GameObject.Find("nodesNumbers3").SendMessage("ShowNumbers");
						GameObject.Find("Audio").SendMessage("ArrowClickPlay");
					}
					if (cell.name == "nodeEditor") GameObject.Find("MainMenu").SendMessage("NodeEditor");
					if (cell.name == "optionsMenu") {
						nodes = GameObject.FindGameObjectsWithTag("Node");
						// Every Node-tagged collider is disabled, so later probes stop hitting the
						// map nodes; this class never re-enables them.
						foreach (GameObject nodeObject in nodes) (nodeObject.GetComponent(typeof(Collider2D)) as Collider2D).enabled = false;
						GameObject.Find("MainMenu").SendMessage("OptionsMenu");
						GameObject.Find("Audio").SendMessage("MainMenuPlay");
					}
					if (cell.name == "closeMenu") GameObject.Find("MainMenu").SendMessage("CloseMenu");
					if (cell.name == "close") {
						GameObject.FindWithTag("SoundMenu").SetActive(false);
						GameObject.Find("MainMenu").SendMessage("NodeEditor");
						GameObject.Find("Audio").SendMessage("CloseWindowPlay");
					}
					// If a SimulateMenu exists, the game goes back into simulation with step and
					// module error cleared and the simulation stopped; otherwise the bottom menu
					// returns to build mode and the icons reappear.
					if (cell.name == "closeInGame") {
						GameObject.FindWithTag("SoundMenu").SetActive(false);
						if (GameObject.Find("SimulateMenu") != null) {
							Var.simulate = true;
							GameObject.Find("BotMenu").SendMessage("SimulateMode");
							Var.step = false;
							Var.moduleError = false;
							Indicator.gameObject.SendMessage("IndicatorReset");
							GameObject.Find("SimulateMenu").SendMessage("StepInactive");
							GameObject.Find("Main Camera").SendMessage("Stop");
						} else {
							GameObject.Find("BotMenu").SendMessage("BuildMode");
							objectIcons.gameObject.SetActive(true);
						}
						GameObject.Find("Audio").SendMessage("CloseWindowPlay");
					}
					// Destroy takes effect at the end of the frame, so the Obj modules still exist
					// for the rest of this Update.
					if (cell.name == "resetModules") {
						gameObject.SendMessage("BuildMode");
						GameObject.Find("Audio").SendMessage("DeleteModPlay");
						GameObject[] modules = GameObject.FindGameObjectsWithTag("Obj");
						foreach (GameObject module in modules) {
							Destroy(module.gameObject);
						}
						Var.simulate = false;
						Var.step = false;
					}
				}
			}
		}
		// On release, any of the three error alerts sends the game back to build mode and clears
		// the simulation flags.
		if (Input.GetMouseButtonUp(0)) {
			pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			cellUp = Physics2D.OverlapPoint(pos, icons);
			cellObjUp = Physics2D.OverlapPoint(pos, obj);
			if (cellUp != null) {
				if (cellUp.name == "OrderAlert" || cellUp.name == "CollisionAlert" || cellUp.name == "ModuleAlert") {
					if (Var.simulate) GameObject.Find("SimulateMenu").SendMessage("StepInactive");
					GameObject.Find("Main Camera").SendMessage("BuildMode");
					Var.simulate = false;
					Var.step = false;
					GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
				}
			}
			// The same happens during simulation when both press and release landed on the obj
			// layer, even if they landed on two different objects.
			if (cellObjUp != null && cellObj != null && Var.simulate) {
				if (Var.simulate) GameObject.Find("SimulateMenu").SendMessage("StepInactive");
				GameObject.Find("Main Camera").SendMessage("BuildMode");
				Var.simulate = false;
				Var.step = false;
				GameObject.Find("Audio").SendMessage("BrowseMenuPlay");
			}
		}
	}
	
	/// <summary>
	/// Runs synchronously up to its first yield, so the level is instantiated in the same frame
	/// StartCoroutine is called. Only level 1 then waits 2 seconds before showing the tutorial
	/// objective.
	/// </summary>
	public IEnumerator LoadLevel() {
		// If cell has neither Node nor Node49, LevelNumber keeps its previous value and that level
		// is reloaded.
		Node script = cell.GetComponent(typeof(Node)) as Node;
		if (script != null) LevelNumber = script.NodeCounter;
		else if (cell.GetComponent(typeof(Node49)) as Node49) LevelNumber = (cell.GetComponent(typeof(Node49)) as Node49).NodeCounter;
		// Levels 1 and 2 clear their saved cell keys on every load. These are keys of the form
		// number, space, then XxY, such as "1 3x5", for x from 1 to 7 and y from 3 to 11, which
		// makes 63 keys per level.
		if (LevelNumber == 1 || LevelNumber == 2) {
			for (int x = 1; x < 8; x++) {
				for (int y = 3; y < 12; y++) PlayerPrefs.DeleteKey(LevelNumber + " " + x + "x" + y);
			}
		}
		GameObject.Find("MainMenu").SendMessage("NodeEditor");
		// The "1x3" key works as a marker: when it is absent, Save is sent before the prefab
		// exists. For levels 1 and 2 it was just deleted, so Save always runs for them.
		if (PlayerPrefs.HasKey(LevelNumber + " 1x3") == false) gameObject.SendMessage("Save");
		// The prefab is loaded from Resources under the bare number, such as "5", and the clone is
		// renamed "Level5". A missing resource makes Load return null, and Instantiate then
		// throws.
		Instantiate(Resources.Load("" + LevelNumber)).name = ("Level" + LevelNumber);
		gameObject.SendMessage("BuildMode");
		if (LevelNumber == 1) {
			yield return new WaitForSeconds(2);
			(GameObject.Find("AllTutorials").GetComponent(typeof(AllTutorials)) as AllTutorials).MainObjective.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Marks a level done once and counts it toward LevelCounter only when the level is below 73.
	/// It then returns to the main menu, clears the simulation flags and grants hint points on
	/// milestones.
	/// </summary>
	public void CompleteLevel() {
		int levelCounter;
		if (!PlayerPrefs.HasKey("LevelDone" + LevelNumber)) {
			PlayerPrefs.SetInt("LevelDone" + LevelNumber, 1);
			levelCounter = PlayerPrefs.GetInt("LevelCounter") + 1;
			// Example: the first completion of level 10 with LevelCounter at 4 stores 5.
			// Completing level 80 sets LevelDone80 but leaves the counter unchanged.
			if (LevelNumber < 73) PlayerPrefs.SetInt("LevelCounter", levelCounter);
			PlayerPrefs.Save();
		}
		gameObject.SendMessage("MainMenuCam");
		Var.step = false;
		Var.simulate = false;
		levelComplete = false;
		levelCounter = PlayerPrefs.GetInt("LevelCounter");
		int hintPoints = PlayerPrefs.GetInt("HintPoints");
		// Milestones are keyed by the completed-level count, not by the level. Reaching count 7
		// from any level grants one point once and sets LevelEarned7; both case groups do the same
		// work.
		switch (levelCounter) {
			case 2: case 3: case 4: case 5: case 7: case 9: case 11: case 13: case 15: case 17: case 20:
				if (!PlayerPrefs.HasKey("LevelEarned" + levelCounter)) {
					PlayerPrefs.SetInt("HintPoints", hintPoints + 1);
					(gameObject.GetComponent(typeof(CameraController)) as CameraController).show = true;
				}
				PlayerPrefs.SetInt("LevelEarned" + levelCounter, 1);
				PlayerPrefs.Save();
			break;
			case 21: case 24: case 25: case 28: case 31: case 32: case 35: case 38: case 40: case 42: case 44: case 46:
				if (!PlayerPrefs.HasKey("LevelEarned" + levelCounter)) {
					PlayerPrefs.SetInt("HintPoints", hintPoints + 1);
					(gameObject.GetComponent(typeof(CameraController)) as CameraController).show = true;
				}
				PlayerPrefs.SetInt("LevelEarned" + levelCounter, 1);
				PlayerPrefs.Save();
			break;
		}
		// For counts 49 to 71 the key is the level number instead, and only levels 49 to 71 earn a
		// point. LevelEarned keys therefore mix counts and level numbers, so count 20 and level 20
		// share LevelEarned20.
		if (levelCounter > 48 && levelCounter < 72) {
			if (!PlayerPrefs.HasKey("LevelEarned" + LevelNumber) && LevelNumber > 48 && LevelNumber < 72) {
				PlayerPrefs.SetInt("HintPoints", hintPoints + 1);
				(gameObject.GetComponent(typeof(CameraController)) as CameraController).show = true;
			}
			PlayerPrefs.SetInt("LevelEarned" + LevelNumber, 1);
			PlayerPrefs.Save();
		}
		// Levels above 72 earn one point each on their first completion here, whatever the counter
		// holds.
		if (LevelNumber > 72) {
			if (!PlayerPrefs.HasKey("LevelEarned" + LevelNumber)) {
				PlayerPrefs.SetInt("HintPoints", hintPoints + 1);
				(gameObject.GetComponent(typeof(CameraController)) as CameraController).show = true;
			}
			PlayerPrefs.SetInt("LevelEarned" + LevelNumber, 1);
			PlayerPrefs.Save();
		}
	}
}
