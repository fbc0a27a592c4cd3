/*
 * Acts as the single persistent controller of the game: it computes screen scale and font levels,
 * loads language and saved game data, builds the main character, and exposes static calls that
 * other scripts use to reach game data, cameras, popups, sound and the action coordinator. Awake
 * keeps the first instance in sharedInstance and destroys any later copy, so the static methods
 * work through that one object. Scene changes run as a coroutine: ClearScene saves state and drops
 * scene references, LoadScene starts the load and updates game data, and InitScene then finds the
 * new scene's managers and restores state. Each frame Update redoes the layout when the screen
 * size changes, handles the back key, and routes a single touch to the message box, the UI, scene
 * characters or scene items, in that order of priority.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using TabTale.Plugins.PSDK;

/// <summary>
/// RequireComponent makes sure a GameActionCoordinator is on the same object, so the GetComponent
/// call in Awake finds one.
/// </summary>
[RequireComponent(typeof(GameActionCoordinator))]
[AddComponentMenu("Game/Global/Director")]
public class GameDirector : MonoBehaviour {
	/// <summary>
	/// Reference design resolution; every scale factor below is the real screen size divided by
	/// these values.
	/// </summary>
	public static float SCREEN_STANDARD_SIZE_WIDTH = 960f;
	public static float SCREEN_STANDARD_SIZE_HEIGHT = 640f;
	/// <summary>
	/// Uniform scale factor: after UpdateScreenLayoutConfiguration both X and Y hold the smaller of
	/// the two actual factors, so layouts scale evenly without stretching.
	/// </summary>
	public static float SCREEN_SCALE_FACTOR_X = 1f;
	public static float SCREEN_SCALE_FACTOR_Y = 1f;
	/// <summary>
	/// Per-axis ratios of the real screen to 960x640, left unequal; InitSceneSpecialConfiguration
	/// compares them to detect screens narrower than 3:2.
	/// </summary>
	public static float SCREEN_SCALE_FACTOR_ACTUAL_X = 1f;
	public static float SCREEN_SCALE_FACTOR_ACTUAL_Y = 1f;
	public static GameScreenSizeLevel SCREEN_SIZE_LEVEL = GameScreenSizeLevel.Medium;
	public static float FONT_SCALE_FACTOR = 1f;
	public static int FONT_NORMAL_HEIGHT = 16;
	
	/// <summary>
	/// Distance in pixels a touch must travel on either axis before it counts as a drag; it is 10
	/// on screens scaled below 1 and 20 otherwise.
	/// </summary>
	public static float FINGER_RADIUS;
	public static int ACTION_PRIORITY_MIN = 0;
	public static int ACTION_PRIORITY_MAX = 100;
	public static float STATE_VALUE_MIN = 0f;
	public static float STATE_VALUE_MAX = 300f; //it means full when state value is 300
	public static int STATE_VALUE_FLOWER_INFINITE = System.Int32.MaxValue;
	public static bool IS_REDUCE_VERSION = false;
	
	public int gameFPS;
	
	public string managerTag = "MainSceneManager";
	public string guideTag = "MainSceneGuide";
	public string mirrorTag = "Obj_Mirror";
	
	public GameObject FarmlandUI { get;set; }
	public Font[] lowFonts;
	public Font[] mediumFonts;
	public Font[] highFonts;
	public Font[] extraHighFonts;

	public GameObject fingerGesturePrefab;
	
	/// <summary>
	/// The one live director; static members read it, so they need Awake to have run first.
	/// </summary>
	private static GameDirector sharedInstance = null;
	
	private LanguageProfile currLanguageInfo = null;
	/// <summary>
	/// Last screen size the layout was computed for; Update compares it with Screen.width and
	/// Screen.height to detect a resize.
	/// </summary>
	private int screenWidth;
	private int screenHeight;
	
	private GameData gameData = null;
	private GameActionCoordinator actionCoordinator = null;
	private TextHints hints = null;
	private GameLoadingIndicator mainLoadingIndicator = null;
	private GameSceneCharacter mainCharacter = null;
	private GameSceneCharacterManager sceneCharacterManager = null;
	private GameSceneItemManager sceneItemManager = null;
	private GameUiViewManager uiViewManager = null;
	private GameScheduleManager scheduleManager = null;
	private GameParamPasser paramPasser = null;
	
	private CameraBase mainCamera = null;
	private SceneCameraType mainCameraType;
	private GameSceneGuide mainGuide = null;
	
	/// <summary>
	/// Per-touch state shared by TouchBegan, TouchMoved and TouchEnded; TouchEnded resets it after
	/// every gesture.
	/// </summary>
	private bool isTouchEnable;
	private ObjectType touchedObjType = ObjectType.None;
	private bool touchIsMoved = false;
	private Vector2 touchMovedDeltaPosition = Vector2.zero;
	
	/// <summary>
	/// Set while ProcessBackKeyEvent runs, so further back-key presses do not start a second copy
	/// of it.
	/// </summary>
	private bool isBackKeyProcessing = false;
	/// <summary>
	/// Idle time only runs while both the character and the touch input are idle; idleStartTime is
	/// the moment both became true.
	/// </summary>
	private bool isCharacterIdle = false;
	private bool isTouchIdle = false;
	private float idleStartTime = 0.0f;
	
	/// <summary>
	/// The in-game message box object is created only on platforms other than iPhone and Android;
	/// on Android the native alert is used and its result comes through the two callback methods.
	/// </summary>
	private GameGuiViewTextureMessageBox mainMessageBox = null;
	private bool mainMessageBoxIsShowing = false;
	private string mainMessageBoxClickedButtonText = null;
	private bool isFirstSceneLoaded;
	
	private EtceteraAndroidManager androidEtceteraManager;
	
	private bool isGamePlaying = false;
	private float lastEnergyValue = 0.0f;//last remaining energy
	private float lastVigorValue = 0.0f;//last remaining Vigor
	
	private int numIndex =  0;
	
	/// <summary>
	/// Object found by mirrorTag in each scene; SwitchMainCamera shows it only while the Main
	/// camera is active.
	/// </summary>
	private GameObject sceneMirrorObj = null;
// Private function that do the real job when UpdateScreenLayoutConfiguration is called
	// it changes global variables that other functions can use for scaling/resizing proposes
	private void UpdateScreenLayoutConfiguration() 
	{
		// Keeps the size just measured so Update calls this method again only after the screen
		// really changes.
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		Debug.Log (Time.frameCount + "-" + Time.time + "screen size: (" + screenWidth + ", " + screenHeight + ")");	
		// computes current scaling factor needed
		SCREEN_SCALE_FACTOR_ACTUAL_X = Screen.width / SCREEN_STANDARD_SIZE_WIDTH;
		SCREEN_SCALE_FACTOR_ACTUAL_Y = Screen.height / SCREEN_STANDARD_SIZE_HEIGHT;

		// Both factors start from the actual ratios and are then clamped to the smaller one; for
		// 1920x1080 the actual factors are 2.0 and 1.6875, and both become 1.6875.
		SCREEN_SCALE_FACTOR_X = SCREEN_SCALE_FACTOR_ACTUAL_X;
		SCREEN_SCALE_FACTOR_Y = SCREEN_SCALE_FACTOR_ACTUAL_Y;

		if (SCREEN_SCALE_FACTOR_X > SCREEN_SCALE_FACTOR_Y) 
		{
			SCREEN_SCALE_FACTOR_X = SCREEN_SCALE_FACTOR_Y;
		} 
		else 
		{
			SCREEN_SCALE_FACTOR_Y = SCREEN_SCALE_FACTOR_X;
		}
		
		// The size level and font factor are chosen from the uniform factor: below 0.75 gives Low
		// (0.5), below 1.25 gives Medium (1), below 1.75 gives High (1.5), anything higher gives
		// ExtraHigh (2). The 1.6875 example lands in High, so the normal font height is 24.
		if (SCREEN_SCALE_FACTOR_Y < 0.75f) 
		{
			SCREEN_SIZE_LEVEL = GameScreenSizeLevel.Low;
			FONT_SCALE_FACTOR = 0.5f;
		} 
		else if (SCREEN_SCALE_FACTOR_Y < 1.25f) 
		{
			SCREEN_SIZE_LEVEL = GameScreenSizeLevel.Medium;
			FONT_SCALE_FACTOR = 1f;
		} 
		else if (SCREEN_SCALE_FACTOR_Y < 1.75f) 
		{
			SCREEN_SIZE_LEVEL = GameScreenSizeLevel.High;
			FONT_SCALE_FACTOR = 1.5f;
		} 
		else 
		{
			SCREEN_SIZE_LEVEL = GameScreenSizeLevel.ExtraHigh;
			FONT_SCALE_FACTOR = 2.0f;
		}

		// The font height is scaled from the 16-pixel base of the 960x640 screen.
		FONT_NORMAL_HEIGHT = (int)(16 * FONT_SCALE_FACTOR);
		Debug.Log("screen size: (" 
			+ Screen.width + ", " + Screen.height + "), level: " 
				+ SCREEN_SIZE_LEVEL + ", scale factor: (" 
				+ SCREEN_SCALE_FACTOR_X + ", " + SCREEN_SCALE_FACTOR_Y + "),actual factor: ("
				+ SCREEN_SCALE_FACTOR_ACTUAL_X + ", " + SCREEN_SCALE_FACTOR_ACTUAL_Y+")");

		// Smaller screens get a smaller drag threshold; an 800x480 screen has factors 0.833 and
		// 0.75, so X is clamped to 0.75 and the radius becomes 10, while the level stays Medium
		// because 0.75 is not below 0.75.
		if (SCREEN_SCALE_FACTOR_X < 1.0f) 
		{
			FINGER_RADIUS = 10.0f;
		} 
		else 
		{
			FINGER_RADIUS = 20.0f;
		}
	}
	
	private void Awake() 
	{
		Debug.Log("platform is android google play");

		useGUILayout = false;
		// A director carried over from an earlier scene already exists, so the copy placed in the
		// newly loaded scene destroys itself and leaves the original in charge.
		if (sharedInstance) 
		{//a current director already existed
			Destroy(gameObject);
		} 
		else 
		{
			gameObject.layer = (int)GameObjectLayerId.ScriptOnly;
			sharedInstance = this;
			// Keeps the director alive across scene loads; the loading indicator, main character
			// and message box are also kept, so they survive SwitchScene.
			DontDestroyOnLoad(this);
			
			// adjust screen layout configurations
			UpdateScreenLayoutConfiguration();
			
			// set frame rate
			Application.targetFrameRate = gameFPS;
			
			// set current language info
			currLanguageInfo = new LanguageProfile();
			// Only Chinese changes the width and spacing factors (a non-ASCII character counts as
			// 2, an ASCII character as 1, line spacing 6); Japanese and Korean set just the
			// language and keep the profile's other values, and any other system language keeps
			// the profile as constructed.
			switch (Application.systemLanguage) 
			{
				case SystemLanguage.Chinese:
					currLanguageInfo.language = Language.Chinese;
					currLanguageInfo.charWidthFactor = 2.0f;
					currLanguageInfo.asciiCharWidthFactor = 1.0f;
					currLanguageInfo.lineSpacingFactor = 6.0f;
					break;
				case SystemLanguage.Japanese:
					currLanguageInfo.language = Language.Japanese;
					break;
				case SystemLanguage.Korean:
					currLanguageInfo.language = Language.Korean;
					break;
			}
					
			// Language strings must be loaded before any GetText call, which goes straight to
			// LanguageManager.
			LanguageManager.LoadLanguageFile(currLanguageInfo.language);// loads language strings
			
			// initialize game data
			gameData = GameData.SharedData;
			// The data is initialized and then filled from saved storage before anything below
			// reads state values or scene info.
			gameData.InitData();
			gameData.LoadData();
			paramPasser = new GameParamPasser();
			
			// remembers current state values
			StateValue tempValue = GetStateValueObject(StateValueType.Energy);
			
			
			
			// Energy and vigor are kept here so InitScene can restore them in the main scene;
			// ClearScene refreshes them each time the main scene is left.
			lastEnergyValue = tempValue.GetValue();
			tempValue = GetStateValueObject(StateValueType.Vigor);
			lastVigorValue = tempValue.GetValue();
			
			// Plugins are set up before the loading indicator and character, and this also creates
			// the message box on desktop platforms.
			InitPlugins();
			
			actionCoordinator = GetComponent<GameActionCoordinator>();
			hints = GetComponent<TextHints>();
			// The loading indicator is built from a prefab under Resources and kept across scenes
			// so every scene can reach it through GetMainLoadingIndicator.
			GameObject mainLoadingIndicatorObj = Instantiate(Resources.Load("loading_indicator")) as GameObject;
			mainLoadingIndicatorObj.name = "Main Loading Indicator";
			mainLoadingIndicator = mainLoadingIndicatorObj.GetComponent<GameLoadingIndicator>();
			DontDestroyOnLoad(mainLoadingIndicator);
			
			// build target character object
			GameObject mainCharacterObj = new GameObject("Main Character");
			// The character object is assembled in code with Animation, AudioSource and
			// SkinnedMeshRenderer before GameSceneCharacter is added, so that component finds them
			// when it is attached.
			mainCharacterObj.AddComponent<Animation>();
			AudioSource audio = mainCharacterObj.AddComponent<AudioSource>();
			audio.playOnAwake = false;
			mainCharacterObj.AddComponent<SkinnedMeshRenderer>();
			mainCharacterObj.tag = "Player";
			
			mainCharacterObj.layer = LayerMask.NameToLayer("Character");
			mainCharacter = mainCharacterObj.AddComponent<GameSceneCharacter>();
			// The real category is applied in Start through GetExpectedCharacterCategory; Unknown
			// is only a starting value.
			mainCharacter.UpdateCategory(CharacterCategory.Unknown);
			DontDestroyOnLoad(mainCharacter);
			mainCharacter.SetState(CharacterState.Normal);
		}
	}
	
	// Use this for initialization
	private void Start() 
	{
		// Start runs after every Awake in the first scene, so the saved expected category is read
		// from data that Awake has already loaded.
		mainCharacter.UpdateCategory(GetExpectedCharacterCategory());
		
		// The first scene is not loaded through SwitchScene, so InitScene is called here to find
		// its managers and cameras.
		InitScene();
		
		SetTouchEnable(true);
		// EnableGamePlay does nothing outside the main scene, so gameplay stays off when the first
		// scene is another one.
		EnableGamePlay(true);
		
		TallenorAdRewardController.SharedController.InitAdReward();

	}
	
	// Update is called once per frame
	private void Update() 
	{
		// Rotation or window resizing changes Screen.width or Screen.height, and the scale factors
		// and font level are then recomputed for the new size.
		if (screenWidth != Screen.width || screenHeight != Screen.height) 
		{
			UpdateScreenLayoutConfiguration();
		}
		
		// monitor key events
		if (Input.GetKeyUp(KeyCode.Escape)) 
		{
			// A back-key release while a finger is on the screen is ignored for this frame.
			if (Input.touchCount>0)
			{
				return;
			}
			if (Application.platform == RuntimePlatform.Android)
			{
				// On Android the SDK manager gets the back press first; when it reports the press
				// handled, the game does nothing more.
				if (PSDKMgr.Instance.OnBackPressed())
				{
					return;
				}
			}
			// An open daily present or screenshot popup is closed by the back key before any scene
			// navigation; each check returns so only one thing happens per press.
			GameGuiViewTexturePopupDailyPresent tempView = GameObject.FindObjectOfType<GameGuiViewTexturePopupDailyPresent>();
			if (tempView != null)
			{
				if (tempView.IsShowed())
				{
					Debug.LogWarning("XXX "+(tempView == null));
					StartCoroutine(tempView.Hide());
					return;
				}
			}

			GameGuiViewTexturePopupScreenshot tempView1 = GameObject.FindObjectOfType<GameGuiViewTexturePopupScreenshot>();
			if (tempView1 != null)
			{
				if (tempView1.IsShowed())
				{
					Debug.LogWarning("ccc "+(tempView1 == null));
					StartCoroutine(tempView1.Hide());
					return;
				}
			}
			
			// A back press that arrives while an earlier one is still being processed falls
			// through to touch checking without starting another coroutine.
			if(!isBackKeyProcessing){
				StartCoroutine(ProcessBackKeyEvent());
				return;
			}
		}
					
		// check touch events
		if (isTouchEnable) 
		{
			CheckTouches();
		}
	}
	
	void OnApplicationPause(bool pause)
	{ 
		// Game data is saved whenever the app is sent to the background.
		if (pause) 
		{ 
			gameData.SaveData();
		}
		else
		{
			// On resume during gameplay the daily present check runs again; ShowDailyPresentPopup
			// itself returns at once if the present was already given today or the scene is not
			// the main one.
			if(isGamePlaying){
				StartCoroutine(ShowDailyPresentPopup());
			}
		}
	}
	
	private void OnDestroy() 
	{
		// Copies destroyed in Awake never became the shared instance, so only the kept director
		// clears plugins.
		if (this == sharedInstance) 
		{
			ClearPlugins();
		}
	}
	
	public static void CleanUnusedObjectAndResources(string pCaller) 
	{
		// GetTotalMemory(false) reads the managed heap without forcing a collection, so the logged
		// difference is only an estimate and can be negative.
		long gcSizeBefore = System.GC.GetTotalMemory(false);
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		long gcSizeAfter = System.GC.GetTotalMemory(false);
		Debug.Log(Time.time + "(" + pCaller + ") CLEAN MEMORY: " + gcSizeBefore + " - " + gcSizeAfter 
			+ " = " + (gcSizeBefore - gcSizeAfter));
	}
	
	/// <summary>
	/// Entering Guessing or RPSing zooms the camera in by 3 unless a zoom is already running.
	/// Leaving Guessing for anything other than its result state resumes the zoom, and leaving
	/// RPSing for anything other than its result hides the RPS popup, shows both HUDs and resumes
	/// the zoom, so the result screens keep the zoomed view.
	/// </summary>
	public static void OnCharacterStateChanged(CharacterState pOldState, CharacterState pNewState) 
	{
		UpdateCharacterStateEffects(sharedInstance.mainCharacter.GetCategory(), pNewState);
		
		if (pNewState == CharacterState.Guessing || pNewState == CharacterState.RPSing) 
		{
			if (sharedInstance.mainCamera && !sharedInstance.mainCamera.IsZooming()) 
			{
				sharedInstance.mainCamera.ZoomByDistance(3.0f);
			}
		}
		
		if (pOldState == CharacterState.Guessing) 
		{
			if (pNewState != CharacterState.GuessShowResult) 
			{
				if (sharedInstance.mainCamera && sharedInstance.mainCamera.IsZooming()) 
				{
					sharedInstance.mainCamera.ZoomResume();
				}
			}
		} 
		else if (pOldState == CharacterState.RPSing) 
		{
			if (pNewState != CharacterState.RPSShowResult) 
			{
				SceneViewProfile view = GetSceneViewInfo(SceneViewId.Popup_RPS);
				sharedInstance.StartCoroutine(view.viewEntry.Hide());
				
				view = GetSceneViewInfo(SceneViewId.HudLeft);
				sharedInstance.StartCoroutine(view.viewEntry.Show());
				
				view = GetSceneViewInfo(SceneViewId.HudRight);
				sharedInstance.StartCoroutine(view.viewEntry.Show());
				
				if (sharedInstance.mainCamera && sharedInstance.mainCamera.IsZooming()) 
				{
					sharedInstance.mainCamera.ZoomResume();
				}
			}
		}
	}
	
	public static void OnSceneItemOpened(GameSceneItem pItem) 
	{
	}
	
	public static void OnSceneItemClosed(GameSceneItem pItem) 
	{
	}
	
	/// <summary>
	/// Any change of a state value level refreshes the idle state of the main character, but only
	/// while it is active in the scene.
	/// </summary>
	public static void OnStateValueLevelChanged(StateValue pStateValue) 
	{
		if (sharedInstance.mainCharacter && sharedInstance.mainCharacter.gameObject.activeInHierarchy) 
		{
			sharedInstance.mainCharacter.UpdateIdleState(false);
		}
	}
	
	public static void OnGamePlayStatusChanged(bool pEnabled) 
	{
		// scheduleManager is assigned in InitScene, so this needs a scene to have been
		// initialized.
		sharedInstance.scheduleManager.EnableSchedule(pEnabled);
	}
	
	/// <summary>
	/// Called by the Android alert plugin; clearing the showing flag ends the wait loop in
	/// ShowMessageBox.
	/// </summary>
	public static void OnEtceteraAlertViewButtonClicked(string pButtonText) 
	{
		sharedInstance.mainMessageBoxIsShowing = false;
		sharedInstance.mainMessageBoxClickedButtonText = pButtonText;
	}
	
	public static void OnEtceteraAlertViewCancelled() 
	{
		sharedInstance.mainMessageBoxIsShowing = false;
		// A cancelled alert leaves an empty string, while InitPlugins starts the field at null
		// before any alert.
		sharedInstance.mainMessageBoxClickedButtonText = string.Empty;
	}
	
	/// <summary>
	/// Returns true only when the device country code is exactly "US"; any other code gives false.
	/// </summary>
	public bool RestrictForCOPPA 
	{
		get 
		{
			string countryCode = ShareAndroid.GetCurrentCountryCode();
			switch (countryCode)
			{
				case "US":
					return true;
				default :
					return false;
			}
		}
	}
	
	/// <summary>
	/// Delegates to the language profile chosen in Awake; the static methods that read
	/// sharedInstance fail if called before the director has awoken.
	/// </summary>
	public static Language GetCurrLanguage() 
	{
		return sharedInstance.currLanguageInfo.language;
	}

	public static bool IsRestrictForCOPPA() 
	{
			return sharedInstance.RestrictForCOPPA;
	}

	public static IGameActionReceiver GetMainActionCoordinator() 
	{
		return sharedInstance.actionCoordinator;
	}
	
	public static GameLoadingIndicator GetMainLoadingIndicator() 
	{
		return sharedInstance.mainLoadingIndicator;
	}
	
	public static GameSceneCharacter GetMainCharacter() 
	{
		return sharedInstance.mainCharacter;
	}
	
	public static CameraBase GetMainCamera() 
	{
		return sharedInstance.mainCamera;
	}
	
	public static GameSceneGuide GetMainGuide() 
	{
		return sharedInstance.mainGuide;
	}
	
	public static void SetTouchEnable(bool pEnable) 
	{
		sharedInstance.isTouchEnable = pEnable;
	}
	
	/// <summary>
	/// Read-only view of the flag SetTouchEnable writes.
	/// </summary>
	public static bool GetTouchEnable 
	{
		get{return sharedInstance.isTouchEnable;}
	}
	
	/// <summary>
	/// These static flags are not backed by the instance, so they keep their values across scenes;
	/// ProcessBackKeyEvent waits while IsSceneIniting is true.
	/// </summary>
	public static bool IsSceneIniting 
	{get;set;}
	public static bool IsNeedStartAwing 
	{get;set;}
	public static bool IsNeedStartPlant
	{get;set;}
	public static string PlayedSceneName 
	{get;set;}
	
	/// <summary>
	/// Looks up a localized string in the file loaded in Awake for the current language.
	/// </summary>
	public static string GetText(string pTextKey) 
	{
		return LanguageManager.GetText(pTextKey);
	}
	
	public static bool IsFirstSceneLoaded() 
	{
		return sharedInstance.isFirstSceneLoaded;
	}
	
	public static void SetFirstSceneLoadedFlag(bool pLoaded) 
	{
		sharedInstance.isFirstSceneLoaded = pLoaded;
	}
	
	/// <summary>
	/// Maps a font designed for the Medium level to the matching font for the current level by
	/// position in the arrays. For example on a High screen, a base font at index 2 of mediumFonts
	/// returns highFonts[2]. The base font comes back unchanged when the level is Medium, when the
	/// font is not in mediumFonts, or when the target array is missing, too short or holds null at
	/// that index.
	/// </summary>
	public static Font GetActualFont(Font pBaseFont) 
	{
		if (SCREEN_SIZE_LEVEL == GameScreenSizeLevel.Medium) 
		{// base fonts is medium size level
			return pBaseFont;
		}
		
		int fontIndex = -1;
		Font[] tempFonts = sharedInstance.mediumFonts;
		if (tempFonts != null) 
		{
			for (int i = 0; i < tempFonts.Length; i++) 
			{
				if (pBaseFont == tempFonts[i]) 
				{
					fontIndex = i;
					break;
				}
			}
		}

		if (fontIndex < 0) 
		{
			return pBaseFont;
		}
		
		tempFonts = null;
		switch (SCREEN_SIZE_LEVEL) 
		{
			case GameScreenSizeLevel.Low:
				tempFonts = sharedInstance.lowFonts;
				break;
			case GameScreenSizeLevel.High:
				tempFonts = sharedInstance.highFonts;
				break;
			case GameScreenSizeLevel.ExtraHigh:
				tempFonts = sharedInstance.extraHighFonts;
				break;
		}
		if (tempFonts == null) 
		{
			return pBaseFont;
		}
		
		if (fontIndex >= tempFonts.Length)
		{
			return pBaseFont;
		}
		
		if (tempFonts[fontIndex] == null) 
		{
			return pBaseFont;
		}
		
		return tempFonts[fontIndex];
	}
	
	/// <summary>
	/// Returns seconds since both idle flags became true, and 0 while either is false.
	/// </summary>
	public static float GetIdleTime() 
	{
		if (sharedInstance.isCharacterIdle && sharedInstance.isTouchIdle) 
		{
			return Time.time - sharedInstance.idleStartTime;
		}
		
		return 0.0f;
	}
	
	/// <summary>
	/// The start time is set only on the change that makes both flags true; if touch is already
	/// idle and the character turns idle at time 10, GetIdleTime returns 5 at time 15. Setting the
	/// same value again returns early and does not reset the timer.
	/// </summary>
	public static void ActivateCharacterIdle(bool pIsActive) 
	{
		if (sharedInstance.isCharacterIdle == pIsActive) 
		{
			return;
		}
		
		sharedInstance.isCharacterIdle = pIsActive;
		if (sharedInstance.isCharacterIdle && sharedInstance.isTouchIdle) 
		{
			sharedInstance.idleStartTime = Time.time;
		}
	}
	
	public static void ActivateTouchIdle(bool pIsActive) 
	{
		if (sharedInstance.isTouchIdle == pIsActive) 
		{
			return;
		}
		
		sharedInstance.isTouchIdle = pIsActive;
		if (sharedInstance.isCharacterIdle && sharedInstance.isTouchIdle) 
		{
			sharedInstance.idleStartTime = Time.time;
		}
	}
	
	public static EtceteraAndroidManager GetMainAndroidEtceteraManager() 
	{
		return sharedInstance.androidEtceteraManager;
	}
	
	#region Game Logic
	
	/// <summary>
	/// From here the static methods mostly forward to the shared GameData without checks, so any
	/// null or range handling is GameData's own.
	/// </summary>
	public static bool IsGamePlaying() 
	{
		return sharedInstance.isGamePlaying;
	}
	
	/// <summary>
	/// Play state only changes in the main scene and only when the value differs, so the schedule
	/// manager is toggled just on real changes.
	/// </summary>
	public static void EnableGamePlay(bool pEnabled) 	{
		SceneProfile sceneInfo = sharedInstance.gameData.GetCurrSceneInfo();
		if (!sceneInfo.isMainScene) 
		{
			return;
		}
		
		if (sharedInstance.isGamePlaying == pEnabled) 
		{
			return;
		}
		
		sharedInstance.isGamePlaying = pEnabled;
		OnGamePlayStatusChanged(pEnabled);
	}
		
	/// <summary>
	/// Must run as a coroutine. It saves the old scene's state, holds running actions, optionally
	/// loads the Transition scene and unloads assets, loads the target, waits a frame, may show an
	/// interstitial, and only then calls InitScene. Passing SceneId.Unknown makes LoadScene return
	/// to the previous scene.
	/// </summary>
	public static IEnumerator SwitchScene(SceneId pSceneId, bool pShowCharacter) 	{
		sharedInstance.ClearScene();
		
		sharedInstance.actionCoordinator.HoldRunningActionOnLoad();
		AsyncOperation async = null;
		// The reduce version and Android builds load the empty Transition scene first and unload
		// unused assets before the target loads.
		if (IS_REDUCE_VERSION || Application.platform == RuntimePlatform.Android)
		{
			// goes through the transition scene first so that releasable resources are freed
			async = Application.LoadLevelAsync("Transition");
			yield return async;
			yield return Resources.UnloadUnusedAssets();
			System.GC.Collect();
		}
	
		async = sharedInstance.LoadScene(pSceneId, pShowCharacter);
		yield return async;
		
		CleanUnusedObjectAndResources("load scene: " + pSceneId);
		
		// Waiting for the end of the frame gives objects in the new scene a frame before InitScene
		// looks them up.
		yield return new WaitForEndOfFrame();
		switch (GetCurrSceneId())
		{
			case SceneId.Bedroom:
			case SceneId.Bathroom:
			case SceneId.Dressingroom:
			case SceneId.PhotoStudio:
			case SceneId.PhotoStickerBooth:
			case SceneId.Outdoor:
				Debug.LogWarning("show interstitial! the removed is: " + GameData.SharedData.AdsIsRemoved);
				// An interstitial is tried only in the listed scenes when ads are not removed and
				// the stored finish time has passed; if it starts, the coroutine waits each frame
				// until the ad controller sets mInterstitialEnd back to true.
				if (!GameData.SharedData.AdsIsRemoved && GameData.SharedData.mInterstitialsFinishedTime <= Time.time)
		        {
		            if (TallenorAdRewardController.SharedController.InterstitialShow("interstitial"))
		            {
		                TallenorAdRewardController.SharedController.mInterstitialEnd = false;

		                while (!TallenorAdRewardController.SharedController.mInterstitialEnd)
		                {
		                    yield return new WaitForEndOfFrame();
		                }
		            }
		        }
				break;
		}
		sharedInstance.InitScene();
	}

	public static SceneId GetCurrSceneId()
	{
		return sharedInstance.gameData.GetCurrSceneId();
	}

	/// <summary>
	/// The sticker booth counts as the photo studio for dealing purposes; every other scene returns
	/// its own id.
	/// </summary>
	public static SceneId GetCurrDealSceneId()
	{

		if (sharedInstance.gameData.GetCurrSceneId() == SceneId.PhotoStudio || sharedInstance.gameData.GetCurrSceneId() == SceneId.PhotoStickerBooth)
		{
			return SceneId.PhotoStudio;
		}
		else
		{
			return sharedInstance.gameData.GetCurrSceneId();
		}
	}
	
	public static SceneId GetExpectedSceneId() 
	{
		return sharedInstance.gameData.GetExpectedSceneId();
	}
	
	public static void SetExpectedSceneId(SceneId pSceneId) 
	{
		sharedInstance.gameData.SetExpectedSceneId(pSceneId);
	}
	
	public static SceneItemProfile GetSceneItemInfo(SceneItemId pItemId) 
	{
		return sharedInstance.gameData.GetSceneItemInfo(pItemId);
	}
	
	public static SceneViewProfile GetSceneViewInfo(SceneViewId pViewId) 
	{
		return sharedInstance.gameData.GetSceneViewInfo(pViewId);
	}
	
	public static SceneCameraProfile GetSceneCameraInfo(SceneCameraType pCameraType) 
	{
		return sharedInstance.gameData.GetSceneCameraInfo(pCameraType);
	}
	
	public static SceneCameraProfile GetSceneLastActiveCameraInfo()  
	{
		return sharedInstance.gameData.GetSceneLastActiveCameraInfo();
	}
	
	public static string GetSceneRoadPointTag(SceneRoadPointId pRoadPointId) 
	{
		return sharedInstance.gameData.GetSceneRoadPointTag(pRoadPointId);
	}
	
	public static string GetSceneAdditiveObjectTag(SceneAdditiveObjectId pAddiObjId) 
	{
		return sharedInstance.gameData.GetSceneAdditiveObjectTag(pAddiObjId);
	}
	
	/// <summary>
	/// Hides the bubble, turns off the current camera and applies the old profile's collider
	/// settings inverted, then turns on the new camera with its own settings. The choice is stored
	/// as the scene's last active camera and the HUD buttons and sub-view are switched to match.
	/// </summary>
	public static void SwitchMainCamera(SceneCameraType pCameraType) 
	{
		SceneViewProfile bubbleView = GetSceneViewInfo(SceneViewId.Bubble);
		if (bubbleView != null) 
		{
			GameGuiViewTextureBubble bubble = (GameGuiViewTextureBubble)bubbleView.viewEntry;
			if (bubble) 
			{
				sharedInstance.StartCoroutine(bubble.Hide());
			}
		}
		
		SceneCameraProfile oldCameraInfo = sharedInstance.gameData.GetSceneCameraInfo(sharedInstance.mainCameraType);
		sharedInstance.ActivateMainCamera(oldCameraInfo, false);
		
		SceneCameraProfile cameraInfo = sharedInstance.gameData.GetSceneCameraInfo(pCameraType);
		sharedInstance.ActivateMainCamera(cameraInfo, true);
		sharedInstance.mainCameraType = pCameraType;
		
		sharedInstance.gameData.SetSceneLastActiveCameraId(sharedInstance.mainCameraType);
		
		// switch camera HUD textures for [scene] and [game] buttons
		sharedInstance.SwitchCameraHudButtonTexture(cameraInfo);
		
		sharedInstance.SwitchCameraHudSubView(oldCameraInfo, cameraInfo);
		
		// The mirror is shown only while the Main camera is active.
		if (sharedInstance.sceneMirrorObj) {
			sharedInstance.sceneMirrorObj.SetActive(sharedInstance.mainCameraType == SceneCameraType.Main);
		}
	}
	
	public static void ShowHints(string message) 
	{
		if (sharedInstance.hints) 
		{
			sharedInstance.hints.ShowHint(message);
		}
	}
	
	/// <summary>
	/// paramName defaults to -1; the coordinator decides whether the action can run and returns the
	/// result.
	/// </summary>
	public static bool RunAction(GameActionCollectionSERIARY pAction, int paramName = -1) 	{
	
		return sharedInstance.actionCoordinator.TryRunAction(pAction,paramName);
	}

	public static void FocusMainCameraToTarget(Transform pTarget) 
	{
		sharedInstance.mainCamera.FocusToTarget(pTarget);
	}
	
	public static void UnfocusMainCamera() 
	{
		// Clearing the target stops the camera following whatever FocusMainCameraToTarget gave it.
		sharedInstance.mainCamera.target = null;
	}
	
	/// <summary>
	/// Popups register with the UI view manager of the current scene, which InitScene sets and
	/// ClearScene drops.
	/// </summary>
	public static void RegisterActivePopup(GameGuiViewTexturePopup pPopup) 
	{
		sharedInstance.uiViewManager.RegisterActivePopup(pPopup);
	}
	
	public static void UnregisterInactivePopup(GameGuiViewTexturePopup pPopup) 
	{
		sharedInstance.uiViewManager.UnregisterInactivePopup(pPopup);
	}
	
	public static int GetFlowerCount() 
	{
		return sharedInstance.gameData.GetFlowerCount();
	}
	
	public static void SetFlowerCount(int pFlowerCount) 
	{
		sharedInstance.gameData.SetFlowerCount(pFlowerCount);
	}
	
	public static void AddFlower(int pAddNum) 
	{
		sharedInstance.gameData.AddFlower(pAddNum);
	}
	
	public static Dictionary<string, StoreProductFlower> GetAllFlowerProducts() 
	{
		return sharedInstance.gameData.GetAllFlowerProducts();
	}
	
	public static bool IsSceneItemLocked(SceneItemId pItemId) 
	{
		return sharedInstance.gameData.IsSceneItemLocked(pItemId);
	}
	
	public static void UnlockSceneItem(SceneItemId pItemId) 
	{
		sharedInstance.gameData.UnlockSceneItem(pItemId);
	}
	
	public static void UnlockClothes(CharacterCategory pClothesCategory) 
	{
		sharedInstance.gameData.UnlockClothes(pClothesCategory);
	}
	
	public static CharacterCategory GetExpectedCharacterCategory() 
	{
		return sharedInstance.gameData.GetExpectedCharacterCategory();
	}
	
	public static void SetExpectedCharacterCategory(CharacterCategory pCategory) 
	{
		sharedInstance.gameData.SetExpectedCharacterCategory(pCategory);
	}
	
	public static int GetCharacterCategoryCount() 
	{
		return sharedInstance.gameData.GetCharacterCategoryCount();
	}
	
	public static bool GetCharacterCategoryLockFlag(CharacterCategory pCategoryType) 
	{
		return sharedInstance.gameData.GetCharacterCategoryLockFlag(pCategoryType);
	}
	
	public static bool GetCharacterCategoryCanDanceFlag(CharacterCategory pCategoryType) 
	{
		return sharedInstance.gameData.GetCharacterCategoryCanDanceFlag(pCategoryType);
	}
	
	public static string GetCharacterCategoryAnimationAdditiveItemName(CharacterCategory pCategoryType, CharacterAnimation pAnimType) 
	{
		return sharedInstance.gameData.GetCharacterCategoryAnimationAdditiveItemName(pCategoryType, pAnimType);
	}
	
	public static Transform UpdateCharacterCategory(CharacterCategory pOldCategoryType, CharacterCategory pNewCategoryType) 
	{
		return sharedInstance.gameData.UpdateCharacterCategory(pOldCategoryType, pNewCategoryType);
	}
	
	public static void LoadCharacterFoodAnimation(CharacterCategory pCategoryType, FoodId pFoodId, CharacterAnimation pAnimType) 
	{
		sharedInstance.gameData.LoadCharacterFoodAnimation(pCategoryType, pFoodId, pAnimType);
	}
	
	public static void UnloadCharacterFoodAnimation(CharacterCategory pCategoryType, FoodId pFoodId, CharacterAnimation pAnimType) 
	{
		sharedInstance.gameData.UnloadCharacterFoodAnimation(pCategoryType, pFoodId, pAnimType);
	}
	
	public static void LoadCharacterGuessGameAnimation(CharacterCategory pCategoryType, MiniGameActionType pGuessType, CharacterAnimation pAnimType) 
	{
		sharedInstance.gameData.LoadCharacterGuessGameAnimation(pCategoryType, pGuessType, pAnimType);
	}
	
	public static void UnloadCharacterGuessGameAnimation(CharacterCategory pCategoryType, MiniGameActionType pGuessType, CharacterAnimation pAnimType) 
	{
		sharedInstance.gameData.UnloadCharacterGuessGameAnimation(pCategoryType, pGuessType, pAnimType);
	}
	
	public static string GetCharacterGuessGameAnimationAdditiveItemName(CharacterCategory pCategoryType, MiniGameActionType pGuessType, CharacterAnimation pAnimType) 
	{
		return sharedInstance.gameData.GetCharacterGuessGameAnimationAdditiveItemName(pCategoryType, pGuessType, pAnimType);
	}
	
	public static void UpdateCharacterStateEffects(CharacterCategory pCategoryType, CharacterState pStateType) 
	{
		sharedInstance.gameData.UpdateCharacterStateEffects(pCategoryType, pStateType);
	}
	
	public static FoodId GetExpectedFoodId() 
	{
		return sharedInstance.gameData.GetExpectedFoodId();
	}
	
	public static void SetExpectedFoodId(FoodId pFoodId) 
	{
		sharedInstance.gameData.SetExpectedFoodId(pFoodId);
	}
	
	public static FoodProfile GetFoodProfile(FoodId pFoodId) 
	{
		return sharedInstance.gameData.GetFoodProfile(pFoodId);
	}
	
	public static void UpdateStateValueEffects(List<StateEffectProfile> pEffects) 
	{
		sharedInstance.gameData.UpdateStateValueEffects(pEffects);
	}
	
	public static SupplyProfile GetSupplyProfile(SupplyId pSupplyId) 
	{
		return sharedInstance.gameData.GetSupplyProfile(pSupplyId);
	}
	
	public static void SetExpectedFarmlandId(FarmlandId pFarmlandId) 
	{
		sharedInstance.gameData.SetExpectedFarmlandId(pFarmlandId);
	}
	
	public static FarmlandId GetExpectedFarmlandId() 
	{
		return sharedInstance.gameData.GetExpectedFarmlandId();
	}
	
	public static FarmlandProfile GetFarmlandProfile(FarmlandId pFarmlandId) 
	{
		return sharedInstance.gameData.GetFarmlandProfile(pFarmlandId);
	}
	
	public static PlantProfile GetPlantProfile(PlantId pPlantId) 
	{
		return sharedInstance.gameData.GetPlantProfile(pPlantId);
	}
	
	public static TimeSpan GetReapRemainingTime(FarmlandId pFarmlandId) 
	{
		return sharedInstance.gameData.GetReapRemainingTime(pFarmlandId);
	}
	
	public static TimeSpan GetBudRemainingTime(FarmlandId pFarmlandId) 
	{
		return sharedInstance.gameData.GetBudRemainingTime(pFarmlandId);
	}
	
	public static void setExpectedPlantId(PlantId pPlantId) 
	{
		sharedInstance.gameData.setExpectedPlantId(pPlantId);
	}
	
	public static PlantId getExpectedPlantId() 
	{
		return sharedInstance.gameData.getExpectedPlantId();
	}
	
	public static ProductType GetExpectedProductType() 
	{
		return sharedInstance.gameData.GetExpectedProductType();
	}
	
	public static void SetExpectedProductType(ProductType pProductType) 
	{
		sharedInstance.gameData.SetExpectedProductType(pProductType);
	}
	
	public static ProductId GetExpectedProductId() 
	{
		return sharedInstance.gameData.GetExpectedProductId();
	}
	
	public static void SetExpectedProductId(ProductId pProductId) 
	{
		sharedInstance.gameData.SetExpectedProductId(pProductId);
	}
	
	public static StoreProduct GetProductProfile(ProductId pProductId) 
	{
		return sharedInstance.gameData.GetProductProfile(pProductId);
	}
	
	public static StoreProductFood GetFoodProductProfileByFoodId(FoodId pFoodId) 
	{
		return sharedInstance.gameData.GetFoodProductProfileByFoodId(pFoodId);
	}
	
	public static string[] GetFlowerProductIdentifiers() 
	{
		return sharedInstance.gameData.GetFlowerProductIdentifiers();
	}
	
	public static bool IsFlowerProductInfoUpdated() 
	{
		return sharedInstance.gameData.IsFlowerProductInfoUpdated();
	}
	
	public static void UpdateFlowerProductInfos(List<PurchasableItem> pProductList) 
	{
		sharedInstance.gameData.UpdateFlowerProductInfos(pProductList);
	}
	
	public static void UpdateFlowerProductInfoForEditor() 
	{
		sharedInstance.gameData.UpdateFlowerProductInfosForEditor();
	}
	
	public static void PurchaseFlowerProduct(string pProductIdentifier, int pQuantity) 
	{
		sharedInstance.gameData.PurchaseFlowerProduct(pProductIdentifier, pQuantity);
	}
	
	public static Dictionary<StateValueType, StateValue> GetStateValueObjects() 
	{
		return sharedInstance.gameData.GetStateValueObjects();
	}
	
	public static StateValue GetStateValueObject(StateValueType pStateValueType) 
	{
		return sharedInstance.gameData.GetStateValueObject(pStateValueType);
	}
	
	public static ActionInteraction GetActionInteraction(ActionType pSourceActionType, ActionType pTargetActionType) 
	{
		return sharedInstance.gameData.GetActionInteraction(pSourceActionType, pTargetActionType);
	}
	
	public static Vector3 GetExpectedRoadPoint() 
	{
		return sharedInstance.gameData.GetExpectedRoadPoint();
	}
	
	public static void SetExpectedRoadPoint(Vector3 pPosition) 
	{
		sharedInstance.gameData.SetExpectedRoadPoint(pPosition);
	}
	
	public static void SetExpectedSceneItemId(SceneItemId pItemId) 
	{
		sharedInstance.gameData.SetExpectedSceneItemId(pItemId);
	}
	
	public static SceneItemId GetExpectedSceneItemId() 
	{
		return sharedInstance.gameData.GetExpectedSceneItemId();
	}
	
	public static void SetExpectedGuessItemType(MiniGameItemType pGuessItemType) 
	{
		sharedInstance.gameData.SetExpectedGuessItemType(pGuessItemType);
	}
	
	public static MiniGameItemType GetExpectedGuessItemType() 
	{
		return sharedInstance.gameData.GetExpectedGuessItemType();
	}
	
	public static void SetExpectedCharacterLimbType(CharacterLimbType pLimbType) 
	{
		sharedInstance.gameData.SetExpectedCharacterLimbType(pLimbType);
	}
	
	public static CharacterLimbType GetExpectedCharacterLimbType() 
	{
		return sharedInstance.gameData.GetExpectedCharacterLimbType();
	}
	
	public static void SetExpectedToothBrushId(SceneItemId pToothBrushId) 
	{
		sharedInstance.gameData.SetExpectedToothBrushId(pToothBrushId);
	}
	
	public static SceneItemId GetExpectedToothBrushId() 
	{
		return sharedInstance.gameData.GetExpectedToothBrushId();
	}
	
	public static void SetExpectedToothPasteId(SceneItemId pToothPasteId) 
	{
		sharedInstance.gameData.SetExpectedToothPasteId(pToothPasteId);
	}
	
	public static SceneItemId GetExpectedToothPasteId() 
	{
		return sharedInstance.gameData.GetExpectedToothPasteId();
	}
	
	/// <summary>
	/// Two lookups: the category gives a sticker id, and that id gives the sticker profile.
	/// </summary>
	public static PhotoStickerProfile GetCharacterCategoryPhotoStickerInfo(CharacterCategory pCategoryId) 
	{
		GamePhotoStickerId photoStickerId = sharedInstance.gameData.GetCharacterCategoryPhotoStickerId(pCategoryId);
		return sharedInstance.gameData.GetPhotoStickerInfo(photoStickerId);
	}
	
	public static List<CharacterAnimation> GetCharacterCategoryPhotoAvailablePoseAnimationIds(CharacterCategory pCategoryId) 
	{
		return sharedInstance.gameData.GetCharacterCategoryPhotoAvailablePoseAnimationIds(pCategoryId);
	}

	#endregion
	
	/// <summary>
	/// The reward of one chocolate is given only after the popup has closed and been destroyed, and
	/// the day is then recorded under its own key as a short date string.
	/// </summary>
	public static IEnumerator ShowGuessPresentPopup()
	{
		GameObject presentPopupObj = Instantiate(Resources.Load("popup_present")) as GameObject;
		GameGuiViewTexturePopupPresent presentPopup = presentPopupObj.GetComponent<GameGuiViewTexturePopupPresent>();
		yield return sharedInstance.StartCoroutine(presentPopup.Show());

		// Polls every fixed update until the popup reports itself hidden.
		while (!presentPopup.IsHided()) 
		{
			yield return new WaitForFixedUpdate();
		}
		
		Destroy(presentPopupObj);
		
		FoodProfile foodProfile = GetFoodProfile(FoodId.Chocolate);
		foodProfile.UpdateQuantity(foodProfile.quantity + 1);
		
		PlayerPrefs.SetString("last_date_present_guess", DateTime.Now.ToShortDateString());
	}
	
	/// <summary>
	/// Gives the once-a-day flower present in the main scene. Dates are compared as short date
	/// strings in the current culture. If the last present was yesterday the streak grows, for
	/// example from a stored 3 to 4; after a gap it restarts at 1; if it was today the coroutine
	/// ends without a popup.
	/// </summary>
	public static IEnumerator ShowDailyPresentPopup()
	{

		SceneProfile sceneInfo = sharedInstance.gameData.GetCurrSceneInfo();
		if (!sceneInfo.isMainScene) 
		{
			yield break;
		}
		
		string strLastPresentDate = PlayerPrefs.GetString("last_date_present_per_day");
		string strToday = DateTime.Now.ToShortDateString();
		
		if (strToday == strLastPresentDate) 
		{
			yield break;
		}
		
		string strYesterday = DateTime.Now.AddDays(-1).ToShortDateString();

		int days = PlayerPrefs.GetInt("continuous_days_present_per_day");
		if (strLastPresentDate != strYesterday) 
		{//new present
			days = 1;
		} 
		else 
		{//continuous present
			days++;
		}
		
		// The number of flowers depends on the streak length and comes from game data.
		int flowerCount = sharedInstance.gameData.GetDailyPresentQuantity(days);
			
		GameObject presentPopupObj = Instantiate(Resources.Load("popup_daily_present")) as GameObject;
		GameGuiViewTexturePopupDailyPresent presentPopup = presentPopupObj.GetComponent<GameGuiViewTexturePopupDailyPresent>();
		presentPopup.SetDailyPresent(days, flowerCount);
		
		// The popup gets a frame to initialize before Show starts.
		yield return new WaitForEndOfFrame();
		
		yield return sharedInstance.StartCoroutine(presentPopup.Show());
		while (!presentPopup.IsHided()) 
		{
			yield return new WaitForFixedUpdate();
		}
		
		Destroy(presentPopupObj);
		
		// Flowers are added and the date and streak saved only after the popup closes, so a
		// coroutine stopped earlier gives no reward and records nothing.
		AddFlower(flowerCount);
		
		PlayerPrefs.SetString("last_date_present_per_day", DateTime.Now.ToShortDateString());
		PlayerPrefs.SetInt("continuous_days_present_per_day", days);
	}
	
	/// <summary>
	/// Creates a fading text view at the given position; this method keeps no reference to it.
	/// </summary>
	public static void ShowTextPrompt(string pText, Vector2 pPosition)
	{
		GameObject popupTextObj = Instantiate(Resources.Load("view_text_fade_out")) as GameObject;
		GameGuiViewTextFadeOut popupText = popupTextObj.GetComponent<GameGuiViewTextFadeOut>();
		popupText.text = pText;
		popupText.position = pPosition;
	}
	
	/// <summary>
	/// Sets the showing flag for the whole display so touches go to the message box. On Android it
	/// subscribes to the alert callbacks, shows one or two buttons depending on pBtnText2, waits
	/// each frame until a callback clears the flag, then unsubscribes. Elsewhere it runs the
	/// in-game box's own coroutine. Read the result with GetMessageBoxClickedButtonText afterwards.
	/// </summary>
	public static IEnumerator ShowMessageBox(string pTitle, string pMessage, string pBtnText1, string pBtnText2 = null) 
	{
		sharedInstance.mainMessageBoxIsShowing = true;
		
		if (Application.platform == RuntimePlatform.Android) 
		{
			EtceteraAndroidManager.alertButtonClickedEvent += OnEtceteraAlertViewButtonClicked;
			EtceteraAndroidManager.alertCancelledEvent += OnEtceteraAlertViewCancelled;
			if (string.IsNullOrEmpty(pBtnText2)) 
			{
				EtceteraAndroid.showAlert(pTitle, pMessage, pBtnText1);
			} 
			else 
			{
				EtceteraAndroid.showAlert(pTitle, pMessage, pBtnText1, pBtnText2);	
			}

			while (sharedInstance.mainMessageBoxIsShowing) 
			{
				yield return new WaitForEndOfFrame();
			}
			
			EtceteraAndroidManager.alertButtonClickedEvent -= OnEtceteraAlertViewButtonClicked;
			EtceteraAndroidManager.alertCancelledEvent -= OnEtceteraAlertViewCancelled;
			
		} 
		else 
		{
			yield return sharedInstance.StartCoroutine(
						sharedInstance.mainMessageBox.ShowMessage(pTitle, pMessage, pBtnText1, pBtnText2));
		}
		sharedInstance.mainMessageBoxIsShowing = false;
	}
	
	/// <summary>
	/// Android returns the text stored by the alert callbacks (empty after a cancel); other
	/// platforms ask the in-game box which button was touched.
	/// </summary>
	public static string GetMessageBoxClickedButtonText() 
	{
		if (Application.platform == RuntimePlatform.Android) 
		{
			return sharedInstance.mainMessageBoxClickedButtonText;
		} 
		else 
		{
			return sharedInstance.mainMessageBox.GetTouchedButtonText();
		}
	}
	
	public static void ShowRateOrPromotionByProbability(float pRateProbability, float pPromotionProbability) 
	{
	}
	
	/// <summary>
	/// Builds a file path in the app's temporary cache folder with a fixed file name.
	/// </summary>
	public static string GetScreenshotPath() 
	{
		return Application.temporaryCachePath + System.IO.Path.DirectorySeparatorChar + "photo_from_Avathe3DDoll.png";
	}
	
	/// <summary>
	/// The popup gets a frame before it is used. The texture passed in is destroyed at the end
	/// whether or not the popup loaded, so callers must not use it after this coroutine ends.
	/// </summary>
	public static IEnumerator PublishScreenshot(Texture2D pScreenshot)
	{
		GameObject popupScreenshotObj = Instantiate(Resources.Load("popup_screenshot")) as GameObject;
		yield return new WaitForEndOfFrame();
		
		if (popupScreenshotObj) 
		{
			GameGuiViewTexturePopupScreenshot screenshotPublishView = popupScreenshotObj.GetComponent<GameGuiViewTexturePopupScreenshot>();
			
			screenshotPublishView.UpdateScreenshot(pScreenshot);
			
			yield return sharedInstance.StartCoroutine(screenshotPublishView.Show());
			while (!screenshotPublishView.IsHided()) 
			{
				yield return new WaitForEndOfFrame();
			}
			
			Destroy(popupScreenshotObj);
		}
		
		Destroy(pScreenshot);
	}

	
	/// <summary>
	/// Replaces each "#n" with a newline, then walks the text adding each character's width factor
	/// and inserting line breaks, and returns the line count. A break happens when the width
	/// exceeds charsPerLine - 2. Example with charsPerLine 10 and ASCII width 1: "hello world foo"
	/// passes the limit of 8 at 'r', breaks at the space after "hello" and drops it, then does the
	/// same after "world", giving "hello\nworld\nfoo" and returning 3.
	/// </summary>
	public static int FormatStringWithLineBreaks(string originText, out string resultText, int charsPerLine) 
	{
		resultText = originText.Replace("#n","\n");

		int index = 0;
		int lineNum = 0;
		float lineCharCount = 0.0f;
		int wordEndIndex = -1;
		while (index < resultText.Length) 
		{
			char tempChar = resultText[index];
			// Newlines already in the text, including ones made from "#n", start a new line with
			// the width count and the last word end reset.
			if (tempChar == '\n') 
			{
				index++;
				lineNum++;
				lineCharCount = 0.0f;
				wordEndIndex = -1;
				continue;
			} 
			
			lineCharCount += GetCharWidthFactor(tempChar);
			if (IsWordEndChar(tempChar)) 
			{
				wordEndIndex = index;
			}

			// Characters are accepted while the running width stays within two units of
			// charsPerLine.
			if (lineCharCount <= charsPerLine-2) 
			{
				index++;
			} 
			else 
			{
				// no word end in this line: break inside the word
				index = wordEndIndex >= 0 ? wordEndIndex : Mathf.Max(index - 1, 0);
				// When the break is at a space, the space is removed so the new line does not
				// start with it; otherwise the break goes after the chosen character. In the
				// no-word-end case this puts the overflowing character on the next line, so
				// "abcdefghij" with limit 8 becomes "abcdefgh\nij".
				if (IsSpaceChar(resultText[index])) 
				{// remove beginning space in this new line
					resultText = resultText.Remove(index, 1);
				} 
				else 
				{
					index++;
				}
				
				// The index moves past the inserted newline, and the characters after it are
				// measured again from a count of zero on the new line.
				resultText = resultText.Insert(index, "\n");
				index++;
				lineNum++;
				lineCharCount = 0.0f;
				wordEndIndex = -1;
			}
		}
		// The last line has no trailing break, so one more is counted; an empty string returns 1.
		lineNum ++;
		return lineNum;
	}
	
	/// <summary>
	/// Spaces always end a word. Among codes below 256 only comma and period do; any code of 256 or
	/// more ends a word only when the language is Chinese, so Chinese text can break after any such
	/// character.
	/// </summary>
	public static bool IsWordEndChar(char pChar) 
	{
		if (IsSpaceChar(pChar)) 
		{
			return true;
		}

		System.UInt32 tempUnicodeVal = pChar;
		if (tempUnicodeVal >= 0 && tempUnicodeVal < 256) 
		{// ASCII chars
			if (pChar == ',' || pChar == '.') 
			{
				return true;
			}
		} 
		else if (sharedInstance.currLanguageInfo.language == Language.Chinese) 
		{// Chinese chars
			return true;
		} 
		
		return false;
	}
	
	public static bool IsSpaceChar(char pChar) 
	{
		if (pChar == ' ') 
		{
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Codes below 256 use the ASCII width factor and all others use the wide factor; for Chinese
	/// these are 1 and 2, so one Chinese character counts as two Latin ones.
	/// </summary>
	public static float GetCharWidthFactor(char pChar) 
	{
		System.UInt32 tempUnicodeVal = pChar;
		if (tempUnicodeVal >= 0 && tempUnicodeVal < 256) 
		{// ASCII chars
			return sharedInstance.currLanguageInfo.asciiCharWidthFactor;
		} 
		else 
		{// Chinese chars
			return sharedInstance.currLanguageInfo.charWidthFactor;
		}
	}
	
	/// <summary>
	/// Spacing grows with the font level; Chinese spacing 6 on a High screen gives 6 × 1.5 = 9.
	/// </summary>
	public static float GetCharLineSpacingFactor() 
	{
		return sharedInstance.currLanguageInfo.lineSpacingFactor * FONT_SCALE_FACTOR;
	}
	
	/// <summary>
	/// Plays through the AudioSource on the director's object, loading the clip from Resources on
	/// each call; a name with no clip is silently ignored.
	/// </summary>
	public static void PlaySound(string pAudioName) 
	{
		if (sharedInstance.audio == null) 
		{
			return;
		}
		
		AudioClip tempClip = Resources.Load(pAudioName, typeof(AudioClip)) as AudioClip;
		if (tempClip != null) 
		{
			sharedInstance.audio.PlayOneShot(tempClip);
		}
	}
	
	/// <summary>
	/// Replaces the looping clip on the same AudioSource and starts it from the beginning.
	/// </summary>
	public static void PlayBackgroundMusic(string pAudioName) 
	{
		if (sharedInstance.audio == null) 
		{
			return;
		}
		
		AudioClip tempClip = Resources.Load(pAudioName, typeof(AudioClip)) as AudioClip;
		if (tempClip != null) 
		{
			sharedInstance.audio.clip = tempClip;
			sharedInstance.audio.loop = true;
			sharedInstance.audio.Play();
		}

	}
	
	public static void StopBackgroundMusic() 
	{
		if (sharedInstance.audio == null) 
		{
			return;
		}

		// InitSceneSpecialConfiguration calls this on every scene init, so music only continues in
		// scenes that start their own.
		sharedInstance.audio.Stop();
	}
	
	// Initializes scene elements
	private void InitScene() 
	{
		// find the manager object and its scene managers
		GameObject managerObj = GameObject.FindWithTag(sharedInstance.managerTag);
		// All four managers are expected on the object tagged managerTag; each missing one is only
		// logged.
		if (!managerObj) 
		{
			Debug.LogError("can NOT find manager object!");
		}
		
		sceneCharacterManager = managerObj.GetComponent<GameSceneCharacterManager>();
		if (!sceneCharacterManager) 
		{
			Debug.LogError("sceneCharacterManager is null");
		}
		
		sceneItemManager = managerObj.GetComponent<GameSceneItemManager>();
		if (!sceneItemManager) 
		{
			Debug.LogError("sceneItemManager is null");
		}
		
		uiViewManager = managerObj.GetComponent<GameUiViewManager>();
		if (!uiViewManager) 
		{
			Debug.LogError("uiViewManager is null");
		}
		
		scheduleManager = managerObj.GetComponent<GameScheduleManager>();
		if (!scheduleManager) 
		{
			Debug.LogError("scheduleManager is null");
		}
		
		// The guide and mirror are optional; a scene without them leaves mainGuide as before and
		// sceneMirrorObj null.
		GameObject guideObj = GameObject.FindWithTag(guideTag);
		if (guideObj) 
		{
			mainGuide = guideObj.GetComponent<GameSceneGuide>();
		}
		sceneMirrorObj = GameObject.FindWithTag(mirrorTag);
		
		SceneProfile sceneInfo = gameData.GetCurrSceneInfo();
		
		// Scene-specific setup runs before state values are restored and before the character is
		// placed.
		InitSceneSpecialConfiguration();
		
		StateValue tempValue = gameData.GetStateValueObject(StateValueType.Energy);
		// In the main scene energy and vigor return to the values saved when it was left; in other
		// scenes they are set to full, and since ClearScene saves only from the main scene, those
		// full values never carry back.
		if (sceneInfo.isMainScene) 
		{
			tempValue.UpdateValue(lastEnergyValue, false);
		} 
		else 
		{
			tempValue.UpdateValueToFull();
		}
		
		tempValue = gameData.GetStateValueObject(StateValueType.Vigor);
		
		
		if (sceneInfo.isMainScene) 
		{
			
			tempValue.UpdateValue(lastVigorValue, false);
		} 
		else 
		{
			tempValue.UpdateValueToFull();
		}
		
		// Animations for the character's category in the new scene are loaded here and unloaded
		// again in ClearScene.
		gameData.LoadCharacterSceneAnimations(mainCharacter.GetCategory(), gameData.GetCurrSceneId(), true);
		if (mainCharacter.gameObject.activeInHierarchy) 
		{
			mainCharacter.SetSpecialIdleFlag(false);
			// A character held in a scene keeps its place and only refreshes idle; otherwise it is
			// moved to the origin point and set to Normal unless already Normal, in which case
			// idle is refreshed instead.
			SceneId holdedInSceneId = mainCharacter.GetHoldedInSceneId();
			if (holdedInSceneId != SceneId.Unknown) 
			{
				mainCharacter.UpdateIdleState(true);
			} 
			else 
			{
				mainCharacter.SetTransformByRoadPoint(SceneRoadPointId.OriginPoint);
				if (mainCharacter.GetState() == CharacterState.Normal) 
				{
					mainCharacter.UpdateIdleState(true);
				} 
				else 
				{
					mainCharacter.SetState(CharacterState.Normal);
				}
			}
		}
		
		// Runs after the scene's objects are found so that unused assets from the old scene are
		// released.
		CleanUnusedObjectAndResources("init scene");
		
		// Both idle flags are set after setup, so the idle timer starts when the scene is ready.
		ActivateTouchIdle(true);
		ActivateCharacterIdle(true);
	}
	
	private void InitSceneSpecialConfiguration() 
	{
		// Indoor walking speed is the default; only the Outdoor case changes it.
		mainCharacter.walkSpeed = mainCharacter.walkSpeedIndoor;
		
		StopBackgroundMusic();
		
		switch (gameData.GetCurrSceneId()) 
		{
		case SceneId.Bathroom:
			// In the bathroom the character returns to its last unlocked category unless it is
			// bathing; in the dressing room it always does.
			if (mainCharacter.GetState() != CharacterState.Bathing) 
			{
				if (mainCharacter.GetCategory() != mainCharacter.GetLastUnlockedCategory())
				{
					mainCharacter.UpdateCategory(mainCharacter.GetLastUnlockedCategory());
				}
			}
			break;
		
		case SceneId.Dressingroom:
			if (mainCharacter.GetCategory() != mainCharacter.GetLastUnlockedCategory())
			{
				mainCharacter.UpdateCategory(mainCharacter.GetLastUnlockedCategory());
			}
			break;
		
		case SceneId.PhotoStickerBooth:
			PhotoStickerProfile photoStickerInfo = GetCharacterCategoryPhotoStickerInfo(mainCharacter.GetCategory());
			GameObject roadPoint = GameObject.FindWithTag(GetSceneRoadPointTag(SceneRoadPointId.OriginPoint));
			Vector3 tempPos = photoStickerInfo.characterPosition;
			// On screens narrower than 3:2 the character's x position shrinks by the aspect ratio;
			// for 1024x768 the actual factors are 1.067 and 1.2, so x is scaled by about 0.889.
			if (SCREEN_SCALE_FACTOR_ACTUAL_X / SCREEN_SCALE_FACTOR_ACTUAL_Y < 1.0f)
			{
				tempPos.x *= (SCREEN_SCALE_FACTOR_ACTUAL_X / SCREEN_SCALE_FACTOR_ACTUAL_Y);
			}
			roadPoint.transform.position = tempPos;
			roadPoint.transform.eulerAngles = photoStickerInfo.characterEulerAngles;
			roadPoint.transform.localScale = photoStickerInfo.characterScale;
			break;
		
		case SceneId.Outdoor:
			mainCharacter.walkSpeed = mainCharacter.walkSpeedOutdoor;
			PlayBackgroundMusic("sound_farmland_background");
			// Farm work and walking states are turned back into FarmNormal, because the farmland
			// UI and hints below are shown only in FarmNormal.
			if(mainCharacter.GetState() == CharacterState.FarmWork 
				|| mainCharacter.GetState() == CharacterState.FarmWalking ){
				mainCharacter.SetState(CharacterState.FarmNormal);
			}	
			FarmlandUI = GameObject.FindWithTag("Obj_UI_Farmland");
			bool isShown = CharacterState.FarmNormal == mainCharacter.GetState();
			FarmlandUI.SetActive(isShown);
			if (isShown) {
				GameGuiViewTextureFarmlandStatus farmStatus = GetSceneViewInfo(SceneViewId.FarmlandStatus).viewEntry as GameGuiViewTextureFarmlandStatus;
				if(farmStatus != null){
					StartCoroutine(farmStatus.Show());
					farmStatus.UpdatePlantInfo();
					farmStatus.UpdateFarmlandHint();
				}
				// The expected farmland gets focus and a matching camera offset, then the seed bag
				// hint is shown for a free plot, or the plant option hint for any other known
				// state.
				FarmlandId farmlandId = GetExpectedFarmlandId();
				FarmlandProfile farmland = GetFarmlandProfile(farmlandId);
				GameSceneItem sceneItem = GetSceneItemInfo(farmland.sceneItemId).itemEntry;
				GameSceneItemFarmland itemFarmland = sceneItem.gameObject.GetComponent<GameSceneItemFarmland>();

				itemFarmland.SetFocus(true);
				AdjustFarmlandCamera(farmlandId);
				if (farmland.state == FarmlandState.Free) 
				{
					GameGuiViewTextureTargetHintSeedBag targetHint = GetSceneViewInfo(SceneViewId.SeedBag).viewEntry as GameGuiViewTextureTargetHintSeedBag;
					if (null != targetHint) 
					{
						targetHint.target = sceneItem.transform;
						StartCoroutine(targetHint.Show());
					}
				} 
				else if (farmland.state != FarmlandState.Unknown) 
				{
					GameGuiViewTextureTargetHintPlantOption targetHint = GetSceneViewInfo(SceneViewId.PlantOption).viewEntry as GameGuiViewTextureTargetHintPlantOption;
					if (null != targetHint) 
					{
						targetHint.target = sceneItem.transform;
						StartCoroutine(targetHint.Show());
					}
				}
			}
			break;
		}
	}
	
	/// <summary>
	/// Does nothing unless the current camera is a farmland camera. Farmlands 01 to 03 get offset
	/// 1, 10 to 12 get -1, and all others 0.
	/// </summary>
	public static void AdjustFarmlandCamera(FarmlandId pFarmlandId)
	{
		CameraBase mainCamera = GetMainCamera();
		if (!(mainCamera is CameraFarmland))
		{
			return;
		}	
		CameraFarmland farmlandCamera = (CameraFarmland)mainCamera;
		switch (pFarmlandId) {
			case FarmlandId.Farmland_01:
			case FarmlandId.Farmland_02:
			case FarmlandId.Farmland_03:
				farmlandCamera.SetOffset(1);
				break;
			case FarmlandId.Farmland_10:
			case FarmlandId.Farmland_11:
			case FarmlandId.Farmland_12:
				farmlandCamera.SetOffset(-1);
				break;
			default:
				farmlandCamera.SetOffset(0);
			break;
		}
	}
	
	private AsyncOperation LoadScene(SceneId pSceneId, bool pShowCharacter) 
	{
		// The scene being left is recorded on the target profile so that a later call with
		// SceneId.Unknown can return to it.
		SceneId lastSceneId = GetCurrSceneId();
		SceneProfile lastSceneInfo = gameData.GetSceneInfo(lastSceneId);
		
		SceneProfile sceneInfo = null;
		if (pSceneId != SceneId.Unknown) 
		{// holds current scene id, change to given scene id
			sceneInfo = gameData.GetSceneInfo(pSceneId);
			sceneInfo.lastSceneId = lastSceneId;
		} 
		else 
		{// considers the sceneId should switch to is the last one
			// Returning uses the last scene stored on the current profile and leaves the target's
			// own lastSceneId unchanged.
			pSceneId = lastSceneInfo.lastSceneId;
			sceneInfo = gameData.GetSceneInfo(pSceneId);
		}
		
		// deactivates the last active camera of lastest scene
		SceneCameraProfile cameraInfo = sharedInstance.gameData.GetSceneLastActiveCameraInfo();
		// The last active camera of the old scene is marked inactive before the current scene id
		// changes, since that lookup depends on it.
		cameraInfo.cameraActive = false;
		
		AsyncOperation async = Application.LoadLevelAsync(sceneInfo.sceneName);
		
		// Game data switches to the new scene at once, while the load itself finishes later when
		// the caller yields on the returned operation.
		sharedInstance.gameData.SetCurrSceneId(pSceneId);
		sharedInstance.gameData.SetExpectedSceneId(SceneId.Unknown);
		
		SceneId holdedInSceneId = mainCharacter.GetHoldedInSceneId();
		// A character not held in any scene follows pShowCharacter and the scene's main camera
		// becomes the last active one. A held character appears only in the scene it is held in,
		// and the camera falls back to Main only when it is hidden.
		if (holdedInSceneId == SceneId.Unknown) 
		{
			mainCharacter.gameObject.SetActive(pShowCharacter);
			
			sharedInstance.gameData.SetSceneLastActiveCameraId(SceneCameraType.Main);

		} 
		else 
		{
			mainCharacter.gameObject.SetActive(holdedInSceneId == pSceneId);
			if(!mainCharacter.gameObject.activeInHierarchy){
				sharedInstance.gameData.SetSceneLastActiveCameraId(SceneCameraType.Main);
			}
		}
		
		// activates the last active camera of current scene
		cameraInfo = sharedInstance.gameData.GetSceneLastActiveCameraInfo();
		cameraInfo.cameraActive = true;
		
		return async;
	}
	
	/// <summary>
	/// Stops animations and unparents the character so it survives the scene unload, unloads scene
	/// animations and drops all scene references. Energy and vigor are saved only when the main
	/// scene is left, for InitScene to restore later.
	/// </summary>
	private void ClearScene() 
	{
		mainCharacter.StopAnimation(null, true);
		mainCharacter.transform.parent = null;
		
		gameData.UnloadCharacterSceneAnimations(mainCharacter.GetCategory(), gameData.GetCurrSceneId(), true);
		
		sceneCharacterManager = null;
		sceneItemManager = null;
		uiViewManager = null;
		scheduleManager = null;
		
		mainCamera = null;
		SceneProfile sceneInfo = gameData.GetCurrSceneInfo();
		if (sceneInfo.isMainScene) 
		{
			StateValue tempValue = gameData.GetStateValueObject(StateValueType.Energy);
			lastEnergyValue = tempValue.GetValue();
			tempValue = gameData.GetStateValueObject(StateValueType.Vigor);
			lastVigorValue = tempValue.GetValue();
		}
		CleanUnusedObjectAndResources("clear scene");
	}
	
	/// <summary>
	/// Returns early for a null profile or a profile with no camera. Activating makes the profile's
	/// camera the main camera; deactivating turns off whatever camera is currently main. Colliders
	/// listed in the profile take their stored value on activation and the opposite on
	/// deactivation, so an item marked true is clickable only while that camera is active.
	/// </summary>
	private void ActivateMainCamera(SceneCameraProfile pCameraInfo, bool pIsActive) 
	{
		if (pCameraInfo == null) 
		{
			return;
		}
		
		if (pCameraInfo.cameraEntry == null) 
		{
			return;
		}
		
		if (pIsActive) 
		{
			mainCamera = pCameraInfo.cameraEntry;
			mainCamera.gameObject.SetActive(true);
			mainCamera.camera.enabled = true;// refresh camera
			mainCamera.enabled = true;
			
			pCameraInfo.cameraActive = true;
		} 
		else if (mainCamera) 
		{
			pCameraInfo.cameraActive = false;
			mainCamera.target = null;
			mainCamera.enabled = false;
			mainCamera.camera.enabled = false;
			mainCamera.gameObject.SetActive(false);
			mainCamera = null;
		}
		
		if (pCameraInfo.itemColliderInfos != null) 
		{
			foreach (KeyValuePair<SceneItemId, bool> pair in pCameraInfo.itemColliderInfos) 
			{
				SceneItemProfile itemInfo = gameData.GetSceneItemInfo(pair.Key);
				if (itemInfo == null) 
				{
					continue;
				}
				
				if (itemInfo.itemEntry == null) 
				{
					continue;
				}
				
				BoxCollider tempBoxCollider = itemInfo.itemEntry.GetComponent<BoxCollider>();
				if (tempBoxCollider == null) 
				{
					continue;
				}
				
				if (pIsActive) 
				{
					tempBoxCollider.enabled = pair.Value;
				} 
				else 
				{
					tempBoxCollider.enabled = !pair.Value;
				}
			}
		}
	}
	
	/// <summary>
	/// Updates the "scene" and "game" buttons of the left HUD with the texture ids stored in the
	/// camera profile; a missing view or button is skipped.
	/// </summary>
	private void SwitchCameraHudButtonTexture(SceneCameraProfile pCameraInfo) 
	{
		if (pCameraInfo == null) 
		{
			return;
		}
		
		SceneViewProfile viewInfo = GetSceneViewInfo(SceneViewId.HudLeft);
		if (viewInfo == null) 
		{
			return;
		}
		
		if (viewInfo.viewEntry == null) 
		{
			return;
		}
		
		GameGuiViewTextureButtonCameraHud tempButton = (GameGuiViewTextureButtonCameraHud) viewInfo.viewEntry.GetChildViewById("scene");
		if (tempButton != null) 
		{
			tempButton.switchButtonTexture((int)pCameraInfo.sceneButtonTextureId);
		}
		
		tempButton = (GameGuiViewTextureButtonCameraHud) viewInfo.viewEntry.GetChildViewById("game");
		if (tempButton != null) 
		{
			tempButton.switchButtonTexture((int)pCameraInfo.gameButtonTextureId);
		}
	}
	
	/// <summary>
	/// The new camera's sub-view is shown only if the old camera's sub-view existed and was
	/// showing; in every other case the method returns before touching the new view.
	/// </summary>
	private void SwitchCameraHudSubView(SceneCameraProfile pOldCameraInfo, SceneCameraProfile pNewCameraInfo) 
	{
		if (pOldCameraInfo == null) 
		{
			return;
		}
		
		SceneViewProfile viewInfo = GetSceneViewInfo(pOldCameraInfo.gameSubViewId);
		if (viewInfo == null) 
		{
			return;
		}
		
		if (viewInfo.viewEntry == null) 
		{
			return;
		}
		
		if (viewInfo.viewEntry.IsHided()) 
		{
			return;
		}

		StartCoroutine(viewInfo.viewEntry.Hide());
		
		if (pNewCameraInfo == null) 
		{
			return;
		}
		
		viewInfo = GetSceneViewInfo(pNewCameraInfo.gameSubViewId);
		if (viewInfo == null) 
		{
			return;
		}
		
		if (viewInfo.viewEntry == null) 
		{
			return;
		}
		
		StartCoroutine(viewInfo.viewEntry.Show());
	}
		
	private void CheckTouches() 
	{
		// While the ad controller reports an ad showing, touches are not dispatched.
		if (TallenorAdRewardController.SharedController.IsChartboostShow)
		{
			return;	
		}

		// Only single-finger input is dispatched; with two or more fingers, and for stationary or
		// cancelled phases, nothing is sent.
		if (Input.touchCount == 1) 
		{
			Touch tempTouch = Input.GetTouch(0);
			if (tempTouch.phase == TouchPhase.Began) 
			{
				TouchBegan(tempTouch.position);
			} 
			else if (tempTouch.phase == TouchPhase.Ended) 
			{
				TouchEnded(touchIsMoved);
			} 
			else if (tempTouch.phase == TouchPhase.Moved) 
			{
				TouchMoved(tempTouch.deltaPosition);
			}
		}
	}
	/// <summary>
	/// Outside the main scene the back key triggers the scene's back item, found by one tag when no
	/// "Main Camera" object exists and by another when one does. It then waits two frames and as
	/// long as IsSceneIniting is true, so a new press waits for the scene change. In the main scene
	/// the back key quits the application.
	/// </summary>
	private IEnumerator ProcessBackKeyEvent() {
		isBackKeyProcessing = true;
		
		if (SceneId.Main != GetCurrSceneId()) {
			GameEventTouchUiViewItem tempItem = null;
			GameObject backObj = null;
			if(GameObject.Find("Main Camera") == null){
				backObj = GameObject.FindWithTag("Scene_Back");
			}else{
				backObj = GameObject.FindWithTag("Scene_BackeEvent");
			}
			if(backObj != null)
			{
				tempItem = backObj.GetComponent<GameEventTouchUiViewItem>();
			}
			// Without a back item the flag must be cleared here, otherwise later back presses
			// would be ignored.
			if(tempItem == null)
			{
				isBackKeyProcessing = false;
				yield break;
			}
			
			tempItem.TriggerAction();
			
			yield return new WaitForEndOfFrame();
			yield return new WaitForEndOfFrame();
			while(IsSceneIniting){
				yield return new WaitForEndOfFrame();
			}
		}else{
			Application.Quit();
		}

		isBackKeyProcessing = false;
	}
	
	/// <summary>
	/// Priority runs message box, then UI, then scene characters, then scene items; the first one
	/// that accepts the touch is stored in touchedObjType, and later move and end events go only to
	/// it.
	/// </summary>
	private void TouchBegan(Vector2 pBeganPosition) 
	{
		// stops character idle
		ActivateTouchIdle(false);
		
		touchIsMoved = false;
		touchMovedDeltaPosition = Vector2.zero;
		touchedObjType = ObjectType.None;
		
		Vector2 convertedPos = pBeganPosition;
		// UI and message box positions use a centered origin, so on 960x640 a touch at (480, 320)
		// becomes (0, 0); characters and items get the raw screen position.
		convertedPos.x -= Screen.width / 2;
		convertedPos.y -= Screen.height / 2;
		
		if (mainMessageBoxIsShowing) 
		{
			// The in-game box handles touches only on platforms other than iPhone and Android; on
			// those platforms touches are just swallowed while an alert is showing.
			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			{
				mainMessageBox.TouchBegan(convertedPos);
			}
			return;
		}

		bool touched = uiViewManager.TouchBegan(convertedPos);
		
		if (touched) 
		{
			touchedObjType = ObjectType.UiView;
			return;
		}
		
		touched = sceneCharacterManager.TouchBegan(pBeganPosition);
		if (touched) 
		{
			touchedObjType = ObjectType.Character;
			return;
		}
		
		touched = sceneItemManager.TouchBegan(pBeganPosition);
		if (touched) 
		{
			touchedObjType = ObjectType.SceneItem;
			return;
		}
	}
	
	private void TouchMoved(Vector2 pDeltaMovedPosition) 
	{
		if (pDeltaMovedPosition == Vector2.zero) 
		{
			return;
		}

		// Movement is summed until it exceeds FINGER_RADIUS on either axis. After that, each call
		// passes only this frame's delta.
		if (!touchIsMoved) 
		{
			// With radius 20 and moves of (8, 0) each frame, the handler gets (8, 0), (16, 0) and
			// then (24, 0), which exceeds 20 and marks the drag; after that it gets each new frame
			// delta.
			touchMovedDeltaPosition += pDeltaMovedPosition;
			if (Mathf.Abs(touchMovedDeltaPosition.x) > FINGER_RADIUS 
				|| Mathf.Abs(touchMovedDeltaPosition.y) > FINGER_RADIUS) 
			{
				touchIsMoved = true;
				// Camera panning starts once a drag is recognized unless the touch began on a UI
				// view.
				if (touchedObjType != ObjectType.UiView) 
				{
					mainCamera.EnableTouch(true);
				}
			}
		} 
		else 
		{
			touchMovedDeltaPosition = pDeltaMovedPosition;
		}
		
		if (mainMessageBoxIsShowing) 
		{
			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			{
				mainMessageBox.TouchMoved(touchMovedDeltaPosition);
			}
			return;
		}
		
		switch (touchedObjType) 
		{
		case ObjectType.UiView:
			uiViewManager.TouchMoved(touchMovedDeltaPosition);
			break;
		case ObjectType.Character:
			sceneCharacterManager.TouchMoved(touchMovedDeltaPosition);
			break;
		case ObjectType.SceneItem:
			sceneItemManager.TouchMoved(touchMovedDeltaPosition);
			break;
		}
	}
	
	private void TouchEnded(bool pIsMoved) 
	{
		// Camera touch is turned off at the end of every gesture, even one that never became a
		// drag.
		mainCamera.EnableTouch(false);
		
		if (mainMessageBoxIsShowing) 
		{
			if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
			{
				mainMessageBox.TouchEnded(pIsMoved);
			}
			return;
		}
		
		switch (touchedObjType) 
		{
		case ObjectType.UiView:
			uiViewManager.TouchEnded(pIsMoved);
			break;
		case ObjectType.Character:
			sceneCharacterManager.TouchEnded(pIsMoved);
			break;
		case ObjectType.SceneItem:
			sceneItemManager.TouchEnded(pIsMoved);
			break;
		}

		// The idle timer can restart once the finger lifts; all touch state is reset for the next
		// gesture.
		ActivateTouchIdle(true);
		
		touchIsMoved = false;
		touchMovedDeltaPosition = Vector2.zero;
		touchedObjType = ObjectType.None;
	}
	
	/// <summary>
	/// Creates the in-game message box on desktop platforms, the plugin manager objects, and the
	/// finger gesture object, and sets up text-to-speech and the alert theme on Android 4 or later.
	/// </summary>
	private void InitPlugins() 
	{
		// for message box
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android) 
		{
			GameObject mainMessageBoxObj = Instantiate(Resources.Load("message_box")) as GameObject;
			mainMessageBoxObj.name = "Main MessageBox";
			mainMessageBox = mainMessageBoxObj.GetComponent<GameGuiViewTextureMessageBox>();
			DontDestroyOnLoad(mainMessageBox);
		}
		
		mainMessageBoxIsShowing = false;
		mainMessageBoxClickedButtonText = null;
		
		// Creates the plugin manager object that the plugin needs in the scene.
		GameObject tempObj = new GameObject();
		tempObj.AddComponent<EtceteraManager>();

	    Debug.LogWarning("SystemInfo.operatingSystem is:"+SystemInfo.operatingSystem);
		int intAndroidVersion=0;
		
		// Reads the major version from the number after "Android OS ", up to a dot or space. For
		// example, "Android OS 4.4.2" gives 4 and "Android OS 10" gives 10. A non-number leaves the
		// value at 0 and skips TTS setup.
		string subOperatingSystem = SystemInfo.operatingSystem.Replace("Android OS ", string.Empty);
		
		int.TryParse(subOperatingSystem.Split('.', ' ')[0], out intAndroidVersion);
		if(intAndroidVersion >= 4)
		{
			EtceteraAndroid.initTTS();
			EtceteraAndroid.setAlertDialogTheme(2);
		}

		// Reset here so each launch starts without a first scene marked as loaded.
		isFirstSceneLoaded = false;
		// The Android manager is kept for GetMainAndroidEtceteraManager.
		GameObject etceteraAndroidObj = new GameObject();
		etceteraAndroidObj.AddComponent<EtceteraAndroidManager>();
		androidEtceteraManager = etceteraAndroidObj.GetComponent<EtceteraAndroidManager>();
		
		GameObject fingerGestureObject = Instantiate(fingerGesturePrefab) as GameObject;

		
	}
	
	private void ClearPlugins() 
	{
	}
	#region PSDK
	
	/// <summary>
	/// Gesture tutorial flags are stored in game data; the Used methods pass the preview camera
	/// along with the update.
	/// </summary>
	public static bool GestureDragIsUsed() 
	{
		return sharedInstance.gameData.GestureDragIsUsed();
	}
	
	public static bool GesturePinchIsUsed() 
	{
		return sharedInstance.gameData.GesturePinchIsUsed();
	}
	
	public static bool GestureTwoFingerDragIsUsed() 
	{
		return sharedInstance.gameData.GestureTwoFingerDragIsUsed();
	}
	
	public static void GestureDragUsed(CameraPhotoPreview pCameraPreview) 
	{
		sharedInstance.gameData.GestureDragUsed(pCameraPreview);
	}
	
	public static void GesturePinchUsed(CameraPhotoPreview pCameraPreview) 
	{
		sharedInstance.gameData.GesturePinchUsed(pCameraPreview);
	}
	
	public static void GestureTwoFingerDragUsed(CameraPhotoPreview pCameraPreview) 
	{
		sharedInstance.gameData.GestureTwoFingerDragUsed(pCameraPreview);
	}
	
	/// <summary>
	/// Stores a parameter and returns its integer key; ReceiveParam, HasParam and RemoveParam take
	/// that key.
	/// </summary>
	public static int PassParam(GameParam aParam)
	{
		return sharedInstance.paramPasser.PassParam(aParam);	
	}
	
	public static GameParam ReceiveParam(int name)
	{
		return sharedInstance.paramPasser.ReceiveParam(name);
	}
	
	public static bool RemoveParam(int name)
	{
		return sharedInstance.paramPasser.RemoveParam(name);
	}
	
	public static bool HasParam(int name)
	{
		return sharedInstance.paramPasser.HasParam(name);
	}
	
	/// <summary>
	/// Set only when the Outdoor scene is configured; in other scenes it keeps whatever it last
	/// held.
	/// </summary>
	public static GameObject GetFarmlandUI()
	{
		return sharedInstance.FarmlandUI;
	}
	
	
	#endregion
}
