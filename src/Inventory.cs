/*
 * Turns keyboard and controller buttons into UI actions each frame and controls which game panel
 * is open. Update reads the buttons and then clicks an entry of functionButtons, toggles a panel
 * through its OnClick, or calls GameMode. The quest, stats, book, settings, list, die and bed
 * panels open the same way: KillGUI closes everything, turns off the GUI camera, sets stopRotation
 * and locks the cursor, and then the opener shows its own panel and unlocks the cursor. GameMode
 * reverses this. currentChest links ShowChest to the close paths that send CloseChest, and
 * initializingInventory blocks the inventory openers until Start has waited one frame.
 */
using System;
using System.Collections;
using UnityEngine;
using BlocksGame;

public class Inventory : MonoBehaviour
{
    public GameObject progressBar;
    public GameObject equipSlotTween;
    public TouchControl control;
    public CharacterMotor motor;
	/// <summary>
	/// Set true by KillGUI; cleared by GameMode, and cleared by Update on any frame where Use did
	/// not fire and guiCamera is enabled.
	/// </summary>
	public bool stopRotation;
	
	/// <summary>
	/// Update reaches these entries by fixed index 0 to 5; with a shorter array the higher actions
	/// do nothing.
	/// </summary>
	public GameObject[] functionButtons = new GameObject[0];
	/// <summary>
	/// Stays true until Start's end-of-frame wait finishes; while it is true, ShowInventory,
	/// ShowPlayerSlots, ShowChest and ShowCraft return at once.
	/// </summary>
	bool initializingInventory = true;

	public GameObject 	rightJoystick;
	public GameObject 	mainSettingsButton;
	public GameObject 	controlPage;
	
	public GameObject crosshair;
	
    public GameObject invChest;
    public GameObject invCraft;
    public GameObject invCraftTable;
    public GameObject playerSlots;
    public GameObject radar;
	public GameObject bedList;
	public GameObject worldList;
	
	public Camera guiCamera;
	public UICamera guiCameraScript;

	public GameObject inventoryGameObject;
	public GameObject statsGameObject;
	public GameObject questGameObject;
	public GameObject questNPCGameObject;
	
	
	public Camera settingsCamera;
	public UICamera settingsCameraScript;
	
	public GameObject dieGameObject;
	public GameObject bedPanelGameObject;
	
	int curExp = 0;
	int maxExp = 0;
	int curHP = 0;
	int maxHP = 0;
	float curFlyTime = 0;
	float curFlySpeed = 0;
	
    public GameObject UseButton;
    public GameObject qickAccess;
	
	/// <summary>
	/// Holds the chest given to ShowChest; whichever of ShowInventory, ShowPlayerSlots or GameMode
	/// next closes the inventory sends it CloseChest and sets it back to null.
	/// </summary>
	GameObject currentChest;
	
	/// <summary>
	/// Copied from qickAccess before Update changes its state, so QuickAccessActive reports the
	/// overlay as it was at the start of the frame; it stays false while MOGACheck.MOGA_Detected is
	/// not set.
	/// </summary>
	static bool qickAccessTemp = false;
	
	public static bool QuickAccessActive()
	{
		return qickAccessTemp;
	}
	
	public GameObject recipeBookGo;
    public GameObject creativeBookGo;
	
	/// <summary>
	/// Sends OnClick to the button at index. The call is ignored when the index is past the end of
	/// the array or while the bed name panel is open, so no other panel opens over that panel.
	/// </summary>
	void clickButton(int index) {
		if (index < functionButtons.Length && !bedPanelGameObject.active) {
			functionButtons[index].SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Includes the inventory itself. Settings is checked through the settingsCamera GameObject
	/// because MainSettings opens settings by activating that object. Radar, Fly and Use act only
	/// while this returns false.
	/// </summary>
	public bool isWindowOpen()
	{
		return inventoryGameObject.active ||
			statsGameObject.active ||
			questNPCGameObject.active ||
			questGameObject.active ||
			dieGameObject.active ||
			settingsCamera.gameObject.active ||
			bedPanelGameObject.active ||
			bedList.active ||
			worldList.active ||
            creativeBookGo.active ||
            recipeBookGo.active;
	}
	
	void Update()
	{
		// While the die panel is shown, or when it is not assigned, no input is handled at all.
		if (null == dieGameObject)
			return;
		if (dieGameObject.active)
			return;
        // Holding button 5 shows the quick access overlay. While the overlay is shown, buttons 0
        // to 3 open panels instead of doing their usual action; for example, button 3 opens the
        // menu instead of fly.
        if (MOGACheck.MOGA_Detected)
        {
            qickAccessTemp = qickAccess.active;
            qickAccess.SetActiveRecursively(MogaInput.GetKey(KeyCode.JoystickButton5));
        }

		// Exit closes whichever listed panel is open by returning to game mode. The inventory and
		// the die panel are not in the list, so with only the inventory open, Exit opens settings
		// instead.
		if (Input.GetButtonUp("Exit") || MogaInput.GetKeyUp(KeyCode.JoystickButton7))
		{
			if (settingsCamera.gameObject.active ||
                questNPCGameObject.active ||
                questGameObject.active ||
                statsGameObject.active ||
                bedPanelGameObject.active ||
                bedList.active ||
                worldList.active ||
                creativeBookGo.active ||
                recipeBookGo.active)
			{
				GameMode();
			} else {
				clickButton(1);//settings
            }
		}
        // Button 1 with the overlay hidden returns to game mode; with the overlay shown, the
        // quests check further down handles it.
        if (MogaInput.GetKeyUp(KeyCode.JoystickButton1) && !qickAccess.active)
        {
            GameMode();
        }
		
		if (Input.GetButtonUp("Inventory") || MogaInput.GetKeyUp(KeyCode.JoystickButton4)) {
			if (!bedPanelGameObject.active) {
				// The inventory opens or closes through equipSlotTween's OnClick rather than
				// ShowInventory.
				equipSlotTween.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			}
		}


		if (Input.GetButtonUp("Use Radar") && !isWindowOpen())
		{
			radar.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}	
		
		if (Input.GetButtonUp("Screenshot") || 
			( MogaInput.GetKeyUp(KeyCode.JoystickButton3) && qickAccess.active ))
		{
			clickButton(0);//show menu
		}
		
		if (Input.GetButtonUp("Settings"))
		{
			clickButton(1);//settings
		}
		
		if (Input.GetButtonUp("Skill Points") || 
			( MogaInput.GetKeyUp(KeyCode.JoystickButton2) && qickAccess.active ))
		{
			clickButton(2);//skills/stats
		}
		
		if (Input.GetButtonUp("Quests") || 
			( MogaInput.GetKeyUp(KeyCode.JoystickButton1) && qickAccess.active ))
		{
			clickButton(3);//quests
		}
		
		if (Input.GetButtonUp("Equipment") || 
			( MogaInput.GetKeyUp(KeyCode.JoystickButton0) && qickAccess.active ))
		{
			clickButton(4);//inventory
		}
		
		if (Input.GetButtonUp("Fly") || 
			( MogaInput.GetKeyUp(KeyCode.JoystickButton3) && !qickAccess.active ))
		{
			if (!isWindowOpen()) {//fly (cheat)
				clickButton(5);
			}
		}
		
		if (Input.GetButtonUp("Release Mouse"))
		{
			Screen.lockCursor = false;
		}
				
		// The else branch runs on every frame where Use is not pressed or a window is open. While
		// guiCamera is enabled (in game mode or on the bed panel), it clears stopRotation again.
		if (Input.GetButtonUp("Use") && !isWindowOpen())
		{
			UseButton.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); 
		} else {
			if (guiCamera.enabled) {
				stopRotation = false;
			}
		}
	}
	
	/// <summary>
	/// Copies the received press state to motor.inputJump.
	/// </summary>
	void OnJump(bool pressed)
	{
		motor.inputJump = pressed;
	}
	
	/// <summary>
	/// Toggles the inventory. Opening it unlocks the cursor; closing it locks the cursor and closes
	/// any chest opened through ShowChest. In both cases the chest, craft table and player slot
	/// sections end hidden.
	/// </summary>
	void ShowInventory() {
		if (initializingInventory)
		{
			Debug.Log("Initializing inventory");
			return;
		}
        if (!inventoryGameObject.active)
        {
            Debug.Log("opening inventory");
            inventoryGameObject.SetActiveRecursively(true);
			Screen.lockCursor = false;
        }
        else
        {
			Debug.Log("closing inventory");
            inventoryGameObject.SetActiveRecursively(false);
			Screen.lockCursor = true;
			
			// close current chest or player's slots or craft
			if (currentChest != null) {
				currentChest.SendMessage("CloseChest");
				currentChest = null;
			}
        }
        invChest.SetActiveRecursively(false);
        invCraftTable.SetActiveRecursively(false);
        playerSlots.SetActiveRecursively(false);
    }
	
    /// <summary>
    /// The same toggle as ShowInventory, except that the craft, chest and craft table sections are
    /// hidden and playerSlots is left alone.
    /// </summary>
    void ShowPlayerSlots()
    {
        if (initializingInventory)
			return;
        if (!inventoryGameObject.active)
        {
			Debug.Log("opening player slots");
            inventoryGameObject.SetActiveRecursively(true);
			Screen.lockCursor = false;
        }
        else
        {
			Debug.Log("closing player slots");
            inventoryGameObject.SetActiveRecursively(false);
			Screen.lockCursor = true;
			
			if (currentChest != null) {
				currentChest.SendMessage("CloseChest");
				currentChest = null;
			}
        }
        invCraft.SetActiveRecursively(false);
        invChest.SetActiveRecursively(false);
        invCraftTable.SetActiveRecursively(false);
    }

    /// <summary>
    /// Always opens the inventory and never toggles it. It hides the craft, craft table and slot
    /// sections and then records chest, so that closing the inventory later sends that chest
    /// CloseChest.
    /// </summary>
    void ShowChest(GameObject chest)
    {
		if (initializingInventory)
			return;
		inventoryGameObject.SetActiveRecursively(true);
		invCraft.SetActiveRecursively(false);
		invCraftTable.SetActiveRecursively(false);
		playerSlots.SetActiveRecursively(false);
		

		currentChest = chest;

		if (!initializingInventory)
			Screen.lockCursor = false;
    }
	
	/// <summary>
	/// Opens the inventory without toggling and hides every section except invCraftTable, which is
	/// left as it was.
	/// </summary>
	void ShowCraft()
	{
		if (initializingInventory)
			return;
	
		inventoryGameObject.SetActiveRecursively(true);
		invCraft.SetActiveRecursively(false);
		invChest.SetActiveRecursively(false);
		playerSlots.SetActiveRecursively(false);
		
		if (!initializingInventory)
			Screen.lockCursor = false;
	}
	
    /// <summary>
    /// The openers from here on call KillGUI first, so only one panel is open at a time, and then
    /// unlock the cursor that KillGUI has just locked.
    /// </summary>
    void ShowQuestPanelNPC()
    {
		KillGUI();
		questNPCGameObject.SetActiveRecursively(true);
		Screen.lockCursor = false;
    }
	
    void ShowQuestPanel()
    {
		KillGUI();
        questGameObject.SetActiveRecursively(true);
		Screen.lockCursor = false;
    }
	
	void ShowStatsPanel()
	{
		KillGUI();
		statsGameObject.SetActiveRecursively(true);
		Screen.lockCursor = false;
	}
	
    void ShowCreativeBook()
    {
        KillGUI();
        creativeBookGo.SetActiveRecursively(true);
		Screen.lockCursor = false;
    }
	
    void ShowRecipeBook()
    {
        KillGUI();
        recipeBookGo.SetActiveRecursively(true);
		Screen.lockCursor = false;
    }
	
	/// <summary>
	/// Settings is shown by activating the settingsCamera GameObject, which KillGUI deactivates
	/// again.
	/// </summary>
	void MainSettings()
	{
		KillGUI();
		settingsCamera.gameObject.active = true;
		mainSettingsButton.SetActiveRecursively(true);
		Screen.lockCursor = false;
	}
	
	public void ShowBedList()
	{
		Debug.Log("Showing bed list");
		KillGUI();
		bedList.SetActiveRecursively(true);
		Screen.lockCursor = false;
	}
	
	public void ShowWorldList()
	{
		Debug.Log("Showing world list");
		KillGUI();
		worldList.SetActiveRecursively(true);
		Screen.lockCursor = false;
	}

	void DiePanel()
	{
		Debug.Log("Displaying die panel");
		KillGUI();
		dieGameObject.SetActiveRecursively(true);
       	FadeDie.DoFade(Color.black, 2);
		Screen.lockCursor = false;
	}
	
	/// <summary>
	/// Unlike the other openers, this turns the GUI camera and its script back on after KillGUI, so
	/// they stay active while the bed panel is open.
	/// </summary>
	public void ShowBedNamePanel() {
		Debug.Log("Displaying bed name panel");
		KillGUI();
		bedPanelGameObject.SetActiveRecursively(true);
		guiCamera.enabled = true;
		guiCameraScript.enabled = true;
		Screen.lockCursor = false;
	}
	
	/// <summary>
	/// Calls KillGUI and then reverses its camera and rotation changes, leaving every panel closed,
	/// any open chest closed, and the cursor locked.
	/// </summary>
	public void GameMode()
	{
		KillGUI();
		stopRotation = false;
		guiCamera.enabled = true;
		guiCameraScript.enabled = true;
		
		if (currentChest != null)
		{
			currentChest.SendMessage("CloseChest");
			currentChest = null;
		}
		Screen.lockCursor = true;
	}
	
	/// <summary>
	/// Ends with the cursor locked, so callers that open a panel afterwards must unlock it. Radar,
	/// quick access and the crosshair are not touched here.
	/// </summary>
	void KillGUI()//closeAllPanels
	{
        creativeBookGo.SetActiveRecursively(false);
        recipeBookGo.SetActiveRecursively(false);
		stopRotation = true;
		guiCamera.enabled = false;
		guiCameraScript.enabled = false;
		
		bedPanelGameObject.SetActiveRecursively(false);
		
		inventoryGameObject.SetActiveRecursively(false);
       	questGameObject.SetActiveRecursively(false);
		questNPCGameObject.SetActiveRecursively(false);
		statsGameObject.SetActiveRecursively(false);
		
		settingsCamera.gameObject.active = false;
		
		dieGameObject.SetActiveRecursively(false);
		mainSettingsButton.SetActiveRecursively(false);
		
		bedList.SetActiveRecursively(false);
		worldList.SetActiveRecursively(false);
		
		Screen.lockCursor = true;
	}

	/// <summary>
	/// Enabled only in drag mode.
	/// </summary>
	public TouchLook[] touchLook;
	
	/// <summary>
	/// DragControl, TiltControl and JoyControl each leave only one rotation source on. The first
	/// two hide rightJoystick; JoyControl leaves it as it was.
	/// </summary>
	void DragControl()
	{
		foreach (TouchLook item in touchLook)
		{
			item.enabled = true;	
		}
		control.tiltRotation = false;
		control.joyRotation = false;
		
		rightJoystick.SetActiveRecursively(false);
	}
	
	void TiltControl()
	{
		control.joyRotation = false;
		foreach (TouchLook item in touchLook)
		{
			item.enabled = false;	
		}
		control.tiltRotation = true;
		
		rightJoystick.SetActiveRecursively(false);
	}
	
	void JoyControl()
	{
		foreach (TouchLook item in touchLook)
		{
			item.enabled = false;	
		}
		control.tiltRotation = false;
		control.joyRotation = true;
	}
	public GameObject tiltDot;
	/// <summary>
	/// Stores the current reading as the zero point that FixedUpdate subtracts from later readings.
	/// </summary>
	void CalibrateTilt()
	{
		control.tilt.calibrate = GetCurrentAcceleration();
	}
	
	void ExitToMenu()
	{
		StartCoroutine(MenuExit());	//exitToMainMenuFun
	}

	void ExitToDesctop()
	{
		StartCoroutine(Exit()); //exitToDesktopFun
	}
	
	/// <summary>
	/// GameMode runs first so the panels close before saving. BroadcastMessage also reaches the
	/// children of the object tagged Player, and CharPrefs is saved after that.
	/// </summary>
	void Save()
	{
		GameMode();
		GameObject.FindWithTag("Player").BroadcastMessage("SaveCharacterData");//saveCharacterData
		CharPrefs.Current().Save();
	}
	
	/// <summary>
	/// Saves, hides all UI and the crosshair, waits one second, and then fades to black over 2
	/// seconds while loading "Menu" with progressBar showing. Exit does the same for "Exit" but
	/// passes no progress bar.
	/// </summary>
	IEnumerator MenuExit()
	{
		GameObject.FindWithTag("Player").BroadcastMessage("SaveCharacterData");//saveCharacterData
		CharPrefs.Current().Save();
		KillGUI(); //closeAllPanels
		mainSettingsButton.SetActiveRecursively(false);
		crosshair.SetActiveRecursively(false);
		yield return new WaitForSeconds(1);
		LevelLoadFadeMenu.FadeAndLoadLevel("Menu", Color.black, 2, progressBar);
	}
	
	IEnumerator Exit()  //exit
	{
		GameObject.FindWithTag("Player").BroadcastMessage("SaveCharacterData");//saveCharacterData
		CharPrefs.Current().Save();
		KillGUI(); //closeAllPanels
		mainSettingsButton.SetActiveRecursively(false);
		crosshair.SetActiveRecursively(false);
		yield return new WaitForSeconds(1);
		LevelLoadFadeMenu.FadeAndLoadLevel("Exit", Color.black, 2, null);
	}
	
	void RateApp()  //rateApplightVer
	{
			Debug.Log("Sending to Google Play for light");
			Application.OpenURL("market://details?id=com.example.app_light");
	}
	
    void ByFull()  //buyFullVer
    {
			Debug.Log("Sending to Google Play for buy");
			Application.OpenURL("market://details?id=com.example.app");
    }
	
    void RateAppAmazon()  //rateApplight_AmazonVer
    {
		Debug.Log("Sending to Amazon for light");
		Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.example.app_light");
    }
	
    void ByFullAmazon()
    {
		Debug.Log("Sending to Amazon for buy");
		Application.OpenURL("http://www.amazon.com/gp/mas/dl/android?p=com.example.app");
	}
	
	void RateAppApple()  //rateApplight_AppleVer
    {
		Debug.Log("Sending to Apple for light");
		Application.OpenURL("itms-apps://itunes.com/apps/exampleapplite");
		
    }
	
	void ByFullApple()  //buyFull_AppleVer
    {
		Debug.Log("Sending to Apple for buy");
		Application.OpenURL("itms-apps://itunes.com/apps/exampleapp");
    }
	
	/// <summary>
	/// On the listed desktop and web platforms, the mouse position is used in place of the
	/// accelerometer. On an 800x600 screen with the mouse at (200, 300), the result is (300/600, 1
	/// - 200/800) = (0.5, 0.75, 0).
	/// </summary>
	Vector3 GetCurrentAcceleration()
	{
        if (Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.WindowsWebPlayer ||
            Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.OSXPlayer ||
            Application.platform == RuntimePlatform.OSXWebPlayer ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.LinuxPlayer ||
            Application.platform == RuntimePlatform.NaCl ||
            Application.platform == RuntimePlatform.FlashPlayer
            )
        {
				Vector3 p = Input.mousePosition;
				return new Vector3(p.y / Screen.height, 1 - p.x / Screen.width);
        } else {
        	return Input.acceleration;
        }
	}
	/// <summary>
	/// Moves tiltDot to show the calibrated tilt while controlPage is active. The tilt is clamped
	/// to unit length, so the dot stays within 100 local units of the centre. A tilt of (0.3, 0.4)
	/// places the dot at (-40, 30). A tilt of (3, 4) is normalized to (0.6, 0.8) and places it at
	/// (-80, 60).
	/// </summary>
	void FixedUpdate()
	{
		if (null == controlPage) {
			return;
		}
		if ( controlPage.active ) {
			Vector3 acc = (GetCurrentAcceleration() - control.tilt.calibrate) * control.tilt.sensitivity;
			acc.z = 0f;
			if (acc.sqrMagnitude > 1) {
				acc.Normalize();
			}
			
			Vector3 dotPosition = new Vector3(-acc.y * 100, acc.x * 100, tiltDot.transform.localPosition.z);
			tiltDot.transform.localPosition = dotPosition;
		}
	}
	
	/// <summary>
	/// The inventory object stays active through the first frame and is only hidden after the
	/// end-of-frame wait, at the same moment the openers are unblocked.
	/// </summary>
	IEnumerator Start()
    {
		yield return new WaitForEndOfFrame();
		initializingInventory = false;
        inventoryGameObject.SetActiveRecursively(false);
	}
	
}
