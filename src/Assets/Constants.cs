/*
 * Runs the whole game flow from one persistent object whose string field state is advanced once
 * per frame by Update, while Controls and other scripts write new state values to start
 * transitions. A level is loaded additively by the name "Level" plus currentLevel, its tagged
 * placeholder objects are swapped for prefab instances, and an ad slot, a pause and a fade follow
 * before play begins. Completion, game over and quitting pass through DestroyLevel and timed
 * sweeps of FadeObj driven by fadeTimer. A second switch on pauseState runs alongside, fading an
 * overlay and freezing Time.timeScale.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Game is the instance other scripts reach, as in Constants.Game.state; a later duplicate destroys
/// its own object in Awake.
/// </summary>
public class Constants : MonoBehaviour {
	public static Constants Game = null;
	/// <summary>
	/// Set true by a caller before entering "loading" to request a scene load; Update clears it
	/// once the async load is done, which lets level setup run.
	/// </summary>
	public bool loadingLevel;
	public GameObject SheepAsset;
	public GameObject SheepdogAsset;
	public GameObject CowAsset;
	public GameObject BoneAsset;
	public GameObject BonusOrPenaltyObj;
	public GameObject TimeCounterObj;
	public GameObject BlurShowObj;
	public GameObject TutorialObj;
	public AudioSource SelectTapLeaf;
	public string state;
	public string pauseState;
	public bool mapOn;
	public int currentLevel;
	private GameObject SheepdogObj;
	public GameObject FadeObj;
	public GameObject FadePauseObj;
	public BlurShow BlurShowInfo;
	public Vector3 mapCameraPoint;
	private Quaternion assetOrientation;
	public float fadeTimer;
	private float fadePaused;
	private Color fadeColor;
	public GameObject StartTextObj;
	/// <summary>
	/// Keeps LoadSceneAsync from being started again while loadingLevel stays true over several
	/// frames.
	/// </summary>
	private bool LoadLevel;
	private AsyncOperation async;
	/// <summary>
	/// Index into playAd, advanced once per level start and wrapped back to 0 after 3.
	/// </summary>
	private int currentPlayAd;
	/// <summary>
	/// Ad slot used for each level start in turn; an entry of "none" shows nothing, so with these
	/// four entries every second level start shows an ad.
	/// </summary>
	public string[] playAd = new string[] {"none","video","none","video8"};
	/// <summary>
	/// Indexed by level number; Start fills only 1 to 24, with true meaning locked.
	/// </summary>
	public bool[] isLocked = new bool[25];
	/// <summary>
	/// Starting timer value in seconds per level, copied into TimeCounter when the level is set up.
	/// </summary>
	public float[] levelTimeStart = new float[25];
	
	// THE AWAKE IS ONLY USED TO CREATE THE GAME INSTANCE
	// THIS IS USED TO ENSURE ONLY ONE EXISTS. 
	// THE ELSE ONE IS USED TO DESTROY IT IF IT IS NOT THE FIRST ONE. A PRECAUTIONARY IF YOU LIKE
	void Awake()
	{
		if(Game == null)
		{
			Game = this;
		}
		else if(Game != this)
		{
			Destroy (gameObject);
		}
		// Keeps the object across scene changes; levels are added and removed additively around
		// it.
		DontDestroyOnLoad(gameObject);
	}
	
	// Use this for initialization
	void Start () {

		// Initialize Levels 1 to 9 as Unlocked, the rest as Locked
		isLocked[1] = false; //isLocked true means locked, false means unlocked
		isLocked[2] = false;
		isLocked[3] = false;
		isLocked[4] = false;
		isLocked[5] = false;
		isLocked[6] = false;
		isLocked[7] = false;
		isLocked[8] = false;
		isLocked[9] = false;
		isLocked[10] = true;
		isLocked[11] = true;
		isLocked[12] = true;
		isLocked[13] = true;
		isLocked[14] = true;
		isLocked[15] = true;
		isLocked[16] = true;
		isLocked[17] = true;
		isLocked[18] = true;
		isLocked[19] = true;
		isLocked[20] = true;
		isLocked[21] = true;
		isLocked[22] = true;
		isLocked[23] = true;
		isLocked[24] = true;
		
		// Level Times
		levelTimeStart[1] = 60.0f;
		levelTimeStart[2] = 120.0f;
		levelTimeStart[3] = 80.0f;
		levelTimeStart[4] = 70.0f;
		levelTimeStart[5] = 50.0f;
		levelTimeStart[6] = 90.0f;
		levelTimeStart[7] = 70.0f;
		levelTimeStart[8] = 80.0f;
		levelTimeStart[9] = 50.0f;
		levelTimeStart[10] = 0.0f;
		levelTimeStart[11] = 0.0f;
		levelTimeStart[12] = 0.0f;
		levelTimeStart[13] = 0.0f;
		levelTimeStart[14] = 0.0f;
		levelTimeStart[15] = 0.0f;
		levelTimeStart[16] = 0.0f;
		levelTimeStart[17] = 0.0f;
		levelTimeStart[18] = 0.0f;
		levelTimeStart[19] = 0.0f;
		levelTimeStart[20] = 0.0f;
		levelTimeStart[21] = 0.0f;
		levelTimeStart[22] = 0.0f;
		levelTimeStart[23] = 0.0f;
		levelTimeStart[24] = 0.0f;
		
		// Every spawned dog, sheep, cow and bone gets this 45 degree tilt about the x axis instead
		// of its placeholder's rotation.
		assetOrientation = Quaternion.Euler(45.0f,0.0f,0.0f);
		
		// BlurShowObj must be assigned in the scene, since its BlurShow is fetched here and used
		// later by the system menu states.
		BlurShowInfo = BlurShowObj.GetComponent<BlurShow>();
		
		// The Startup State
		state = "titlecreditsfademenu";
		
		pauseState = "none";
		
		// The tap sound is the AudioSource on this object; Controls plays it through
		// Constants.Game.
		SelectTapLeaf = GetComponent<AudioSource>();
		
		currentPlayAd = 0;

	}
	
	// Update is called once per frame
	void Update () {
		
		// Each case is one step of the flow; most count fadeTimer down and move on once it crosses
		// a threshold, so the value set on entry decides how long a step lasts.
		switch (state) {
		
			// Wait for a level Manager to stop loading
		case "loading" :
			
			if(loadingLevel)
			{
				if(!LoadLevel)
				{
					LoadLevel = true;
					loadingLevel = true;
					// The scene name comes from the level number, e.g. currentLevel 3 loads
					// "Level3", added beside the scenes already open.
					async = SceneManager.LoadSceneAsync("Level" + currentLevel, LoadSceneMode.Additive);
				}
				
				// Polled each frame; once done, both flags clear and the setup block below runs in
				// the same frame.
				if(async.isDone)
				{
					loadingLevel = false;
					LoadLevel = false;
				}
			}
			// Also taken at once if loadingLevel was already false on entering this state, in
			// which case no scene is loaded.
			if(loadingLevel == false)
			{
				// Start the level timer
				TimeCounterObj.GetComponent<TimeCounter>().currentLevelTimerSeconds = levelTimeStart[currentLevel];
				
				//Instantiate the player in model view
				GameObject SheepdogModel = GameObject.FindGameObjectWithTag("level sheepdog");
				// The placeholder only marks a position; the prefab is spawned there and the
				// placeholder removed, and the same swap repeats for sheep, cows and bones.
				Instantiate(SheepdogAsset,SheepdogModel.transform.position, assetOrientation);
				Destroy(SheepdogModel);
				
				// Set sheep to appropriate level
				GameObject[] currentSheepLeft = GameObject.FindGameObjectsWithTag ("level sheep");
				foreach(GameObject sheep in currentSheepLeft)
				{
					Instantiate(SheepAsset,sheep.transform.position, assetOrientation);
					Destroy(sheep);
				}
				
				// Set cows to appropriate level
				GameObject[] currentCowsLeft = GameObject.FindGameObjectsWithTag ("level cow");
				foreach(GameObject cow in currentCowsLeft)
				{
					Instantiate(CowAsset,cow.transform.position, assetOrientation);
					Destroy(cow);
				}
				
				// Set bones to appropriate level
				GameObject[] currentBonesLeft = GameObject.FindGameObjectsWithTag ("level bone");
				foreach(GameObject bone in currentBonesLeft)
				{
					Instantiate(BoneAsset,bone.transform.position, assetOrientation);
					Destroy(bone);
				}
				
				// Find the sheepdog instance
				SheepdogObj = GameObject.FindGameObjectWithTag ("sheepdog");
				
				// The map starts out off
				mapOn = false;
				// The map camera target comes from the loaded level and is destroyed again in
				// DestroyLevel.
				mapCameraPoint = GameObject.FindGameObjectWithTag("mapcamerapoint").GetComponent<Transform>().position;

				// Fade in to game
				fadeTimer = 1.0f;
				// One second of wait before the ad slot.
				state = "adlevelstart";
			}
			break;
		
		case "adlevelstart" :
			fadeTimer -= Time.deltaTime;
			if(fadeTimer < 0.0f)
			{
				if(playAd[currentPlayAd] != "none")
				{		
					// Shows the ad for this slot; the rotation below advances whether or not one
					// was shown.
					Advertisement.Show(playAd[currentPlayAd]);
				}
				currentPlayAd++;
				
				if(currentPlayAd > 3)
				{
					currentPlayAd = 0;
				}
				fadeTimer = 1.0f;
				state = "adlevelfinished";
				
			}
			break;
			
		case "adlevelfinished" :
			fadeTimer -= Time.deltaTime;
			// Waits at least one second and until no ad is on screen.
			if(fadeTimer < 0.0f && Advertisement.isShowing == false)
			{
				fadeTimer = 1.0f;
				state = "pausebeforelevel";
			}
			break;
			
		case "pausebeforelevel" :
			fadeTimer -= Time.deltaTime;
			if(fadeTimer < 0.0f)
			{
				// Starts a three second fade: alpha follows fadeTimer - 1 while the timer falls
				// from 2 to 1, e.g. 1.5 gives alpha 0.5, then stays 0 until the timer passes -1.
				fadeTimer = 2.0f;
				state = "fadetolevel";
			}
			break;
			
		case "fadetolevel" : 
			if(fadeTimer > -1.0f)
			{
				fadeTimer -= Time.deltaTime;
				if(fadeTimer > 2.0f)
				{
					FadeObj.transform.localPosition = new Vector3(-80.0f,0.0f,0.0f);
				}
				
				FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
				
				if(fadeTimer > 1.0f && fadeTimer < 2.0f)
				{
					FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,fadeTimer - 1.0f);
				}
				
				if(fadeTimer < 1.0f)
				{
					FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,0.0f);
				}
			}
			else
			{
				// Play starts only after the cover is transparent and one more second has run.
				StartTextObj.GetComponent<StartText>().StartAnim();
				state = "playing";
			}
		break;
		
			// Make it play the complete animation, at a timeout make the "Fade" Object go from right to left and fade in.
			// Then when at the left, switch the level
		case "levelcomplete" :
		// SetLevelComplete and SetGameOver enter here with fadeTimer 6: the cover stays parked at
		// the right for five seconds, sweeps across over the last second, then the level is torn
		// down.
		case "gameover" :
			mapOn = false;
			
			fadeTimer -= Time.deltaTime;
			
			FadeOutAcross();
				
			if(fadeTimer < 0.0f)
			{
				// Runs once, since the state changes in the same step.
				DestroyLevel();
				
				fadeTimer = 1.0f;
				state = "waitforscoreboard";
			}
		break;
		
		case "waitforscoreboard" :
			fadeTimer -= Time.deltaTime;
			if(fadeTimer < 0.0f)
			{
				fadeTimer = 1.0f;
				state = "waitfadescoreboard";
			}
		break;
		
		case "waitfadescoreboard" : 
			// Double rate: the one second set above gives a half second sweep that uncovers the
			// scoreboard.
			fadeTimer -= Time.deltaTime*2.0f;
			FadeInAcross();
			if(fadeTimer < 0.0f)
			{
				fadeTimer = 1.0f;
				state = "scoreboard";
			}
		break;
		
		case "scoreboardfadereplay" :
		case "levelselectfadelevel" :
		case "scoreboardfadesystemmenu" :
			
			// These exits count down whatever fadeTimer was left at, 1 from the scoreboard and
			// level select states, giving a half second sweep.
			fadeTimer -= Time.deltaTime*2.0f;
			FadeOutAcross();
			
			if(fadeTimer < 0)
			{
				if(state == "scoreboardfadereplay" || state == "levelselectfadelevel")
				{
					fadeTimer = 6.0f; //give buffer time for the level manager to be instantiated
					// Requests a fresh load of currentLevel; for a replay that is the level just
					// played.
					loadingLevel = true;
					state = "loading";
				}
				
				if(state == "scoreboardfadesystemmenu")
				{
					state = "systemmenuload";
				}
			}
			break;		

		case "levelselectfadein" :
			// Cleared on every frame of the fade, so no level stays chosen until a level button is
			// tapped.
			currentLevel = 0;
			// Entered with fadeTimer 4: at double rate the cover holds for 1.5 seconds, then
			// sweeps over 0.5 seconds.
			fadeTimer -= Time.deltaTime*2.0f;
			FadeInAcross();
			if(fadeTimer < 0.0f)
			{
				state = "levelselect";
				fadeTimer = 1.0f;
			}
			break;
			
		case "levelselectfadesystemmenu" : 
			fadeTimer -= Time.deltaTime*2.0f;
			FadeOutAcross();
			if(fadeTimer < 0.0f)
			{
				state = "systemmenuload";
			}
			break;
		
		case "scoreboardfadelevelselect" :
			fadeTimer -= Time.deltaTime*2.0f;
			FadeOutAcross();
			if(fadeTimer < 0.0f)
			{
				fadeTimer = 4.0f;
				state = "levelselectfadein";
			}
			break;
	
		case "systemmenufadelevelselect" :
			fadeTimer -= Time.deltaTime*2.0f;
			FadeOutAcross();
			if(fadeTimer < 0.0f)
			{
				fadeTimer = 4.0f;
				state = "levelselectfadein";
			}
			break;
			
		case "systemmenufadeplaygame" :
			fadeTimer -= Time.deltaTime*2.0f;
			FadeOutAcross();
			if(fadeTimer < 0.0f)
			{
				state = "loadingtutorial";
				// Hands over to Tutorial through its fields; "loadingtutorial" has no case of its
				// own here and falls to default.
				TutorialObj.GetComponent<Tutorial>().tutorialstate = "loadingtutorial1";
				TutorialObj.GetComponent<Tutorial>().loadingLevel = true;
				TutorialObj.GetComponent<Tutorial>().tutorialOn = true;
				fadeTimer = 4.0f;
			}
			break;
			
		case "systemmenufadeexitgame" :
			fadeTimer -= Time.deltaTime*2.0f;
			FadeObj.transform.localPosition = new Vector3(-80.0f,0.0f,0.0f);
			// Alpha rises as 1 - fadeTimer, from 0 to 1 over half a second, covering the screen.
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f-fadeTimer);
			if(fadeTimer < 0.0f)
			{
				fadeTimer = 1.0f;
				state = "quitgame";
			}
			break;
			
		case "quitgame" :
			// A further half second with the screen covered before Application.Quit.
			if(fadeTimer > 0.0f)
			{
				fadeTimer -= Time.deltaTime*2.0f;
			}
			else
			{
				Application.Quit();
			}
			break;
		
		// loads the saved data and moves on to the title menu
		case "titlecreditsfademenu" :
			// Runs only on the first frame: saved data is loaded through UserLoadSave on this
			// object, then the title menu fades in.
			state = "titlemenuload";
			fadeTimer = 1.5f;
			GetComponent<UserLoadSave>().Load();
		break;
		
		// loads and fades in the title menu
		case "titlemenuload" :
		case "systemmenuload" :
			if(state == "titlemenuload")
			{
				state = "titlemenufadein";
				// At half rate a start of 3 holds the cover for 4 seconds, sweeps over 2, then
				// waits 2 more until the timer passes -1.
				fadeTimer = 3.0f;
			}
			else
			{
				// At double rate, 5 gives a 2 second hold, a half second sweep and a half second
				// wait before the system menu.
				fadeTimer = 5.0f;
				state = "systemmenufadein";
				BlurShowInfo.StartScrolling();
			}
			break;
		
		case "titlemenufadein" :
			fadeTimer -= Time.deltaTime*0.5f;
			FadeInAcross();
			
			if(fadeTimer < -1.0f)
			{
				fadeTimer = 1.0f;
				state = "titlemenuactive";
			}
			break;
			
		case "systemmenufadein" :
			fadeTimer -= Time.deltaTime*2.0f;
			FadeInAcross();
			
			if(fadeTimer < -1.0f)
			{
				fadeTimer = 1.0f;
				state = "systemmenu";
			}
			break;
			
		case "levelselectfadepreview" :
			// Controls sets fadeTimer to 1 first, so the preview opens after one second.
			fadeTimer -= Time.deltaTime;
			if(fadeTimer < 0.0f)
			{
				state = "levelselectpreview";
			}
			break;
			
			// Do nothing. Wait for the dog to die
		case "dogdeath" :
		default :
				break;
		}
		
		// Runs every frame after the main switch; while timeScale is 0, Time.deltaTime is 0 too,
		// so timed states above hold still during a pause.
		switch (pauseState) {
		case "playingfadepaused" :
			// Overlay alpha climbs at 2 per second and is capped at 0.5, reached after a quarter
			// second.
			fadePaused += Time.deltaTime*2.0f;
			if(fadePaused > 0.5f)
			{
				fadePaused = 0.5f;
				pauseState = "paused";
			}
			FadePauseObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,fadePaused);
			break;
		
		case "paused" :
			Time.timeScale = 0.0f;
			break;
			
		case "pausedfadeplaying" :
			// timeScale is restored first, because at 0 deltaTime would stay 0 and the overlay
			// could never fade out.
			Time.timeScale = 1.0f;
			fadePaused -= Time.deltaTime*2.0f;
			FadePauseObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,fadePaused);
			if(fadePaused < 0.0f)
			{
				fadePaused = 0.0f;
				pauseState = "none";
			}
			break;
		
		case "fadeplayingout" :
			Time.timeScale = 1.0f;
			// Controls sets fadeTimer to 1 before this, so the cover fades in over half a second
			// with the game clock running again.
			fadeTimer -= Time.deltaTime*2.0f;
				
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f-fadeTimer);

			if(fadeTimer < 0.0f)
			{
				fadePaused = 0.0f;
				FadePauseObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,fadePaused);
				
				// Tears down either the normal level or the tutorial's level, then clears the
				// tutorial flag and returns to the system menu.
				if(TutorialObj.GetComponent<Tutorial>().tutorialOn == false)
				{
					DestroyLevel();
				}
				else
				{
					TutorialObj.GetComponent<Tutorial>().DestroyLevel(TutorialObj.GetComponent<Tutorial>().tutorialToUnload);
				}
				pauseState ="none";
				TutorialObj.GetComponent<Tutorial>().tutorialOn = false;
				state = "systemmenuload";
			}
			break;
			
		default :
			break;
			
		}
		
	}
	
	 
	/// <summary>
	/// Moves the cover off to the right as fadeTimer falls: held opaque at x -120 above 1, then x =
	/// -120 + (1 - fadeTimer) * 1320, e.g. 0.5 gives 540, and parked transparent at 1240 once below
	/// 0.
	/// </summary>
	void FadeInAcross() 
	{
		if(fadeTimer > 1.0f)
		{
			FadeObj.transform.localPosition = new Vector3(-120.0f,0.0f,0.0f);
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		if(fadeTimer < 1.0f && fadeTimer > 0.0f)
		{
			FadeObj.transform.localPosition = new Vector3(-120.0f + (1.0f-fadeTimer)*1320.0f,0.0f,0.0f);
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		
		if(fadeTimer < 0.0f)
		{
			FadeObj.transform.localPosition = new Vector3(1240.0f,0.0f,0.0f);
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,0.0f);
		}
	}
	
	/// <summary>
	/// Reverse sweep: parked opaque at 1240 above 1, then x = -120 + fadeTimer * 1320, e.g. 0.25
	/// gives 210, and left at -120 over the view once below 0, where alpha is not changed.
	/// </summary>
	void FadeOutAcross() 
	{
		if(fadeTimer > 1.0f)
		{
			FadeObj.transform.localPosition = new Vector3(1240.0f,0.0f,0.0f);
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		if(fadeTimer < 1.0f && fadeTimer > 0.0f)
		{
			FadeObj.transform.localPosition = new Vector3(-120.0f + fadeTimer*1320.0f,0.0f,0.0f);
			FadeObj.GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		}
		
		if(fadeTimer < 0.0f)
		{
			FadeObj.transform.localPosition = new Vector3(-120.0f,0.0f,0.0f);
		}
	}
	
	/// <summary>
	/// Needs an object tagged "levelcomplete"; gives it a 4 second end timer and Update a 6 second
	/// run before teardown.
	/// </summary>
	public void SetLevelComplete()
	{
		mapOn = false;
		GameObject levelCompleteObj = GameObject.FindGameObjectWithTag("levelcomplete");
		levelCompleteObj.GetComponent<LevelComplete>().endTimer = 4.0f;
		fadeTimer = 6.0f;
		state = "levelcomplete";
	}
	
	/// <summary>
	/// Same timing as SetLevelComplete, using the object tagged "gameover".
	/// </summary>
	public void SetGameOver()
	{
		mapOn = false;
		GameObject gameoverObj = GameObject.FindGameObjectWithTag("gameover");
		gameoverObj.GetComponent<GameOver>().endTimer = 4.0f;
		fadeTimer = 6.0f;
		state = "gameover";
	}
	
	/// <summary>
	/// Removes spawned objects by their runtime tags, which differ from the "level ..." placeholder
	/// tags used at load, then unloads the scene for currentLevel, so currentLevel must still hold
	/// the level being closed.
	/// </summary>
	public void DestroyLevel()
	{
		// get sheep, cows, and bones and destroy them
		GameObject[] sheepObj = GameObject.FindGameObjectsWithTag("sheep");
		foreach(GameObject sheep in sheepObj)
		{
			Destroy(sheep);
		}
		GameObject[] cowObj = GameObject.FindGameObjectsWithTag("cow");
		foreach(GameObject cow in cowObj)
		{
			Destroy(cow);
		}
		GameObject[] boneObj = GameObject.FindGameObjectsWithTag("bone");
		foreach(GameObject bone in boneObj)
		{
			Destroy(bone);
		}
		
		// Destroy the Sheepdog and the Map Camera Point
		GameObject sheepdogObj = GameObject.FindGameObjectWithTag("sheepdog");
		if(sheepdogObj != null)
		{
			Destroy(sheepdogObj);
		}
		GameObject MapCameraPointObj = GameObject.FindGameObjectWithTag("mapcamerapoint");
		Destroy(MapCameraPointObj);
		
		SceneManager.UnloadSceneAsync("Level" + currentLevel);
	}
	
	/// <summary>
	/// Adds the given seconds to the running timer and shows the bonus notice, e.g. BonusTime(5)
	/// adds five seconds.
	/// </summary>
	public void BonusTime(int seconds)
	{
		BonusOrPenaltyObj.GetComponent<BonusOrPenalty>().BonusNotify(seconds);
		TimeCounterObj.GetComponent<TimeCounter>().levelTimerSeconds += seconds;
	}
	
	/// <summary>
	/// Fixed three second deduction; Cow calls it only while state is "playing".
	/// </summary>
	public void PenaltyTime()
	{
		BonusOrPenaltyObj.GetComponent<BonusOrPenalty>().PenaltyNotify();
		TimeCounterObj.GetComponent<TimeCounter>().levelTimerSeconds -= 3.0f;
	}
	
	/// <summary>
	/// Needs a level to have been set up so SheepdogObj is set.
	/// </summary>
	public void ResetCamera()
	{
		GetComponent<CameraControl>().ResetCamera(SheepdogObj.transform.position);
	}
}
