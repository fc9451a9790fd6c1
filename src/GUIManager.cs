/*
 * Runs the game's menus and in-game HUD as one scene component, built as a state machine over the
 * MainGUI screens. Assigning currentUI hides the object tree of the screen being left and shows
 * the next one, and it switches the camera culling mask, background music, fades and ads. Update
 * reads touches every frame, scrolls the plane-selection strip and passes each ended touch to
 * CheckUI. CheckUI hit-tests the buttons of the current screen and sets one-shot flags before it
 * changes currentUI. The chosen plane and plane unlocks are kept in PlayerPrefs, and the
 * hasFighter and hasBomber setters move the UI back to plane selection once a plane is unlocked.
 */
using UnityEngine;
using System.Collections;

public class GUIManager : MonoBehaviour {
	
	private static GUIManager mInstance = null;
	
	/// <summary>
	/// Finds a GUIManager already in the scene the first time it is read, or creates a GameObject
	/// with one added, and caches it in mInstance so later reads skip the search.
	/// </summary>
	public static GUIManager instance {
		get {
			if(mInstance == null) {
				mInstance = FindObjectOfType(typeof (GUIManager)) as GUIManager;
				if (mInstance == null) {		
					GameObject obj = new GameObject("GUIManager");	
					mInstance = obj.AddComponent(typeof (GUIManager)) as GUIManager;	
				}
			}
			return mInstance;
		}
	}
	/// <summary>
	/// Each value is one screen; currentUI holds the one on display and picks which buttons CheckUI
	/// tests.
	/// </summary>
	public enum MainGUI
	{
		MainMenu,
		Settings,
		SelectPlane,
		GameMenu,
		Pause,
		GameOver,
		CongratsMenu,
		PurchaseMenu,
		RestoreMenu,
		PlaneAlert,
	};
	public Camera mainCamera;
	public LayerMask guiLayer;
	public LayerMask gameLayer;
	public FadeTexture fadeMenu;
	public GameObject mainMenu;
	public GameObject selectMenu;
	public GameObject settingsMenu;
	public GameObject gameMenu;
	public GameObject planeAlert;
	public GameObject pauseMenu;
	public GameObject overMenu;
	public GameObject congratsMenu;
	public GameObject purchaseMenu;
	public GameObject restorationMenu;
	GameManager managerGame;
	bool resuming;
	bool goingFromGame;
	bool replaying;
	bool changingPlane;
	bool continuing;
	/// <summary>
	/// Set when the purchase screen is opened from the game-over screen, so that its "no" button
	/// returns there instead of to plane selection.
	/// </summary>
	bool isOverMenu;
	bool restoredLife;
	bool alertShown;
	[HideInInspector]
	public bool cancelledPurchase;
	/// <summary>
	/// Saved under the "plane" key and used as a page index from 0 to 2, and also cast to
	/// JetFighter when missiles and unlock prices are chosen.
	/// </summary>
	int jetSelected;
	public Color fadeColor;
	EnemyManager managerEnemy;
	Rect viewRect;
	Rect scrollRect;
	bool canScroll;
	bool canLaunchMissile;
	//keep track of current GUI on screen
	private MainGUI _currentGUI;
	/// <summary>
	/// Assigning the value it already holds does nothing. Start writes _currentGUI directly, so no
	/// transition runs for the first screen.
	/// </summary>
	public MainGUI currentUI {
		get {return _currentGUI;}
		set {
			if(value == _currentGUI){
				return;
			}
			
			_currentGUI = value;
			
			// Each case undoes the screen it came from, so the one-shot flags (changingPlane,
			// replaying, resuming, continuing, restoredLife, goingFromGame, alertShown,
			// cancelledPurchase) must be set before currentUI is assigned.
			switch(_currentGUI)
			{
			// The if-chain below finds the screen being left from its flag. The first flag that is
			// true wins and is cleared. With no flag set, the way in is the play button on plane
			// selection: the main and select menus are hidden, the HUD tree is shown and the
			// camera switches to the game layer.
			case MainGUI.GameMenu:
							charAnim.enabled = false;
				// Resuming or continuing goes on with the same player, so its missile stock stays.
				bool samePlayer = resuming || continuing;
				if(!samePlayer) CheckMissilePower((JetFighter)jetSelected);
			     if(planeAlert.activeSelf){
					 ActivateChildren(planeAlert,false);
				}
				// Comes from the pause screen by way of plane selection. A new player is created
				// with the plane now selected, and the fade component is told a plane change is
				// under way.
				if(changingPlane){
					changingPlane = false;
					Debug.Log("Changed Plane");
					ActivateChildren(selectMenu,false);
					managerGame.CreatePlayer();
					mainCamera.cullingMask = gameLayer;
					Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f);
					fadeMenu.changingPlane = true;
					fadeMenu.enabled = true;
				}else if(replaying){
					replaying = false;
					ActivateChildren(overMenu,false);
					managerGame.StartGame();
					managerAudio.PlayBackgroundMusic(Sound.JetFLying);
					Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f);
 				}else if(resuming){
					resuming = false;
					managerGame.PauseGame(false);
					ActivateChildren(pauseMenu,false);
				}else if(continuing){
					continuing = false;
					managerGame.PauseGame(false);
					managerAudio.PlayBackgroundMusic(Sound.JetFLying);
					ActivateChildren(congratsMenu,false);
				}else if(restoredLife){
					restoredLife = false;
					ActivateChildren(restorationMenu,false);
					managerGame.ReSpawnPlayer();
				}else{
				ActivateChildren(selectMenu,false);
				ActivateChildren(gameMenu,true);
				ActivateChildren(mainMenu,false);
				mainCamera.cullingMask = gameLayer;
				fadeMenu.enabled = true;
				Fade.StartAlphaFade(fadeColor,true,1.0f,0.2f);
				}
				mainCamera.GetComponent<Skybox>().enabled = true;
				if(!samePlayer) CheckMissilePower((JetFighter)jetSelected);
				
				break;
			// goingFromGame marks a quit from the pause or game-over screen, which hides both
			// panels and switches culling back to the GUI layer. Otherwise the way in is the back
			// button of the settings or select screen, and both of those panels are hidden.
			case MainGUI.MainMenu:
				charAnim.enabled = true;
			if(goingFromGame)
				{
					goingFromGame = false;
					ActivateChildren(pauseMenu,false);
					ActivateChildren(overMenu,false);
					mainCamera.cullingMask = guiLayer;
				}else{
					ActivateChildren(settingsMenu,false);
					ActivateChildren(selectMenu,false);
				}
				managerAudio.PlayBackgroundMusic(Sound.MainMenu);
				ActivateChildren(mainMenu,true);
				mainCamera.GetComponent<Skybox>().enabled = false;
				Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f,OnFadeFinish);
				break;
			// There are four ways in: a dismissed plane alert, a purchase screen that was closed,
			// the pause screen's change-plane button, or the main menu. changingPlane is not
			// cleared here, so it stays set until GameMenu consumes it, and CheckUI keeps the back
			// button from working while it is set.
			case MainGUI.SelectPlane:
				canShowMovie = false;
				charAnim.enabled = false;
				if(alertShown){
					alertShown = false;
					ActivateChildren(planeAlert,false);
				}else if(cancelledPurchase){
					cancelledPurchase = false;
					ActivateChildren(purchaseMenu,false);
				}else if(changingPlane){
					ActivateChildren(pauseMenu,false);
					SBack.enabled = false;
					mainCamera.cullingMask = guiLayer;
					Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f,OnFadeFinish);
				}else{
					SBack.enabled = true;
					ActivateChildren(mainMenu,false);
					Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f,OnFadeFinish);
				}
				ActivateChildren(selectMenu,true);
				// Redraws the locked and unlocked plane images so that an unlock that just
				// happened shows up.
				CheckPlanes();
				mainCamera.GetComponent<Skybox>().enabled = false;
				managerAudio.PlayBackgroundMusic(Sound.Settings);
				break;
			case MainGUI.Settings:
				canShowMovie = false;
				charAnim.enabled = false;
				ActivateChildren(mainMenu,false);
				ActivateChildren(settingsMenu,true);
				managerAudio.PlayBackgroundMusic(Sound.Settings);
				Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f,OnFadeFinish);
				break;
			// The HUD is left active underneath; only the game is paused and the pause panel
			// shown.
			case MainGUI.Pause:
				canShowMovie = false;
				managerGame.PauseGame(true);
				Chartboost.showInterstitial("default");
				ActivateChildren(pauseMenu,true);
				break;
			// With cancelledPurchase set, this is the return from the purchase screen opened on
			// game over: the game-over panel is still up, so only the purchase panel is hidden.
			// Otherwise the score is submitted and the game-over panel is shown.
			case MainGUI.GameOver:
				if(pauseMenu.activeSelf)
				{
					ActivateChildren(pauseMenu,false);
				}
				if(cancelledPurchase){
					cancelledPurchase = false;
					ActivateChildren(purchaseMenu,false);
				}else{
				print ("scoremreport");
					GoogleGPGS.Instance().SubmitScore("YOUR_LEADERBOARD_ID", managerGame.score);
				ActivateChildren(overMenu,true);
				managerAudio.PlayBackgroundMusic(Sound.MainMenu);
					// The video ad flag is cleared here and only set again when the stored count is
					// exactly 5; the count is then reset to 0.
					canShowMovie = false;
					// GetInt gives 0 when the key is missing. With a stored 5 the count goes back
					// to 0 and the fade ends with the video ad. With any other value, such as 4 or
					// 6, it ends with the interstitial.
					int count = PlayerPrefs.GetInt("overTime");
					if(count == 5)
					{
						count = 0;
						PlayerPrefs.SetInt("overTime",count);
						canShowMovie = true;
					}
				Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f,OnFadeFinish);
				}
				if(congratsMenu.activeSelf){
					ActivateChildren(congratsMenu,false);
				}
				mainCamera.GetComponent<Skybox>().enabled = false;
				break;
			case MainGUI.CongratsMenu:
				canShowMovie = true;
				managerGame.PauseGame(true);
				// Level 1 uses element 0, so congratsImages needs at least as many entries as
				// there are levels.
				levelCounter.texture = congratsImages[managerEnemy.level - 1];
				ActivateChildren(congratsMenu,true);
				managerAudio.PlayBackgroundMusic(Sound.MainMenu);
				Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f,OnFadeFinish);
				break;
			// Hides whichever of the pause, game-over and purchase panels is up, then shows the
			// countdown. j and the first timer image are reset before RestoreLife starts, so each
			// countdown begins at image 0.
			case MainGUI.RestoreMenu:
				if(pauseMenu.activeSelf){
				ActivateChildren(pauseMenu,false);
				}
				if(overMenu.activeSelf){
				ActivateChildren(overMenu,false);
				}
				if(purchaseMenu.activeSelf)
				{
					ActivateChildren(purchaseMenu,false);
				}
				ActivateChildren(restorationMenu,true);
			j = 0;
			counter.texture = timerImages[0];
			StartCoroutine(RestoreLife());
				break;
			// The wording depends on chosenjet, which CheckUI sets from the unlock button or the
			// more-lives button that was pressed. Stealth is the extra-lives offer from the
			// game-over screen.
			case MainGUI.PurchaseMenu:
				ActivateChildren(purchaseMenu,true);
				switch(chosenjet)
				{
				case JetFighter.Bomber: 
					priceText.text = "FOR $1.99 ?";
					planeText.text = "HellFire with UNLIMITED missiles";
					break;
				case JetFighter.Fighter:
					priceText.text = "FOR $0.99 ?";
					planeText.text = "X5-35 with missiles";
					break;
				case JetFighter.Stealth:
					priceText.text = "And continue playing for $0.99?";
					planeText.text = "More Lives";
					break;
				}
				break;
			// alertShown tells the later SelectPlane transition to hide this panel. For a
			// jetSelected that matches neither case, the two texts keep whatever they held before.
			case MainGUI.PlaneAlert:
				alertShown = true;
				ActivateChildren(planeAlert,true);
				switch((JetFighter)jetSelected)
				{
				case JetFighter.Bomber: 
					textPrice.text = "Unlock FOR $1.99 ?";
					textPlane.text = "HellFire with UNLIMITED missiles";
					break;
				case JetFighter.Fighter:
					textPrice.text = "Unlock FOR $0.99 ?";
					textPlane.text = "X5-35 with missiles";
					break;
				}
				
				break;
			}
		}
	}
	/// <summary>
	/// Passed as the fade-end callback by most transitions. canShowMovie, which the transitions
	/// set, chooses between the video ad and the interstitial.
	/// </summary>
	void OnFadeFinish(){
		if(canShowMovie){
		AdColonyManager.instance.ShowVideoAd();
		}else{
		Chartboost.showInterstitial("default");
		}
	}
	
// manage missiel activation
	private int _missileCount;
	/// <summary>
	/// Examples: 20 sets canLaunchMissile and leaves the counter text as it is. 7 shows "7". 0 dims
	/// the icon to alpha 0.2, turns launching off and hides the counter. Any value other than 0
	/// that is 19 or less, negatives included, only updates the text.
	/// </summary>
	public int missileCount
	{
		get{return _missileCount;}
		set {
			
			_missileCount = value;
			Color tempColor = missile.color;
			if(_missileCount > 19)
			{
				canLaunchMissile = true;
			}else if(_missileCount == 0){
				missile.color = new Color(tempColor.r,tempColor.g,tempColor.b,0.2f);
				canLaunchMissile = false;
				missileCountText.enabled = false;
			}else
			{
				missileCountText.text = string.Empty + missileCount;
			}
		}
	}
	private bool _hasFighter;
	/// <summary>
	/// The getter reloads the value from PlayerPrefs on every read, which also refreshes the
	/// backing field. Setting true stores the unlock, updates the select images and, if the
	/// purchase or alert screen is up, returns to plane selection. Setting false changes nothing in
	/// storage.
	/// </summary>
	public bool hasFighter
	{
		get {
			_hasFighter = PlayerPrefs.GetInt("Fighter",0) == 1;
			return _hasFighter;}
		set {
			_hasFighter = value;
			if(_hasFighter)
			{
				PlayerPrefs.SetInt("Fighter",1);
				fighterPlane.texture = fighterUnlocked;
				unlock1.enabled = false;
				// cancelledPurchase makes the SelectPlane transition hide the purchase panel, and
				// alertShown makes it hide the alert. page 1 matches the fighter's slot on the
				// strip.
				if(_currentGUI == MainGUI.PurchaseMenu){
				cancelledPurchase = true;
				page = 1;
				currentUI = MainGUI.SelectPlane;
				}else if(_currentGUI == MainGUI.PlaneAlert){
					alertShown = true;
					cancelledPurchase = false;
					currentUI = MainGUI.SelectPlane;
				}
				}
				if(_hasBomber && _hasFighter)
				{
					restoreButton.enabled = false;
				}
		}
	}
	private bool _hasBomber;
	public bool hasBomber
	{
		get {
			_hasBomber = PlayerPrefs.GetInt("Bomber",0) == 1;
			return _hasBomber;}
		set {
			_hasBomber = value;
			if(_hasBomber)
			{
				PlayerPrefs.SetInt("Bomber",1);
				bomberPlane.texture = bomber;
				unlock2.enabled = false;
				if(_currentGUI == MainGUI.PurchaseMenu){
					cancelledPurchase = true;
					// page 2 matches the bomber's slot on the strip, at -0.9.
					page = 2;
					
					currentUI = MainGUI.SelectPlane;
				}else if(_currentGUI == MainGUI.PlaneAlert){
					alertShown = true;
					cancelledPurchase = false;
					currentUI = MainGUI.SelectPlane;
				}
			}
			if(_hasBomber && _hasFighter)
				{
					restoreButton.enabled = false;
				}
		}
	}
	//child accessing
	AudioManager managerAudio;
	
	//Plane images
	public Texture2D stealth;
	public Texture2D bomber;
	public Texture2D bomberLocked;
	public Texture2D fighterUnlocked;
	public Texture2D fighterLocked;
	public Texture2D selectionBox;
	public Texture2D pauseImage;

	
	//****** To initialise
	void Awake()
	{
		Chartboost.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", "YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", true);
		jetSelected = PlayerPrefs.GetInt("plane");
		page = jetSelected;
		managerAudio = AudioManager.instance;
		managerEnemy = EnemyManager.instance;
		managerGame = GameManager.instance;
		missileCountText.fontSize = Screen.width / 25;
	}
	
	/// <summary>
	/// Raises the description's alpha by 0.0065 per step and starts a new coroutine after 0.01 s
	/// for the next step. It stops once the alpha, cast to int, reaches 1; from 0 that takes 154
	/// steps, and that last step's value is not written back.
	/// </summary>
	IEnumerator FadeIn()
	{
		Color mColor = descriptionText.color;
		mColor.a += 0.0065f;
		if((int)mColor.a == 1){
			Debug.Log("Finish...");
			yield break;
		}else{
		descriptionText.color = mColor;
		yield return new WaitForSeconds(0.01f);
		StartCoroutine(FadeIn());
		}
	}
	
	/// <summary>
	/// Position in the text EditText is typing; Update sets it to 0 before each new run.
	/// </summary>
	int i;
	/// <summary>
	/// Appends one character every 0.02 s, and each step starts a new coroutine for the next one.
	/// Update stops a run in progress with StopAllCoroutines before it starts another, so two runs
	/// never type into the same text.
	/// </summary>
	IEnumerator EditText(char[] text)
	{
		if(canEdit){
		if(i < text.Length){
		descriptionText.text += text[i++];
			yield return new WaitForSeconds(0.02f);
			StartCoroutine(EditText(text));
		}else{
				yield break;
			}
			
		}else {
			yield break;
		}
	}
	JetFighter chosenjet;
	bool canEdit  = false;
	#region RestoringLife
	int j;
	/// <summary>
	/// Steps with j at 0, 1 and 2 each show a timer image and wait 0.7 s, so the revival comes
	/// about 2.1 s after the countdown opens.
	/// </summary>
	IEnumerator RestoreLife()
	{
		// After three images (j = 0, 1, 2), the player is revived by switching to GameMenu with
		// restoredLife set.
		if( j >= 3)
		{
			j = 0;
			restoredLife = true;
			currentUI = MainGUI.GameMenu;
			StopCoroutine("RestoreLife");
			yield return null;
		}else if( j < 3){
			counter.texture = timerImages[j++];
			yield return new WaitForSeconds(0.7f);
			StartCoroutine(RestoreLife());
		}
	}
	#endregion
	/// <summary>
	/// Sets the first screen without the currentUI setter and sizes fonts from screen height. A
	/// height of 800 gives description 38, price and buy 40, and plane 50; the alert texts copy the
	/// price and plane sizes.
	/// </summary>
	void Start()
	{
		Chartboost.showInterstitial("default");
		if(!mainCamera){
			mainCamera = Camera.main;
		}
		height = Screen.height;
		jetSelected = PlayerPrefs.GetInt("plane");
			CheckPlanes();
		descriptionText.fontSize = height/21;
		priceText.fontSize = height/20;
		buyText.fontSize = height/20;
		planeText.fontSize = height/16;
		textPlane.fontSize = planeText.fontSize;
		textPrice.fontSize = priceText.fontSize;
		textAlert.fontSize = priceText.fontSize;
		_currentGUI = MainGUI.MainMenu;
		mainCamera.cullingMask	= guiLayer;
		mainCamera.GetComponent<Skybox>().enabled = false;
		managerAudio.PlayBackgroundMusic(Sound.MainMenu);
		Fade.StartAlphaFade(fadeColor,true,2.0f,0.2f);
		CheckSound();
		CheckEffect();
		}
	
	/// <summary>
	/// Moves the strip to the saved plane and shows its description, but only if that plane is
	/// owned. For a saved 1 or 2 that is not owned, the strip and text are left as they are. Then
	/// it sets each plane's image and unlock button from the stored unlocks, and hides the restore
	/// button when both planes are owned.
	/// </summary>
	void CheckPlanes()
	{
		switch(jetSelected)
		{
		case 1:
			if(hasFighter){
				scrollBox.position = new Vector3(-0.45f,0,0); 
				descriptionText.text = "BULLETS AND LIMITED MISSILES";
			}
			break;
		case 2:
			if(hasBomber){
				scrollBox.position = new Vector3(-0.9F,0,0); 
				descriptionText.text = "UNLIMITED BULLETS AND MISSILES";
			}
			break;
		default:
				scrollBox.position = new Vector3(0,0,0); 
				descriptionText.text = "BULLETS ONLY";
			break;
		}
		int unlockedCount = 0;
		if(hasFighter){
			unlockedCount++;
			fighterPlane.texture = fighterUnlocked;
			unlock1.enabled = false;
		}else{
			fighterPlane.texture = fighterLocked;
			unlock1.enabled = true;
		}
		if(hasBomber){
			unlockedCount++;
			bomberPlane.texture = bomber;
			unlock2.enabled = false;
		}
		else{
			bomberPlane.texture = bomberLocked;
			unlock2.enabled = true;
		}
		if(unlockedCount == 2){
			restoreButton.enabled = false;
		}
	}
	void CheckSound()
	{
		if(managerAudio.canPlaySound){
			sound.texture = onImage;
		}else
		{
			sound.texture = offImage;
		}
	}
	/// <summary>
	/// Resets the last missile time and starts from no launching. An owned fighter gets 20 missiles
	/// with the counter shown, and an owned bomber gets 10000 with the counter hidden. Stealth, or
	/// a plane that is not owned, hides both the icon and the counter. The count is written to
	/// _missileCount directly, so the missileCount setter's rules do not run here.
	/// </summary>
	public void CheckMissilePower(JetFighter fighter)
	{
		lastMissileFireTime	= 0;
		canLaunchMissile = false;
		switch(fighter)
		{
		case JetFighter.Stealth:
			canLaunchMissile = false;
			break;
		case JetFighter.Fighter:
			if(hasFighter){
			canLaunchMissile = true;
			missile.enabled = true;
			_missileCount = 20;
			Color temp = missile.color;
			temp.a = 1;
			missile.color = temp;
			missileCountText.enabled = true;
			}
			break;
		case JetFighter.Bomber:
			if(hasBomber){
			missile.enabled = true;
			canLaunchMissile = true;
			_missileCount = 10000;
			Color temp = missile.color;
			temp.a = 1;
			missile.color = temp;
			missileCountText.enabled = false;
			}
			break;
		}
		if(!canLaunchMissile){
			missile.enabled = false;
			missileCountText.enabled = false;
		}else{
			missileCountText.text = string.Empty + _missileCount;
		}
	}
	void CheckEffect()
	{
		if(managerAudio.canPlayFX){
			soundFX.texture = onImage;
		}else
		{
			soundFX.texture = offImage;
		}
	}
	
	int page = -1;
	public GUITexture missile;
	public GUITexture fire;
	public GUITexture pause;
	public GUITexture Quit;
	public GUITexture Resume;
	public GUITexture main_menu;
	public GUITexture play_again;
	public Texture onImage;
	public Texture offImage;
	public GUITexture sound;
	public GUITexture soundFX;
	public GUITexture setBack;
	public GUITexture moreApps;
	public GUITexture changePlane;
	public GUIText missileCountText;
	[HideInInspector]
	public float fireTime = 0;
	[HideInInspector]
	public float lastMissileFireTime = 0;
	bool canShowMovie = true;
	int touchID = -1;
	float comfortZone = 30f;
	/// <summary>
	/// Reads every touch this frame. A drag moves the strip at once, and an ended touch is tested
	/// against buttons and may choose a page. The later block eases the strip toward the chosen
	/// page.
	/// </summary>
	void Update()
	{
		bool canCheckInput = true;
		bool isSwiping = false;
		bool dropped = false;
		float currentXAxis = 0f;
		Vector3 tPos = scrollBox.position;
		foreach(Touch t in Input.touches){
			switch(t.phase){
				case TouchPhase.Began:
				if(touchID == -1){
					touchID = t.fingerId;
				}
				startPos = t.position;
					canScroll = false;
					break;
				case TouchPhase.Moved:
						if(_currentGUI == MainGUI.SelectPlane){
						// The strip moves by the finger's x delta times 0.1 times the frame time,
						// clamped to the range -0.9 to 0. For example, 200 px at 60 fps moves it
						// about 0.33.
						tPos.x += (t.deltaPosition.x * 0.1f) * Time.deltaTime ;
						tPos.x = Mathf.Clamp(tPos.x,-0.9f,0);
						scrollBox.position = tPos;
						}
					canScroll = false;
					
					break;
				// A release more than 30 px from the start counts as a drop. If the horizontal
				// distance is larger than the vertical, it is also a swipe. Example: start
				// (100,100) and end (40,110) give a distance of about 60.8, x of -60 and y of 10,
				// so this is a swipe to the next page.
				case TouchPhase.Ended:
				Vector3 endPos = t.position;
					if(_currentGUI == MainGUI.SelectPlane){
					float distance = Vector2.Distance(startPos,endPos);
					if(distance > comfortZone){
					dropped = true;
					currentXAxis = endPos.x - startPos.x;
					float yAx = endPos.y - startPos.y;
					if(Mathf.Abs(currentXAxis) > Mathf.Abs(yAx)){
					isSwiping = true;
						}
					}
					}
				// canScroll is a field, and it stays true after release while the select screen is
				// up, so easing goes on over the frames that follow until a new touch begins.
				if(currentUI == MainGUI.SelectPlane)
				{
					canScroll = true;
				}else{
					canScroll = false;
				}
					if(canCheckInput){
					CheckUI(t);
				}
					break;
				case TouchPhase.Canceled:
					break;
			}
		}
		// page starts from the saved plane each frame, a swipe moves it by one, and the result is
		// clamped to 0 to 2. A leftward swipe (negative x) goes to the next plane.
		if(canScroll){
		page = jetSelected;
			if(isSwiping){
				
				if(currentXAxis < 0){
					page++;
				}else
				{
					page--;
				}
				page = Mathf.Clamp(page,0,2);
			}else if(dropped){
				
				// A drag that is no swipe picks the page closest to where the strip was dropped, on
				// the frame the finger lifts. The cut-offs fall between the page positions 0, -0.45
				// and -0.9. On later frames the strip eases to the plane already chosen.
				if(tPos.x > -0.25f)
				{
					page = 0;
				}else if(tPos.x > -0.69f)
				{
					page = 1;
				}
				else
				{
					page = 2;
				}
			}
			// MoveTowards limits each frame's step to Time.deltaTime, so the strip eases toward
			// the page position at one unit per second.
			string text = string.Empty;
			switch(page)
			{
			case 0:
				scrollBox.position = Vector3.MoveTowards(tPos, new Vector3(0,tPos.y,tPos.z),Time.deltaTime);
				text = "BULLETS ONLY";
				break;
			case 1:
				scrollBox.position = Vector3.MoveTowards(tPos, new Vector3(-0.45f,tPos.y,tPos.z),Time.deltaTime);
				text = "BULLETS AND LIMITED MISSILES";
				break;
			default:
				scrollBox.position = Vector3.MoveTowards(tPos, new Vector3(-0.9f,tPos.y,tPos.z),Time.deltaTime);
				text = "UNLIMITED BULLETS AND MISSILES";
				break;
			}
				// A new page is saved and plays the swipe sound. The running typing coroutine is
				// stopped, and the new description is typed from the start.
				if(jetSelected != page)
				{
					jetSelected = page;
					PlayerPrefs.SetInt("plane",jetSelected);
					managerAudio.PlayEffect(SoundEffect.Swipe);
					canEdit = false;
				StopAllCoroutines();
				i = 0;
				canEdit = true;
				descriptionText.text = string.Empty;
				StartCoroutine(EditText(text.ToCharArray()));

				}
		}
		// Keeps jetSelected and page in step when no scrolling ran this frame.
		if(jetSelected != page)
		{
			jetSelected = page;
					PlayerPrefs.SetInt("plane",jetSelected);
		}
	}
	/// <summary>
	/// Tests only the buttons of the screen that is current when the touch ends. The first button
	/// hit wins, and any flag the next transition needs is set before currentUI changes.
	/// </summary>
	void CheckUI(Touch touch)
	{
		Vector2 pos = touch.position;
		switch(_currentGUI)
		{
		case MainGUI.MainMenu:

			if(play.HitTest(pos))
			{
				currentUI = MainGUI.SelectPlane;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(settings.HitTest(pos))
			{
				currentUI = MainGUI.Settings;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(moreApps.HitTest(pos))
			{
				Chartboost.showMoreApps();
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(leaderboard.HitTest(pos))
			{
				GoogleGPGS.Instance().ShowAllLeaderboards();
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			break;
		case MainGUI.SelectPlane:
			if(SPlay.HitTest(pos))
			{
				// Plane 0 can always be played. Plane 1 or 2 needs its unlock, or the alert
				// offering to buy it appears instead.
				if(jetSelected == 0 || (jetSelected == 1 && hasFighter) || (jetSelected == 2 && hasBomber))
				{
					currentUI = MainGUI.GameMenu;
					managerAudio.PlayEffect(SoundEffect.Button);
				}else {
					
					currentUI = MainGUI.PlaneAlert;
					managerAudio.PlayEffect(SoundEffect.Button);
				}
			}
			else if(!changingPlane &&SBack.HitTest(pos))
			{
				currentUI = MainGUI.MainMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(!_hasFighter && unlock1.HitTest(pos))
			{
				isOverMenu = false;
				chosenjet = JetFighter.Fighter;
				currentUI = MainGUI.PurchaseMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(!_hasBomber && unlock2.HitTest(pos))
			{
				isOverMenu = false;
				chosenjet = JetFighter.Bomber;
				currentUI = MainGUI.PurchaseMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(restoreButton.HitTest(pos))
			{
				if(hasBomber && hasFighter){
					return;
				}
				managerAudio.PlayEffect(SoundEffect.Button);
				SmartIAP.Instance().RestoreCompletedTransactions();
			}
			break;
		case MainGUI.Settings:
			if(sound.HitTest(pos)){
				managerAudio.canPlaySound = !managerAudio.canPlaySound;
				CheckSound();
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(soundFX.HitTest(pos)){
				managerAudio.canPlayFX = !managerAudio.canPlayFX;
				CheckEffect();
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(setBack.HitTest(pos))
			{
				currentUI = MainGUI.MainMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			break;
		case MainGUI.GameMenu:
			
			if(pause.HitTest(pos))
			{
				currentUI = MainGUI.Pause;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(canLaunchMissile && missile.HitTest(pos)){
				// Missiles need more than 0.7 s since lastMissileFireTime, and bullets need more
				// than 0.15 s since fireTime. For example, with a last bullet at 10.00, a touch at
				// 10.10 is ignored and one at 10.20 fires.
				if(Time.time - lastMissileFireTime > 0.7f){
					managerEnemy.LaunchMissile();
				}
			}else if(fire.HitTest(pos)){
				float time = Time.time;
				if(time - fireTime > 0.15f){
					fireTime = time;
					managerEnemy.SpawnBullet();
				    managerAudio.PlayEffect(SoundEffect.Fire);
				}
			}
			
			break;
		case MainGUI.Pause:
			// Turns off player collision and stops the game. goingFromGame makes the MainMenu
			// transition hide the game panels and switch culling back.
			if(Quit.HitTest(pos))
			{
				goingFromGame = true;
			    player.candetectCollision = false;
				currentUI = MainGUI.MainMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
				managerGame.StopGame();
			}else if(Resume.HitTest(pos))
			{
				resuming = true;
				currentUI = MainGUI.GameMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			else if(changePlane.HitTest(pos))
			{
				changingPlane = true;
				currentUI = MainGUI.SelectPlane;
				managerAudio.PlayEffect(SoundEffect.Button);
				
			}
			break;
		case MainGUI.GameOver:
			if(main_menu.HitTest(pos))
			{
				goingFromGame = true;
				managerAudio.PlayEffect(SoundEffect.Button);
				currentUI = MainGUI.MainMenu;
				managerGame.StopGame();
			}else if(play_again.HitTest(pos)){
				replaying = true;
				managerGame.StopGame();
				managerAudio.PlayEffect(SoundEffect.Button);
				currentUI = MainGUI.GameMenu;
				managerGame.StartGame();
			}
			else if(getMoreLives.HitTest(pos)){
				chosenjet = JetFighter.Stealth;
				isOverMenu = true;
				currentUI = MainGUI.PurchaseMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			break;
		case MainGUI.CongratsMenu:
			if(continueButton.HitTest(pos)){
				continuing = true;
				currentUI = MainGUI.GameMenu;
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			break;
		case MainGUI.PurchaseMenu:
			print("inside main menu ");
			// "Yes" only starts the purchase and leaves the panel up. "No" sets cancelledPurchase,
			// so the destination screen hides the purchase panel, and isOverMenu picks that
			// destination.
			if(yes.HitTest(pos))
			{	
				cancelledPurchase = false;
				switch(chosenjet)
				{
				case JetFighter.Bomber: 
					SmartIAP.Instance().Purchase("com.inapp.top");
					break;
				case JetFighter.Fighter:
					SmartIAP.Instance().Purchase("com.inapp.medium");
					break;
				case JetFighter.Stealth:
					SmartIAP.Instance().Purchase("com.inapp.moreliv");
					break;
				}
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(no.HitTest(pos))
			{
				cancelledPurchase = true;
				if(isOverMenu){
					isOverMenu = false;
					currentUI = MainGUI.GameOver;
				}else{
					currentUI = MainGUI.SelectPlane;
				}
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			break;
		case MainGUI.PlaneAlert:
			print("inside pause ");
			// Returning to selection relies on alertShown, set when the alert opened, to hide the
			// alert panel.
			if(useButton.HitTest(pos)){
				currentUI = MainGUI.SelectPlane;
				managerAudio.PlayEffect(SoundEffect.Button);
			}else if(unlock2Button.HitTest(pos))
			{
				switch((JetFighter)jetSelected)
				{
				case JetFighter.Bomber: 
					SmartIAP.Instance().Purchase("com.inapp.top");
					break;
				case JetFighter.Fighter:
					SmartIAP.Instance().Purchase("com.inapp.medium");
					break;
				}
				managerAudio.PlayEffect(SoundEffect.Button);
			}
			break;
		}
		
	}
	/// <summary>
	/// Only writes the score and leaderboard ID to the log.
	/// </summary>
	private void ReportScore (long score, string leaderboardID) {
		Debug.Log ("Reporting score " + score + " on leaderboard " + leaderboardID);
	}
	
	public GUITexture play;
	public GUITexture settings;
	public GUITexture SBack;
	public GUITexture SPlay;
	public GUIText priceText;
	public GUIText planeText;
	public GUIText buyText;
	public GUIText textPlane;
	public GUIText textPrice;
	public GUIText textAlert;
	public Transform scrollBox;
	public GUITexture unlock1;
	public GUITexture unlock2;
	public GUITexture fighterPlane;
	public GUITexture bomberPlane;
	public GUITexture restoreButton;
	public CharacterAnimator charAnim;
	public GUITexture counter;
	public GUITexture continueButton;
	public GUITexture levelCounter;
	public GUITexture getMoreLives;
	public Texture[] congratsImages;
	public Texture[] timerImages;
	public GUITexture yes;
	public GUITexture no;
	public GUITexture leaderboard;
	public GUITexture useButton;
	public GUITexture unlock2Button;
	public GUIText descriptionText;
	Vector2 startPos;
	Vector2 endPos;
	
/// <summary>
/// Calls SetActive on the object and on every descendant, so children that were switched off on
/// their own are switched on again with their parent.
/// </summary>
void ActivateChildren(GameObject g,bool a){
		g.SetActive(a);
		foreach(Transform child in g.transform){
		ActivateChildren(child.gameObject,a);
		}
	}
	

	public JetControl player;
	int height;
}
