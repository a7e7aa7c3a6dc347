/*
 * Runs a touch-driven level-select menu: a row of 29 level buttons that the player drags sideways,
 * with momentum and a spring back at both ends, and taps to load a level or to trigger the more,
 * buy, unlock and exit actions. Awake and Start find every scene object by name, restore the saved
 * scroll offset from GlobalScript, and hide padlocks for levels whose previous level has a
 * PlayerPrefs key. Start ends by showing a loading overlay. FixedUpdate holds that overlay for a
 * fixed wait, then flies the camera in and fades in the score and music controls, while Update
 * ignores touches until the camera has nearly arrived. Update also shows at most one interstitial
 * ad per GlobalScript request and lowers the music while it shows.
 */
using UnityEngine;
using Prime31;

public class MainGUITouchAndMoveStart : MonoBehaviour
{
	/// <summary>
	/// Level_01 has no padlock, so it is always playable and is handled outside the shared helper
	/// methods.
	/// </summary>
	GameObject iLevel_01;
	/// <summary>
	/// Each level from 02 on is paired with its padlock; the padlock Renderer's enabled flag is the
	/// lock state that TouchTest and Touching read.
	/// </summary>
	GameObject iLevel_02, iLevel_02_padlock;
	GameObject iLevel_03, iLevel_03_padlock;
	GameObject iLevel_04, iLevel_04_padlock;
	GameObject iLevel_05, iLevel_05_padlock;
	GameObject iLevel_06, iLevel_06_padlock;
	GameObject iLevel_07, iLevel_07_padlock;
	GameObject iLevel_08, iLevel_08_padlock;
	GameObject iLevel_09, iLevel_09_padlock;
	GameObject iLevel_10, iLevel_10_padlock;
	GameObject iLevel_11, iLevel_11_padlock;
	GameObject iLevel_12, iLevel_12_padlock;
	GameObject iLevel_13, iLevel_13_padlock;
	GameObject iLevel_14, iLevel_14_padlock;
	GameObject iLevel_15, iLevel_15_padlock;
	GameObject iLevel_16, iLevel_16_padlock;
	GameObject iLevel_17, iLevel_17_padlock;
	GameObject iLevel_18, iLevel_18_padlock;
	GameObject iLevel_19, iLevel_19_padlock;
	GameObject iLevel_20, iLevel_20_padlock;
	GameObject iLevel_21, iLevel_21_padlock;
	GameObject iLevel_22, iLevel_22_padlock;
	GameObject iLevel_23, iLevel_23_padlock;
	GameObject iLevel_24, iLevel_24_padlock;
	GameObject iLevel_25, iLevel_25_padlock;
	GameObject iLevel_26, iLevel_26_padlock;
	GameObject iLevel_27, iLevel_27_padlock;
	GameObject iLevel_28, iLevel_28_padlock;
	GameObject iLevel_29, iLevel_29_padlock;
	GameObject iMoreButton, iMoreButton_shadow;
	GameObject iNewVersion;
	GameObject iBuyButton,     iBuyButton_shadow;
	GameObject iUnlockButton,  iUnlockButton_shadow;
	GameObject iExitButton,    iExitButton_shadow;

	/// <summary>
	/// Length of iMoveableGameObjets; Start writes 29 objects into it in order, with Level_01
	/// first.
	/// </summary>
	int iNumOfMoveables = GlobalScript.iMaxGameLevels;
	/// <summary>
	/// Every object here is shifted by the same x amount on each scroll step, so the row moves as
	/// one block.
	/// </summary>
	public GameObject[] iMoveableGameObjets;
	/// <summary>
	/// i is the touch loop index in Update; mdb is the next free slot in iMoveableGameObjets,
	/// advanced by each SetupGameObject call.
	/// </summary>
	int i, mdb;

	/// <summary>
	/// Scratch vector for the new local position of a moved level object.
	/// </summary>
	Vector3 vPos = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Screen position of the last drag sample; the z of 10 is stored, but only x is read.
	/// </summary>
	Vector3 vPrevPos = new Vector3(0f, 0f, 0f);
	/// <summary>
	/// Left scroll limit, always negative here: with 29 levels it is (145 - 10) * -1 = -135. Update
	/// pulls fScrollX back up whenever it goes below this value.
	/// </summary>
	float fScrollMinX    = (GlobalScript.iMaxGameLevels*5 - 10)*-1;
	/// <summary>
	/// bCanMove is set only when a touch begins on a level button, so only such touches drag the
	/// row. bMoved marks a touch that travelled past the tap threshold, which turns its release
	/// into a drag end instead of a tap.
	/// </summary>
	bool bCanMove, bMoved;
	/// <summary>
	/// While bTouching is false, Update resets button scales and runs momentum and spring-back.
	/// </summary>
	bool bTouching;
	/// <summary>
	/// Screen x where the current touch began, used to measure total travel against the tap
	/// threshold.
	/// </summary>
	float PositionX;
	
	
	/// <summary>
	/// Per-step x offset in world units applied to every level object; drag, spring-back and
	/// momentum all reuse it.
	/// </summary>
	float scrollPositionX;
	
	/// <summary>
	/// Buttons shrink from scale 2 to 1.9 while pressed.
	/// </summary>
	Vector3 vButtonOriginalSize  = new Vector3(2f,    2f,    1f);
	Vector3 vButtonPressedSize   = new Vector3(1.9f,  1.9f,  1f);
	Vector3 vShadowPressedSize   = new Vector3(1.8f,  1.8f,  1f);
	/// <summary>
	/// A visible padlock grows from 0.15 by 0.12 to 0.2 by 0.16 while its button is pressed.
	/// </summary>
	Vector3 vPadlockOriginalSize = new Vector3(0.15f, 0.12f, 1f);
	Vector3 vPadlockBigSize      = new Vector3(0.2f,  0.16f, 1f);
	//*****************************************************************************
	Ray iRay;
	RaycastHit iRaycastHit;   
	/// <summary>
	/// fScrollX is the total offset of the row from its layout position and is copied to
	/// GlobalScript.fScrollX while dragging. fSpeedX is the release speed in pixels per frame and
	/// decays by 0.9 each frame.
	/// </summary>
	float fScrollX, fSpeedX;
	/// <summary>
	/// Awake recomputes this from the screen size; for example, a 1924-pixel-wide screen gives 40 -
	/// 900/90 = 30.
	/// </summary>
	float fScreenDividerX = 40f;
	
	float fLerp;
	
	/// <summary>
	/// Reference time for both the fade-in delay and the loading overlay wait in FixedUpdate; both
	/// branches reset it.
	/// </summary>
	float startTime;
	
	
	/// <summary>
	/// Loading overlay pieces, shown by GUI_Loading_Text and hidden by GUI_Loading_Text_OFF.
	/// </summary>
	GameObject iLoading_grass;
	GameObject iLoading_background;
	
	/// <summary>
	/// Shown only when GlobalScript.CheckInternetConnection reports no connection; hidden
	/// otherwise.
	/// </summary>
	GameObject iAdMobPlugin_AdPlace;
	
	/// <summary>
	/// One clip is picked at random per play; an empty array only prints a message.
	/// </summary>
	public AudioClip[] clickSounds;
	public AudioClip[] failbuzzSounds;
	GameObject Music;
	/// <summary>
	/// Music volume is set to silent when Awake finds bUnlockScript set or when an ad is shown, and
	/// to loud otherwise. SetMusicVolume turns either value into 0 while music is off.
	/// </summary>
	float silent = 0.05f;
	float loud   = 0.35f;
	
	GameObject iButtonSoundON;
	GameObject iButtonSoundOFF;
	
	/// <summary>
	/// Camera's resting position, read in Start; FixedUpdate places the camera at this point plus
	/// the decaying offsets.
	/// </summary>
	float cX = 0, cY = 0, cZ = 0;
	/// <summary>
	/// Camera offsets that shrink by 3.2 percent per fixed step. fZNow starts at 8 and drops below
	/// 4 after 22 steps (8 * 0.968^22 ≈ 3.9); Update ignores touches until then.
	/// </summary>
	float fXNow = 0, fZNow = 8f;
	/// <summary>
	/// Loading overlay hold time, recomputed each fixed step in FixedUpdate: 2.3 seconds when
	/// bUnlockScript is set, 2.1 otherwise.
	/// </summary>
	float fWaitTime = 0.9f;
	
	GameObject iMainScore, iUpgradeVehiclesText;
	GameObject iMusicText;
	
	/// <summary>
	/// Scratch colour for alpha edits on the GUIText and GUITexture components.
	/// </summary>
	Color cColor;
	/// <summary>
	/// Becomes true 0.9 seconds after startTime once the overlay is gone, which starts the
	/// fade-ins; nothing in this class clears it.
	/// </summary>
	bool bCanWrite;
	/// <summary>
	/// True while the loading overlay is up; it freezes the camera fly-in, the fade-ins, and the
	/// scroll momentum and spring-back.
	/// </summary>
	bool bLoadingText;
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void FixedUpdate()
	{
		// Each fixed step runs either the intro animation or the loading overlay timer, depending
		// on bLoadingText, never both.
		if (!bLoadingText)
		{
			// Multiplying by 0.968 each step is an exponential ease: the camera closes 3.2 percent
			// of the remaining distance per step and never lands exactly on cX, cZ.
			fXNow *= 0.968f;
			fZNow *= 0.968f;
			Camera.main.transform.position = new Vector3(cX+fXNow, cY, cZ+fZNow);
			
			// startTime here is the moment the overlay was hidden, so the texts appear 0.9 seconds
			// after that.
			if ((Time.time - startTime > 0.9f) && !bCanWrite)
			{
				bCanWrite = true;
				// Only MainScore is enabled here, and UpgradeVehiclesText is kept off; Start
				// already enabled the sound button and music text to match the music state.
				iMainScore.GetComponent<GUIText>().enabled = true;
				iUpgradeVehiclesText.GetComponent<GUIText>().enabled = false;
			}
			
			if (bCanWrite)
			{
				// Alpha rises 0.01 per step up to 0.5, then 0.02 per step, so a fade from 0 takes
				// about 50 + 25 = 75 steps. The last step may leave alpha slightly above 1.
				if (iMainScore.GetComponent<GUIText>().color.a < 1f)
				{
					cColor = iMainScore.GetComponent<GUIText>().color;
					cColor.a += 0.01f;
					if (cColor.a > 0.5f) cColor.a += 0.01f;
					iMainScore.GetComponent<GUIText>().color = cColor;
				}
			}
			
			if (bCanWrite)
			{
				// Both sound textures are faded even while disabled, so whichever one the toggle
				// shows later is already at full alpha.
				if (iButtonSoundON.GetComponent<GUITexture>().color.a < 1f)
				{
					cColor = iButtonSoundON.GetComponent<GUITexture>().color;
					cColor.a += 0.01f;
					if (cColor.a > 0.5f) cColor.a += 0.01f;
					iButtonSoundON.GetComponent<GUITexture>().color = cColor;
				}
			}
			
			if (bCanWrite)
			{
				if (iButtonSoundOFF.GetComponent<GUITexture>().color.a < 1f)
				{
					cColor = iButtonSoundOFF.GetComponent<GUITexture>().color;
					cColor.a += 0.01f;
					if (cColor.a > 0.5f) cColor.a += 0.01f;
					iButtonSoundOFF.GetComponent<GUITexture>().color = cColor;
				}
			}
			
			if (bCanWrite)
			{
				if (iMusicText.GetComponent<GUIText>().color.a < 1f)
				{
					cColor = iMusicText.GetComponent<GUIText>().color;
					cColor.a += 0.01f;
					if (cColor.a > 0.5f) cColor.a += 0.01f;
					iMusicText.GetComponent<GUIText>().color = cColor;
				}
			}
		}
		else
		{
			// While an AdMob interstitial is flagged visible the timer keeps restarting, so the
			// overlay wait counts from the moment that flag clears.
			if (GlobalScript.bAdMobInterstitialAdVisible)
			{
				startTime = Time.time;
			}
			
			fWaitTime = GlobalScript.bUnlockScript
				? 2.3f
					: 2.1f;
			// For example, with bUnlockScript false the overlay goes away 2.1 seconds after
			// startTime. startTime is then reset, so the 0.9-second text delay counts from here.
			if (Time.time - startTime > fWaitTime)
			{
				startTime = Time.time;
				// Clearing the flag means the longer 2.3-second wait applies only to the first
				// overlay after the flag was set.
				GlobalScript.bUnlockScript = false;
				GUI_Loading_Text_OFF();
			}
		}
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void Awake()
	{
		// Allocates the scroll array before Start fills it, and seeds the scroll offset from the
		// value kept in GlobalScript, so returning to this scene leaves the row where the player
		// left it.
		iMoveableGameObjets = new GameObject[iNumOfMoveables];
		bCanMove = false;
		bMoved = false;
		bTouching = false;
		fScrollX = GlobalScript.fScrollX;
		fSpeedX = 0f;
		
		// Screen.width - 1024 is an int, but dividing by 90f gives a float: a width of 1280 yields
		// 40 - 256/90 ≈ 37.16.
		fScreenDividerX = 40f - (Screen.width - 1024)/90f;
		// Only 1280-wide screens with dpi between 50 and 300 get the extra cut; at 160 dpi it
		// subtracts 18 * 0.5 = 9, leaving about 28.16.
		if ((Screen.dpi > 50) && (Screen.dpi < 300) && (Screen.width == 1280))
		{
			
			fScreenDividerX = fScreenDividerX - 18*(Screen.dpi/320);
		}
		
		Debug.Log ("Screen.width: " + Screen.width);
		Debug.Log ("Screen.height: " + Screen.height);
		Debug.Log ("Screen.dpi: " + Screen.dpi);
		Debug.Log ("DisplayMetricsAndroid.YDPI: " + DisplayMetricsAndroid.YDPI);
		
		
		// Music is found by name; if no such object exists, SetMusicVolume does nothing.
		Music = GameObject.Find("Music");
		if (GlobalScript.bUnlockScript)
			SetMusicVolume(silent);
		else
			SetMusicVolume(loud);
		
		// One-time PlayerPrefs migration guarded by the "v210" key: it runs only while that key is
		// missing and sets the key first, so later launches skip it.
		if(!PlayerPrefs.HasKey("v210"))
		{
			PlayerPrefs.SetInt("v210", 1);
			
			// For each listed level a "_mod" key is set and the level's checkmark key is deleted;
			// level 29 gets a "_new" key instead of "_mod".
			PlayerPrefs.SetInt("Level_06_mod", 1);
			PlayerPrefs.DeleteKey("Level_06_checkmark");
			
			PlayerPrefs.SetInt("Level_13_mod", 1);
			PlayerPrefs.DeleteKey("Level_13_checkmark");
			
			PlayerPrefs.SetInt("Level_20_mod", 1);
			PlayerPrefs.DeleteKey("Level_20_checkmark");
			
			PlayerPrefs.SetInt("Level_26_mod", 1);
			PlayerPrefs.DeleteKey("Level_26_checkmark");
			
			PlayerPrefs.SetInt("Level_29_new", 1);
			PlayerPrefs.DeleteKey("Level_29_checkmark");
			
			// Flushes these changes to storage immediately rather than waiting for quit.
			PlayerPrefs.Save();
		}
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void Start()
	{
		// Keeps the screen from dimming while the menu is open and targets 60 frames per second.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
		// First reference time for the loading overlay that GUI_Loading_Text shows at the end of
		// Start.
		startTime = Time.time;
		
		///////////////////////////////////////////////////////////////////
		mdb = 0;
		// Level_01 takes slot 0. The SetupGameObject calls below fill slots 1 to 28 in this order,
		// each passing the previous level's name as its unlock key.
		iLevel_01 = GameObject.Find("Level_01");
		iMoveableGameObjets.SetValue(iLevel_01, mdb++);
		
		SetupGameObject(out iLevel_02, "Level_02", out iLevel_02_padlock, "Level_02_padlock", "Level_01");
		SetupGameObject(out iLevel_03, "Level_03", out iLevel_03_padlock, "Level_03_padlock", "Level_02");
		SetupGameObject(out iLevel_04, "Level_04", out iLevel_04_padlock, "Level_04_padlock", "Level_03");
		SetupGameObject(out iLevel_05, "Level_05", out iLevel_05_padlock, "Level_05_padlock", "Level_04");
		SetupGameObject(out iLevel_06, "Level_06", out iLevel_06_padlock, "Level_06_padlock", "Level_05");
		SetupGameObject(out iLevel_07, "Level_07", out iLevel_07_padlock, "Level_07_padlock", "Level_06");
		SetupGameObject(out iLevel_08, "Level_08", out iLevel_08_padlock, "Level_08_padlock", "Level_07");
		SetupGameObject(out iLevel_09, "Level_09", out iLevel_09_padlock, "Level_09_padlock", "Level_08");
		SetupGameObject(out iLevel_10, "Level_10", out iLevel_10_padlock, "Level_10_padlock", "Level_09");
		SetupGameObject(out iLevel_11, "Level_11", out iLevel_11_padlock, "Level_11_padlock", "Level_10");
		SetupGameObject(out iLevel_12, "Level_12", out iLevel_12_padlock, "Level_12_padlock", "Level_11");
		SetupGameObject(out iLevel_13, "Level_13", out iLevel_13_padlock, "Level_13_padlock", "Level_12");
		SetupGameObject(out iLevel_14, "Level_14", out iLevel_14_padlock, "Level_14_padlock", "Level_13");
		SetupGameObject(out iLevel_15, "Level_15", out iLevel_15_padlock, "Level_15_padlock", "Level_14");
		SetupGameObject(out iLevel_16, "Level_16", out iLevel_16_padlock, "Level_16_padlock", "Level_15");
		SetupGameObject(out iLevel_17, "Level_17", out iLevel_17_padlock, "Level_17_padlock", "Level_16");
		SetupGameObject(out iLevel_18, "Level_18", out iLevel_18_padlock, "Level_18_padlock", "Level_17");
		SetupGameObject(out iLevel_19, "Level_19", out iLevel_19_padlock, "Level_19_padlock", "Level_18");
		SetupGameObject(out iLevel_20, "Level_20", out iLevel_20_padlock, "Level_20_padlock", "Level_19");
		SetupGameObject(out iLevel_21, "Level_21", out iLevel_21_padlock, "Level_21_padlock", "Level_20");
		SetupGameObject(out iLevel_22, "Level_22", out iLevel_22_padlock, "Level_22_padlock", "Level_21");
		SetupGameObject(out iLevel_23, "Level_23", out iLevel_23_padlock, "Level_23_padlock", "Level_22");
		SetupGameObject(out iLevel_24, "Level_24", out iLevel_24_padlock, "Level_24_padlock", "Level_23");
		SetupGameObject(out iLevel_25, "Level_25", out iLevel_25_padlock, "Level_25_padlock", "Level_24");
		SetupGameObject(out iLevel_26, "Level_26", out iLevel_26_padlock, "Level_26_padlock", "Level_25");
		SetupGameObject(out iLevel_27, "Level_27", out iLevel_27_padlock, "Level_27_padlock", "Level_26");
		SetupGameObject(out iLevel_28, "Level_28", out iLevel_28_padlock, "Level_28_padlock", "Level_27");
		SetupGameObject(out iLevel_29, "Level_29", out iLevel_29_padlock, "Level_29_padlock", "Level_28");
		
		
		// Applies the saved scroll offset to the layout positions from the scene, so object
		// positions match the fScrollX value set in Awake.
		foreach(GameObject iGO in iMoveableGameObjets)
		{
			///////////////////////////////////////////////////////////////////
			///// scroll holding 
			//
			vPos = new Vector3(iGO.transform.localPosition.x + GlobalScript.fScrollX,
			                   iGO.transform.localPosition.y,
			                   iGO.transform.localPosition.z);
			iGO.transform.localPosition = vPos;
		}
		
		iMoreButton = GameObject.Find("MoreButton");
		iMoreButton_shadow = GameObject.Find("MoreButton_shadow_red");
		// Each red pressed-state shadow starts hidden; Update shows it when a touch begins on its
		// button.
		iMoreButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
		
		{
			
			iBuyButton = GameObject.Find("BuyButton");
			iBuyButton_shadow = GameObject.Find("BuyButton_shadow_red");
			iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			
			iUnlockButton = GameObject.Find("UnlockButton");
			iUnlockButton_shadow = GameObject.Find("UnlockButton_shadow_red");
			iUnlockButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			
			iExitButton = GameObject.Find("ExitButton");
			iExitButton_shadow = GameObject.Find("ExitButton_shadow_red");
			iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			
			iLoading_grass = GameObject.Find("xLoading_grass");
			iLoading_grass.gameObject.GetComponent<Renderer>().enabled = false;
			
			iLoading_background = GameObject.Find("xLoading_background");
			iLoading_background.gameObject.GetComponent<Renderer>().enabled = false;
		}
		
		
		iAdMobPlugin_AdPlace = GameObject.Find("AdMobPlugin_AdPlace");
		
		// The ad placeholder texture is shown only when there is no connection.
		if(GlobalScript.CheckInternetConnection())
		{
			iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = false;
		} 
		if (!GlobalScript.CheckInternetConnection())
		{
			iAdMobPlugin_AdPlace.GetComponent<GUITexture>().enabled = true;
		}
		
		iNewVersion = GameObject.Find("NewVersion");
		iNewVersion.gameObject.GetComponent<Renderer>().enabled = false;
		if (GlobalScript.bNewVersionAvailable)
		{
			iNewVersion.gameObject.GetComponent<Renderer>().enabled = true;
		}
		//////////////////////////////////////////////////////////////
		//////////////////////////////////////////////////////////////
		
		iButtonSoundON = GameObject.Find("ButtonSoundON");
		// Both sound textures start disabled and fully transparent; FixedUpdate fades them in once
		// bCanWrite is set.
		iButtonSoundON.GetComponent<GUITexture>().enabled = false;
		GlobalScript.SetScreenRatio(iButtonSoundON);
		cColor = iButtonSoundON.GetComponent<GUITexture>().color;
		cColor.a = 0f;
		iButtonSoundON.GetComponent<GUITexture>().color = cColor;
		
		iButtonSoundOFF = GameObject.Find("ButtonSoundOFF");
		iButtonSoundOFF.GetComponent<GUITexture>().enabled = false;
		GlobalScript.SetScreenRatio(iButtonSoundOFF);
		cColor = iButtonSoundOFF.GetComponent<GUITexture>().color;
		cColor.a = 0f;
		iButtonSoundOFF.GetComponent<GUITexture>().color = cColor;
		
		
		iMusicText = GameObject.Find("MusicText");
		iMusicText.GetComponent<GUIText>().enabled = false;
		cColor = iMusicText.GetComponent<GUIText>().color;
		cColor.a = 0f;
		iMusicText.GetComponent<GUIText>().color = cColor;
		
		iMainScore = GameObject.Find("MainScore");
		// All GUI texts start disabled and transparent, so nothing appears behind the loading
		// overlay.
		iMainScore.GetComponent<GUIText>().enabled = false;
		cColor = iMainScore.GetComponent<GUIText>().color;
		cColor.a = 0f;
		iMainScore.GetComponent<GUIText>().color = cColor;
	
		iUpgradeVehiclesText = GameObject.Find("UpgradeVehiclesText");
		iUpgradeVehiclesText.GetComponent<GUIText>().enabled = false;
		cColor = iUpgradeVehiclesText.GetComponent<GUIText>().color;
		cColor.a = 0f;
		iUpgradeVehiclesText.GetComponent<GUIText>().color = cColor;
		
		// Exactly one of the two sound textures is enabled to match GlobalScript.bMusicON, and the
		// music text is enabled in either case.
		if(GlobalScript.bMusicON)
		{
			iButtonSoundON.GetComponent<GUITexture>().enabled = true;
			iMusicText.GetComponent<GUIText>().enabled = true;

		}
		
		if(!GlobalScript.bMusicON)
		{
			iButtonSoundOFF.GetComponent<GUITexture>().enabled = true;
			iMusicText.GetComponent<GUIText>().enabled = true;

		}
		
		// The camera's scene position is saved as the rest point; FixedUpdate then places the
		// camera at an 8-unit z offset from it and eases it in.
		cX = Camera.main.transform.position.x;
		cY = Camera.main.transform.position.y;
		cZ = Camera.main.transform.position.z;
		// Start ends with the overlay up, so the camera fly-in waits for FixedUpdate's timer.
		GUI_Loading_Text();
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void Update()
	{
		// Handles every touch of the frame in order, and stops looping while
		// GlobalScript.bCBIisShowing is set.
		for (i=0; i<Input.touchCount && !GlobalScript.bCBIisShowing; i++)
		{
			
			if (Input.GetTouch(i).phase == TouchPhase.Began)
			{
				// Touch input is ignored until the camera fly-in brings fZNow below 4; the same
				// guard wraps the Moved and Ended phases.
				if (fZNow < 4f)
				{
					// A new touch stops any leftover momentum.
					fSpeedX = 0f;
					
					// The sound toggle acts on touch down, not release. Flipping bMusicON before
					// the SetMusicVolume call below sets the volume to 0 or loud immediately.
					if(iButtonSoundON.GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position))
					{
						GlobalScript.bMusicON = !GlobalScript.bMusicON;
						
						iButtonSoundON.GetComponent<GUITexture>().enabled = false;
						iButtonSoundOFF.GetComponent<GUITexture>().enabled = false;
						
						if(GlobalScript.bMusicON)
						{
							iButtonSoundON.GetComponent<GUITexture>().enabled = true;
						}
						
						if(!GlobalScript.bMusicON)
						{
							iButtonSoundOFF.GetComponent<GUITexture>().enabled = true;
						}
						
						
					}
					
					SetMusicVolume(loud);
					
					bTouching = true;
					
					// Starting x for the tap threshold; vPrevPos is the starting point for the
					// first drag delta.
					PositionX = Input.GetTouch(i).position.x;
					
					iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
					iRaycastHit = new RaycastHit();
					
					vPrevPos = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 10f);
					
					// A 3D raycast decides which scene button was touched; GUITexture items such
					// as the sound toggle are tested with HitTest instead.
					if(Physics.Raycast(iRay, out iRaycastHit))
					{
						///////////////////////////////////////////////////////////////////////////
						// a moveable gameobjectekre csak belépéskor reagálok
						
						GameObject iTouchedGameObject = iRaycastHit.transform.gameObject;
						
						/////////////////////////////////////////////
						if (iTouchedGameObject == iLevel_01)
						{
							iLevel_01.transform.localScale = vButtonPressedSize;
							bCanMove = true;
						}
						/////////////////////////////////////////////
						
						TouchTest(ref iTouchedGameObject, ref iLevel_02, ref iLevel_02_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_03, ref iLevel_03_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_04, ref iLevel_04_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_05, ref iLevel_05_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_06, ref iLevel_06_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_07, ref iLevel_07_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_08, ref iLevel_08_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_09, ref iLevel_09_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_10, ref iLevel_10_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_11, ref iLevel_11_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_12, ref iLevel_12_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_13, ref iLevel_13_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_14, ref iLevel_14_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_15, ref iLevel_15_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_16, ref iLevel_16_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_17, ref iLevel_17_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_18, ref iLevel_18_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_19, ref iLevel_19_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_20, ref iLevel_20_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_21, ref iLevel_21_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_22, ref iLevel_22_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_23, ref iLevel_23_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_24, ref iLevel_24_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_25, ref iLevel_25_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_26, ref iLevel_26_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_27, ref iLevel_27_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_28, ref iLevel_28_padlock);
						TouchTest(ref iTouchedGameObject, ref iLevel_29, ref iLevel_29_padlock);
						
						// The action buttons only show their red shadow on touch down; their
						// actions run on release.
						if (iTouchedGameObject == iMoreButton)
						{
							iMoreButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}
						if (iTouchedGameObject == iBuyButton)
						{
							iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}
						if (iTouchedGameObject == iUnlockButton)
						{
							iUnlockButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}
						if (iTouchedGameObject == iExitButton)
						{
							iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = true;
						}
					}
				}
			} // if (Input.GetTouch(i).phase == TouchPhase.Began)
			
			if (Input.GetTouch(i).phase == TouchPhase.Moved)
			{
				if (fZNow < 4f)
				{
					SetMusicVolume(loud);
					
					// Dragging moves the row by the finger's change since the last sample, not by
					// its total travel.
					if (bCanMove)
					{
						scrollPositionX = Input.GetTouch(i).position.x - vPrevPos.x;
						// Converts pixels to world units relative to a 1920-wide screen. A
						// 100-pixel move gives 1 unit on 1920 pixels and 2 units on 960 pixels, so
						// the row follows the same fraction of screen width.
						scrollPositionX /= 100 * (Screen.width/1920f);
						
						vPrevPos = new Vector3(Input.GetTouch(i).position.x, Input.GetTouch(i).position.y, 10f);
						fScrollX += scrollPositionX;
						// Saves the offset globally so the next visit to this scene restores it in
						// Awake and Start.
						GlobalScript.fScrollX = fScrollX;
						
						// Travel beyond 25 pixels on screens under 1200 wide, or 50 pixels
						// otherwise, counts as a drag. From then on, the last frame's delta
						// becomes the release speed.
						if (Mathf.Abs(Input.GetTouch(i).position.x - PositionX) > (Screen.width < 1200 ? 25f : 50f))
						{
							bMoved = true;
							fSpeedX = Input.GetTouch(i).deltaPosition.x;
						}
						
						foreach(GameObject iGO in iMoveableGameObjets)
						{
							vPos = new Vector3(iGO.transform.localPosition.x + scrollPositionX,
							                   iGO.transform.localPosition.y,
							                   iGO.transform.localPosition.z);
							iGO.transform.localPosition = vPos;
						}
					}
					else
					{
						// A touch that began off the level buttons can't scroll, but it still
						// loses its tap once it travels past the threshold.
						if (Mathf.Abs(Input.GetTouch(i).position.x - PositionX) > (Screen.width < 1200 ? 25f : 50f))
						{
							bMoved = true;
						}
					}
					
					bTouching = true;
				}
			} // if (Input.GetTouch(i).phase == TouchPhase.Moved)
			
			
			if (Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				if (fZNow < 4f)
				{
					// Release clears the drag state. Because bTouching is now false, the block
					// after this loop resets scales and starts momentum in the same frame.
					bTouching = false;
					bCanMove = false;
					fLerp = 0;
					
					SetMusicVolume(loud);
					
					// Only an unmoved touch counts as a tap. It raycasts again at the release
					// point, so the action fires on whatever is under the finger when lifted.
					if (!bMoved)
					{
						
						iRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
						iRaycastHit = new RaycastHit();
						
						if(Physics.Raycast(iRay, out iRaycastHit))
						{
							GameObject iTouchedGameObject = iRaycastHit.transform.gameObject;
							if (iTouchedGameObject == iLevel_01)
							{
								playClickSound();
								// The overlay goes up before the scene load call.
								GUI_Loading_Text();
								GlobalScript.sCurrentLevel = "Level_01";
								Application.LoadLevel(GlobalScript.sCurrentLevel);
							}
							
							// Each call either loads its level if unlocked or buzzes if locked;
							// only the matching level reacts.
							Touching(ref iTouchedGameObject, ref iLevel_02, "Level_02", ref iLevel_02_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_03, "Level_03", ref iLevel_03_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_04, "Level_04", ref iLevel_04_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_05, "Level_05", ref iLevel_05_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_06, "Level_06", ref iLevel_06_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_07, "Level_07", ref iLevel_07_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_08, "Level_08", ref iLevel_08_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_09, "Level_09", ref iLevel_09_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_10, "Level_10", ref iLevel_10_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_11, "Level_11", ref iLevel_11_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_12, "Level_12", ref iLevel_12_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_13, "Level_13", ref iLevel_13_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_14, "Level_14", ref iLevel_14_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_15, "Level_15", ref iLevel_15_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_16, "Level_16", ref iLevel_16_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_17, "Level_17", ref iLevel_17_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_18, "Level_18", ref iLevel_18_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_19, "Level_19", ref iLevel_19_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_20, "Level_20", ref iLevel_20_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_21, "Level_21", ref iLevel_21_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_22, "Level_22", ref iLevel_22_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_23, "Level_23", ref iLevel_23_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_24, "Level_24", ref iLevel_24_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_25, "Level_25", ref iLevel_25_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_26, "Level_26", ref iLevel_26_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_27, "Level_27", ref iLevel_27_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_28, "Level_28", ref iLevel_28_padlock);
							Touching(ref iTouchedGameObject, ref iLevel_29, "Level_29", ref iLevel_29_padlock);
							
							if (iTouchedGameObject == iMoreButton)
							{
								Application.OpenURL("market://search?q=pub:Sample Games Studio");
							}
							if (iTouchedGameObject == iBuyButton)
							{
								GlobalScript.sCurrentLevel = "Level_Buy";
								Application.LoadLevel(GlobalScript.sCurrentLevel);
							}
							if (iTouchedGameObject == iUnlockButton)
							{
								// With this flag set, the next time this menu starts, Awake uses
								// the silent volume and FixedUpdate uses the 2.3-second wait.
								GlobalScript.bUnlockScript = true; // unlock miatt
								GlobalScript.sCurrentLevel = "Level_Unlock";
								Application.LoadLevel(GlobalScript.sCurrentLevel);
							}
							if (iTouchedGameObject == iExitButton)
							{
								GlobalScript.bGameExit = true;
								Application.Quit();
							}
						}
					}
					else
					{
						// A drag ends here. bMoved is reset only on this path, so the next touch
						// starts as a possible tap.
						bMoved = false;
						iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
						iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
					}
				}
			} // if (Input.GetTouch(i).phase == TouchPhase.Ended)
		} // for
		
		// While no touch is active, every frame returns each button and padlock to its rest size
		// and hides all red shadows.
		if (!bTouching)
		{
			iLevel_01.transform.localScale = vButtonOriginalSize;
			
			GameObjectNotTouching(ref iLevel_02, ref iLevel_02_padlock);
			GameObjectNotTouching(ref iLevel_03, ref iLevel_03_padlock);
			GameObjectNotTouching(ref iLevel_04, ref iLevel_04_padlock);
			GameObjectNotTouching(ref iLevel_05, ref iLevel_05_padlock);
			GameObjectNotTouching(ref iLevel_06, ref iLevel_06_padlock);
			GameObjectNotTouching(ref iLevel_07, ref iLevel_07_padlock);
			GameObjectNotTouching(ref iLevel_08, ref iLevel_08_padlock);
			GameObjectNotTouching(ref iLevel_09, ref iLevel_09_padlock);
			GameObjectNotTouching(ref iLevel_10, ref iLevel_10_padlock);
			GameObjectNotTouching(ref iLevel_11, ref iLevel_11_padlock);
			GameObjectNotTouching(ref iLevel_12, ref iLevel_12_padlock);
			GameObjectNotTouching(ref iLevel_13, ref iLevel_13_padlock);
			GameObjectNotTouching(ref iLevel_14, ref iLevel_14_padlock);
			GameObjectNotTouching(ref iLevel_15, ref iLevel_15_padlock);
			GameObjectNotTouching(ref iLevel_16, ref iLevel_16_padlock);
			GameObjectNotTouching(ref iLevel_17, ref iLevel_17_padlock);
			GameObjectNotTouching(ref iLevel_18, ref iLevel_18_padlock);
			GameObjectNotTouching(ref iLevel_19, ref iLevel_19_padlock);
			GameObjectNotTouching(ref iLevel_20, ref iLevel_20_padlock);
			GameObjectNotTouching(ref iLevel_21, ref iLevel_21_padlock);
			GameObjectNotTouching(ref iLevel_22, ref iLevel_22_padlock);
			GameObjectNotTouching(ref iLevel_23, ref iLevel_23_padlock);
			GameObjectNotTouching(ref iLevel_24, ref iLevel_24_padlock);
			GameObjectNotTouching(ref iLevel_25, ref iLevel_25_padlock);
			GameObjectNotTouching(ref iLevel_26, ref iLevel_26_padlock);
			GameObjectNotTouching(ref iLevel_27, ref iLevel_27_padlock);
			GameObjectNotTouching(ref iLevel_28, ref iLevel_28_padlock);
			GameObjectNotTouching(ref iLevel_29, ref iLevel_29_padlock);
			
			
			iMoreButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			iBuyButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			iUnlockButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			iExitButton_shadow.gameObject.GetComponent<Renderer>().enabled = false;
			
			if (!bLoadingText)
			{
				// Spring-back at the left edge: past 0, the row moves back 8 percent of the
				// overshoot per frame, so fScrollX 5 moves by -0.4 to 4.6. fSpeedX gets an extra
				// 0.9 damping, so a fling fades faster past the edge.
				if (fScrollX > 0)
				{	
					scrollPositionX = -fScrollX * 0.08f;
					fScrollX += scrollPositionX;
					fSpeedX *= 0.9f;
					foreach(GameObject iGO in iMoveableGameObjets)
					{	
						vPos = new Vector3(iGO.transform.localPosition.x + scrollPositionX,
						                   iGO.transform.localPosition.y,
						                   iGO.transform.localPosition.z);
						iGO.transform.localPosition = vPos;
					}
				}
				// The same spring at the far edge, pulling fScrollX up toward fScrollMinX.
				if (fScrollX < fScrollMinX)
				{	
					scrollPositionX = (fScrollMinX - fScrollX) * 0.08f;
					fScrollX += scrollPositionX;
					fSpeedX *= 0.9f;
					foreach(GameObject iGO in iMoveableGameObjets)
					{	
						vPos = new Vector3(iGO.transform.localPosition.x + scrollPositionX,
						                   iGO.transform.localPosition.y,
						                   iGO.transform.localPosition.z);
						iGO.transform.localPosition = vPos;
					}
				}
				
				// Momentum: the row moves fSpeedX/40 units per frame while fSpeedX decays by 0.9.
				// A 20-pixel release delta therefore carries about 20/40 * 10 = 5 units in total.
				scrollPositionX = fSpeedX / (100/2.5f);
				fSpeedX *= 0.9f;
				fScrollX += scrollPositionX;
				
				foreach(GameObject iGO in iMoveableGameObjets)
				{	
					vPos = new Vector3(iGO.transform.localPosition.x + scrollPositionX,
					                   iGO.transform.localPosition.y,
					                   iGO.transform.localPosition.z);   
					iGO.transform.localPosition = vPos;
				}
			}
		}
		
		// Both GlobalScript flags must be set. The request flag is cleared first, so one request
		// shows at most one ad, even when none is ready.
		if (GlobalScript.bAdMobInterstitialAtStart &&
		    GlobalScript.bShowAdMobInterstitialAtMainMenu)
		{
			GlobalScript.bShowAdMobInterstitialAtMainMenu = false;
			// Providers are tried in order (AdMob, Unity Ads, Chartboost), and each lowers the
			// music before showing.
			if (AdMobAndroid.isInterstitialReady()) 
			{
				GlobalScript.bAdMobInterstitialAdVisible = true;
				
				SetMusicVolume(silent);
				
				AdMobAndroid.displayInterstitial();
				// After an AdMob interstitial is shown, the next one is requested at once using
				// the ID held in GlobalScript.
				AdMobAndroid.requestInterstitial( GlobalScript.sAdmobAndroidInterstitialID );
			}
			else if (UnityEngine.Advertisements.Advertisement.IsReady())
			{
				SetMusicVolume(silent);
				
				UnityEngine.Advertisements.Advertisement.Show();
			}
			else if (ChartboostAndroid.hasCachedInterstitial( "Default" ))
			{
				SetMusicVolume(silent);
				
				// Input axes are reset on both sides of the Chartboost call, and the "Default"
				// location is re-cached after showing.
				Input.ResetInputAxes();
				ChartboostAndroid.showInterstitial( "Default" );
				ChartboostAndroid.cacheInterstitial( "Default" );
				Input.ResetInputAxes();
				GlobalScript.bCBIisShowing = false;
			}
			else
			{
				// nothing to do
			}
		}
	}
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void SetMusicVolume(float volume)
	{
		// Any requested volume becomes 0 while music is off, so callers can pass loud or silent
		// without checking bMusicON.
		if (!GlobalScript.bMusicON) volume = 0f;
		// A missing Unity object converts to false, so the volume write is skipped when no Music
		// object was found.
		if (Music) 
		{
			Music.GetComponent<AudioSource>().volume = volume;
		}
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	public void playClickSound()
	{
		// Does nothing while music is off; otherwise plays a random click clip at the world
		// origin, then restores the loud music volume.
		if (GlobalScript.bMusicON)
		{
			if (clickSounds.Length < 1)
			{
				print ("There is no click sound...");
			}
			else
			{
				// The int overload of Random.Range excludes its upper bound, so the index always
				// falls within the array.
				int iClickSoundID = UnityEngine.Random.Range(0, clickSounds.Length);
				AudioSource.PlayClipAtPoint(clickSounds[iClickSoundID], new Vector3(0f, 0f, 0f));
			}
			SetMusicVolume(loud);
		}


	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	public void playFailBuzzSound()
	{
		// Follows the same steps as playClickSound with the fail sound array; Touching plays it
		// when a locked level is tapped.
		if (GlobalScript.bMusicON)
		{
			if (failbuzzSounds.Length < 1)
			{
				print ("There is no fail buzz sound...");
			}
			else
			{
				int iFailBuzzSoundID = UnityEngine.Random.Range(0, failbuzzSounds.Length);
				AudioSource.PlayClipAtPoint(failbuzzSounds[iFailBuzzSoundID], new Vector3(0f, 0f, 0f));
			}
			SetMusicVolume(loud);
		}
		

	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void OnApplicationQuit()
	{
		// Writes pending PlayerPrefs changes to storage when the application quits.
		PlayerPrefs.Save();
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void SetupGameObject(out GameObject iLevel, string sLevel, out GameObject iLevel_padlock, string sLevel_padlock, string sPrevLevel)
	{
		// Finds a level and its padlock by name and stores the level in the next array slot. Calls
		// must come in level order, because mdb is the running index.
		iLevel = GameObject.Find(sLevel);
		iMoveableGameObjets.SetValue(iLevel, mdb++);
		
		iLevel_padlock = GameObject.Find(sLevel_padlock);
		// A level unlocks when a PlayerPrefs key named after the previous level exists; the key's
		// value is not checked. For Level_05 the key is "Level_04". A padlock left visible keeps
		// its level locked for this whole visit.
		if(PlayerPrefs.HasKey(sPrevLevel)) iLevel_padlock.gameObject.GetComponent<Renderer>().enabled = false;
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void TouchTest(ref GameObject touch, ref GameObject iLevel, ref GameObject iLevel_padlock)
	{
		// Called on touch down for every level. It presses the matching button and enlarges its
		// padlock only if that padlock is showing.
		if (touch == iLevel)
		{
			iLevel.transform.localScale = vButtonPressedSize;
			if (iLevel_padlock.gameObject.GetComponent<Renderer>().enabled)
				iLevel_padlock.transform.localScale = vPadlockBigSize;
			// Setting bCanMove here is what lets the same touch drag the row.
			bCanMove = true;
		}
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void Touching(ref GameObject touch, ref GameObject iLevel, string sCurrentLevel, ref GameObject iLevel_padlock)
	{
		// Called on tap release. A hidden padlock, or GlobalScript.ALL_LEVEL_AVAILABLE, lets the
		// level load; otherwise it only plays the fail buzz.
		if (touch == iLevel)
		{
			if ((!iLevel_padlock.gameObject.GetComponent<Renderer>().enabled) ||
			    GlobalScript.ALL_LEVEL_AVAILABLE)
			{
				playClickSound();
				GUI_Loading_Text();
				// sCurrentLevel is set before loading, so GlobalScript holds the name of the scene
				// being loaded.
				GlobalScript.sCurrentLevel = sCurrentLevel;
				Application.LoadLevel(GlobalScript.sCurrentLevel);
			}
			else
			{
				playFailBuzzSound();
			}
		}
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void GameObjectNotTouching(ref GameObject iLevel, ref GameObject iLevel_padlock)
	{
		// Resets both sizes unconditionally, undoing TouchTest whether or not that level was
		// pressed.
		iLevel.transform.localScale = vButtonOriginalSize;
		iLevel_padlock.transform.localScale = vPadlockOriginalSize;
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void GUI_Loading_Text()
	{
		// Showing the overlay also sets bLoadingText, which stops the fly-in, the fades and the
		// scroll easing. In this class, only FixedUpdate's timer undoes it.
		iLoading_grass.gameObject.GetComponent<Renderer>().enabled = true;
		iLoading_background.gameObject.GetComponent<Renderer>().enabled = true;
		bLoadingText = true;
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void GUI_Loading_Text_OFF()
	{
		// Hides the overlay and lets FixedUpdate start the camera fly-in and the fade-ins.
		iLoading_grass.gameObject.GetComponent<Renderer>().enabled = false;
		iLoading_background.gameObject.GetComponent<Renderer>().enabled = false;
		bLoadingText = false;
	}
	
	/**********************************************************************/
	/**********************************************************************/
	/**********************************************************************/
	void GUI_Exiting_Text()
	{
	}
	
}
