/*
 * Turns touches and the Cancel button into game actions by reading and writing the state strings
 * on Constants.Game each frame. During play a tap is ray cast against touchInputMask: hits on
 * pause and map buttons act as buttons, and other taps are projected onto the ground plane, move
 * this pointer object there and call RunToTarget on the sheepdog. While a pause state is active
 * only the resume and quit buttons respond, and on menu screens the tapped collider's tag chooses
 * the next state.
 */
using UnityEngine;

public class Controls : MonoBehaviour {
		
	private GameObject Sheepdog;
	public GameObject CameraObj;
	public GameObject NoTouchIconObj;
	private AudioSource SelectTapField;
	private tk2dSpriteAnimator anim;
	/// <summary>
	/// Set to 1 on each ground tap and run down at one per second; a second tap while it is above
	/// 0.75, within a quarter second, calls RunToTarget(true).
	/// </summary>
	private float pointerAnimTimeout;
	
	/// <summary>
	/// Limits every touch ray cast to these layers, so only colliders on them count as buttons.
	/// </summary>
	public LayerMask touchInputMask;
	
	private int oldTouch;
	
	void Start() {
		anim = GetComponent<tk2dSpriteAnimator>();
		SelectTapField = GetComponent<AudioSource>();
	}

	void Update() {
		
		// Pointer Animation Timeout
		if(pointerAnimTimeout > 0.0f)
		{
			pointerAnimTimeout -= 1.0f*Time.deltaTime;
		}
		
		// Find the sheepdog on level load
		if(Constants.Game.state == "loadingtutorial" || Constants.Game.state == "fadetolevel")
		{
			// Dropped while a new level loads, so the next playing frame looks up the new sheepdog
			// instead of keeping the old reference.
			Sheepdog = null;
		}
			
		if(Constants.Game.state == "playing" || Constants.Game.state == "tutorialplaying")
		{
			if(Sheepdog == null)
			{
				Sheepdog = GameObject.FindGameObjectWithTag ("sheepdog");
			}
		}
		
		// Pause Controls while playing
		if(Constants.Game.state == "playing" || Constants.Game.state == "tutorialplaying" || Constants.Game.state == "tutorialpaused" || Constants.Game.state == "tutorialidle" || Constants.Game.state == "tutorialgoal" || Constants.Game.state == "tutorialcontinue")
		{
			// Cancel pauses only from an unpaused game with the map closed.
			if(Constants.Game.pauseState == "none" && Constants.Game.mapOn == false)
			{
				if(Input.GetButtonDown("Cancel"))
				{
					Constants.Game.pauseState = "playingfadepaused";
				}
			}
		}
		
		// Only accept active-level touch controls if no pause state is on!
		if(Constants.Game.pauseState == "none")
		{
			// On a game touch click, set the Instruction Pointer there, and send the sheepdog there (as long as the sheepdog is on and the map is off)
			if(Constants.Game.state == "playing" || Constants.Game.state == "tutorialplaying" || Constants.Game.state == "tutorialpaused" || Constants.Game.state == "tutorialidle" || Constants.Game.state == "tutorialgoal" || Constants.Game.state == "tutorialcontinue")
			{
				if(Input.touchCount > 0)
				{
					for(int i = 0; i < Input.touchCount; i++)
					{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						{
							Ray touchRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
							RaycastHit touchHit;
							
							if(Physics.Raycast(touchRay, out touchHit, Mathf.Infinity, touchInputMask))
							{
								// Pause and map buttons are consumed with continue so the tap does
								// not also move the dog; the map buttons act in the loop further
								// down.
								if(touchHit.collider.gameObject.tag == "buttonpresspause" || touchHit.collider.gameObject.tag == "buttonpressmaptogame" || touchHit.collider.gameObject.tag == "buttonpressgametomap")
								{
									if(touchHit.collider.gameObject.tag == "buttonpresspause" && Constants.Game.mapOn == false)
									{
										Constants.Game.SelectTapLeaf.Play();
										Constants.Game.pauseState = "playingfadepaused";
									}
									continue;
								}
							}
							// In the tutorial a tap while paused only resumes it, and in
							// "tutorialidle" taps are ignored.
							if(Constants.Game.state == "tutorialpaused")
							{
								Constants.Game.state = "tutorialcontinue";
								Constants.Game.SelectTapLeaf.Play();
							}
							else if(Constants.Game.state != "tutorialidle")
							{
								if(Constants.Game.mapOn == false)
								{
									float intersection = 0.0f;
									// Projects the tap onto the horizontal plane through the
									// origin to get a world point on the ground.
									Plane plane = new Plane(Vector3.up, new Vector3(0.0f,0.0f,0.0f));
									if(plane.Raycast(touchRay, out intersection))
									{
										transform.position = touchRay.GetPoint(intersection);
									}
									if(pointerAnimTimeout > 0.75f)
									{
										Sheepdog.GetComponent<Sheepdog>().RunToTarget(true);
									}
									else
									{
										Sheepdog.GetComponent<Sheepdog>().RunToTarget(false);
									}
									SelectTapField.Play();
									pointerAnimTimeout = 1.0f;
									
									// Restarts the pointer animation from its first frame if it is
									// still running.
									if(anim.Playing)
									{
										anim.PlayFromFrame(0);
									}
									else
									{
										anim.Play("Pointer");
									}
								}
								else
								{
									// With the map open, ground taps only show the no-touch icon.
									NoTouchIconObj.GetComponent<NoTouchIcon>().Show();
								}
							}
						}
					}
				}
			}
			// While playing, toggle between the map and the game.
			if(Constants.Game.state == "playing")
			{
				// A second pass over the same touches toggles the map; it runs only in "playing",
				// so tutorial states cannot open it.
				if(Input.touchCount > 0)
				{
					for(int i = 0; i < Input.touchCount; i++)
					{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						{
							Ray touchRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
							RaycastHit touchHit;
						
							if(Physics.Raycast(touchRay, out touchHit, Mathf.Infinity, touchInputMask))
							{
								if(touchHit.collider.gameObject.tag == "buttonpressgametomap")
								{
									Constants.Game.SelectTapLeaf.Play();
									Constants.Game.mapOn = true;
								}
								else if(touchHit.collider.gameObject.tag == "buttonpressmaptogame")
								{
									Constants.Game.SelectTapLeaf.Play();
									Constants.Game.mapOn = false;
								}
							}
						}
					}	
				}
			}
			// Any new touch on the preview returns to the level select screen.
			if(Constants.Game.state == "levelselectpreview")
			{
				if(Input.touchCount > 0)
				{
					for(int i = 0; i < Input.touchCount; i++)
					{
						if(Input.GetTouch(i).phase == TouchPhase.Began)
						{
							Constants.Game.SelectTapLeaf.Play();
							Constants.Game.fadeTimer = 1.0f;
							Constants.Game.state = "levelselect";
						}
					}
				}
			}
		}
		else
		{
			// While paused, only the resume and quit overlay buttons respond.
			if(Input.touchCount > 0)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						Ray touchRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
						RaycastHit touchHit;
						
						if(Physics.Raycast(touchRay, out touchHit, Mathf.Infinity, touchInputMask))
						{
							switch(touchHit.collider.gameObject.tag)
							{
							case "buttonpauseresume" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.pauseState = "pausedfadeplaying";
								break;
							
							case "buttonquitplay" :
								// fadeplayingout counts this down to fade the screen before
								// leaving the level.
								Constants.Game.fadeTimer = 1.0f;
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.pauseState = "fadeplayingout";
								break;
							
							default :
								break;
							}
						}
					}
				}
			}
		}
		
		// Only accept scoreboard touch controls if that screen is up!
		if(Constants.Game.state == "scoreboardcontinue" || Constants.Game.state == "titlemenuactive" || Constants.Game.state == "systemmenu" || Constants.Game.state == "levelselect")
		{
			// Each case below matches the tapped collider's tag on whichever of these four screens
			// is up.
			if(Input.touchCount > 0)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					if(Input.GetTouch(i).phase == TouchPhase.Began)
					{
						Ray touchRay = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
						RaycastHit touchHit;
						
						if(Physics.Raycast(touchRay, out touchHit, Mathf.Infinity, touchInputMask))
						{
							switch(touchHit.collider.gameObject.tag)
							{
							case "buttonnextpress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.state = "scoreboardfadelevelselect";
								break;
							
							case "buttonreplaypress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.state = "scoreboardfadereplay";
								break;
							case "buttonsystemmenupress" : // button used in both the score board and level select screen
								Constants.Game.SelectTapLeaf.Play();
								// The first check changes state, so the second cannot also fire
								// for the same tap.
								if(Constants.Game.state == "scoreboardcontinue")
								{
									Constants.Game.state = "scoreboardfadesystemmenu";
								}
								if(Constants.Game.state == "levelselect")
								{
									Constants.Game.state = "levelselectfadesystemmenu";
								}
								break;
								
							case "buttonplaypress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.BlurShowInfo.StartScrolling();
								Constants.Game.state = "titlemenufadesystemmenu";
								break;
						
							case "buttonplaystartpress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.state = "playing";
								break;
								
							case "buttonstartgamepress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.state = "systemmenufadeplaygame";
								break;
								
							case "buttonreplaylevelspress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.state = "systemmenufadelevelselect";
								break;
								
							case "buttonexitgamepress" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.state = "systemmenufadeexitgame";
								break;
								
							case "buttonlevelselect" :
								SelectTapField.Play();
								// Reads the level number from the LevelSelectLocked on the
								// button's parent; this only sets currentLevel, and the confirm
								// button starts the load.
								Constants.Game.currentLevel = touchHit.collider.gameObject.transform.parent.gameObject.GetComponent<LevelSelectLocked>().level;
								break;
								
							case "buttonlevelconfirm" :
								Constants.Game.SelectTapLeaf.Play();
								// Sets the timer the next fade state counts down; without it that
								// state would start from whatever fadeTimer was left at.
								Constants.Game.fadeTimer = 1.0f;
								Constants.Game.state = "levelselectfadelevel";
								break;
								
							case "buttonpresslevelpreview" :
								Constants.Game.SelectTapLeaf.Play();
								Constants.Game.fadeTimer = 1.0f;
								Constants.Game.state = "levelselectfadepreview";
								break;
							
							default :
								break;
							}
						}
					}
				}
			}
		}	
	}
}
