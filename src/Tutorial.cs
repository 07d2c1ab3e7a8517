/*
 * Runs a three-stage tutorial (walking, running, herding) as a string-keyed state machine advanced
 * once per frame in Update, handing control back and forth with the shared Constants.Game.state
 * string. Each stage additively loads its scene, swaps the scene's placeholder sheep and sheepdog
 * for prefabs, and hides its circle markers. It then shows a prompt, waits for tutorialcontinue,
 * fades a circle in so that circle's component can raise tutorialgoal, and fades the circle out.
 * Fade-in and fade-out states drive the shared Constants.Game.FadeObj sprite from
 * Constants.Game.fadeTimer, and each fade-out calls DestroyLevel before the next stage loads. The
 * run stage repeats until both run checks pass, and the herd stage ends by requesting
 * systemmenuload.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement; //need to use to load new scenes

public class Tutorial : MonoBehaviour {
	
	GameObject CameraObj;
	public GameObject TutorialTitleObj;
	public GameObject SheepAsset;
	public GameObject SheepdogAsset;
	GameObject SheepdogObj;
	
	GameObject assetSheepdogCircle1;
	GameObject assetSheepdogCircle2;
	GameObject assetSheepdogCircle3;
	GameObject assetSheepdogCircle4;
	GameObject assetSheepdogCircle5;
	GameObject assetSheepdogCircle6;
	GameObject assetSheepCircle1;
	GameObject assetSheepCircle2;
	GameObject assetSheepCircle3;

    /// <summary>
    /// Scene name of the stage last started loading; the fade-out states pass it to DestroyLevel so
    /// that exact scene is unloaded.
    /// </summary>
    public string tutorialToUnload;

    public bool tutorialOn;
	/// <summary>
	/// Current step of the state machine; Update sets it to the next step itself, starting from
	/// whichever loadingtutorial value it is given.
	/// </summary>
	public string tutorialstate;

	/// <summary>
	/// Checkbox sprites; Update's loop only reads indices 1 and 2, matching the two checks each
	/// stage awards.
	/// </summary>
	public GameObject[] CheckboxesObjs = new GameObject[3];
	bool[] tutorialPoint = new bool[3];

    GameObject FadeObj;
    /// <summary>
    /// Fade direction of the circle in FadeObj: 1 fades it in, -1 fades it out, 0 means no fade is
    /// in progress; steps that wait for a fade to end test for 0.
    /// </summary>
    int fadeInOut;

	Quaternion assetOrientation;

	/// <summary>
	/// Set true, together with Constants.Game.fadeTimer, to begin loading the stage named in
	/// tutorialstate; cleared once the scene has finished loading.
	/// </summary>
	public bool loadingLevel;
	/// <summary>
	/// Guards against starting the async load again on the frames spent waiting for it to finish.
	/// </summary>
	bool LoadLevel;

	/// <summary>
	/// Kept between frames because run4 first shows this text alone, then shows it again with the
	/// tap prompt once the circle has faded out.
	/// </summary>
	string tutorialRunPassText;
	bool hasRun;
	bool tutorialRunPass;

	AsyncOperation async;


	// Use this for initialization
	void Start () {
		// A 45 degree tilt about x, given to every sheep and sheepdog prefab spawned in place of
		// the scene placeholders.
		assetOrientation = Quaternion.Euler(45f, 0f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
		// Nothing, including the checkbox refresh, runs while the tutorial is off.
		if (tutorialOn) {

			switch (tutorialstate) {
			case "loadingtutorial1":
			case "loadingtutorial2":
			case "loadingtutorial3":

				GetComponent<Text> ().text = string.Empty;

				// Cancels any pending circle fade so FadingAsset is not called on a marker that
				// DestroyLevel has removed.
				FadeObj = null;
				fadeInOut = 0;

				if (loadingLevel) {
					// Runs on the first loading frame only; the later frames just poll async until
					// the load finishes.
					if (!LoadLevel) {
						LoadLevel = true;
						loadingLevel = true;

						if (tutorialstate == "loadingtutorial1") {
							async = SceneManager.LoadSceneAsync ("LevelTutorial1", LoadSceneMode.Additive);
							tutorialToUnload = "LevelTutorial1";
						}
						if (tutorialstate == "loadingtutorial2") {
							async = SceneManager.LoadSceneAsync ("LevelTutorial2", LoadSceneMode.Additive);
							tutorialToUnload = "LevelTutorial2";
						}
						if (tutorialstate == "loadingtutorial3") {
							async = SceneManager.LoadSceneAsync ("LevelTutorial3", LoadSceneMode.Additive);
							tutorialToUnload = "LevelTutorial3";
						}
					}
					// loadingLevel stays true until isDone, so the placeholder swap below waits
					// for the frame after the scene is fully loaded.
					if (async.isDone) {
						loadingLevel = false;
						LoadLevel = false;
					}


				} else {
					// Each placeholder is replaced by a prefab at the same position, using the
					// shared tilt, and the placeholder is destroyed.
					SheepdogObj = GameObject.FindGameObjectWithTag ("level sheepdog");
					Instantiate (SheepdogAsset, SheepdogObj.transform.position, assetOrientation);
					Destroy (SheepdogObj);

					GameObject[] SheepObjs = GameObject.FindGameObjectsWithTag ("level sheep");
					foreach (GameObject SheepObj in SheepObjs) {
						Instantiate (SheepAsset, SheepObj.transform.position, assetOrientation);
						Destroy (SheepObj);
					}

					// Looked up again after the swap; run2 and run4 read the running flag from the
					// Sheepdog component on this object.
					SheepdogObj = GameObject.FindGameObjectWithTag ("sheepdog");


					// Each stage finds its own three circles, gives each the circle sprite at
					// alpha 0 so it starts invisible, and adds the component that later reports
					// the goal. Circles whose tag is not found are skipped.
					if(tutorialstate == "loadingtutorial1") {
						assetSheepdogCircle1 = GameObject.FindGameObjectWithTag ("tutorialsheepdogcircle1");
						assetSheepdogCircle2 = GameObject.FindGameObjectWithTag ("tutorialsheepdogcircle2");
						assetSheepdogCircle3 = GameObject.FindGameObjectWithTag ("tutorialsheepdogcircle3");

						if(assetSheepdogCircle1 != null) {
							assetSheepdogCircle1.GetComponent<tk2dSprite> ().SetSprite ("sheepdog circle");
							assetSheepdogCircle1.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepdogCircle1.AddComponent<TutorialSheepdogCircle> ();
						}
						if(assetSheepdogCircle2 != null) {
							assetSheepdogCircle2.GetComponent<tk2dSprite> ().SetSprite ("sheepdog circle");
							assetSheepdogCircle2.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepdogCircle2.AddComponent<TutorialSheepdogCircle> ();
						}
						if(assetSheepdogCircle3 != null) {
							assetSheepdogCircle3.GetComponent<tk2dSprite> ().SetSprite ("sheepdog circle");
							assetSheepdogCircle3.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepdogCircle3.AddComponent<TutorialSheepdogCircle> ();
						}

						TutorialTitleObj.GetComponent<Text>().text = "WALKING";
						tutorialstate = "fadeinwalk";
					}
					if(tutorialstate == "loadingtutorial2") {
						assetSheepdogCircle4 = GameObject.FindGameObjectWithTag ("tutorialsheepdogcircle4");
						assetSheepdogCircle5 = GameObject.FindGameObjectWithTag ("tutorialsheepdogcircle5");
						assetSheepdogCircle6 = GameObject.FindGameObjectWithTag ("tutorialsheepdogcircle6");

						if(assetSheepdogCircle4 != null) {
							assetSheepdogCircle4.GetComponent<tk2dSprite> ().SetSprite ("sheepdog circle");
							assetSheepdogCircle4.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepdogCircle4.AddComponent<TutorialSheepdogCircle> ();
						}
						if(assetSheepdogCircle5 != null) {
							assetSheepdogCircle5.GetComponent<tk2dSprite> ().SetSprite ("sheepdog circle");
							assetSheepdogCircle5.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepdogCircle5.AddComponent<TutorialSheepdogCircle> ();
						}
						if(assetSheepdogCircle6 != null) {
							assetSheepdogCircle6.GetComponent<tk2dSprite> ().SetSprite ("sheepdog circle");
							assetSheepdogCircle6.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepdogCircle6.AddComponent<TutorialSheepdogCircle> ();
						}

						TutorialTitleObj.GetComponent<Text>().text = "RUNNING";
						tutorialstate = "fadeinrun";
					}
					if(tutorialstate == "loadingtutorial3") {
						assetSheepCircle1 = GameObject.FindGameObjectWithTag ("tutorialsheepcircle1");
						assetSheepCircle2 = GameObject.FindGameObjectWithTag ("tutorialsheepcircle2");
						assetSheepCircle3 = GameObject.FindGameObjectWithTag ("tutorialsheepcircle3");
						
						if(assetSheepCircle1 != null) {
							assetSheepCircle1.GetComponent<tk2dSprite> ().SetSprite ("sheep circle");
							assetSheepCircle1.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepCircle1.AddComponent<TutorialSheepCircle> ();
						}
						if(assetSheepCircle2 != null) {
							assetSheepCircle2.GetComponent<tk2dSprite> ().SetSprite ("sheep circle");
							assetSheepCircle2.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepCircle2.AddComponent<TutorialSheepCircle> ();
						}
						if(assetSheepCircle3 != null) {
							assetSheepCircle3.GetComponent<tk2dSprite> ().SetSprite ("sheep circle");
							assetSheepCircle3.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
							assetSheepCircle3.AddComponent<TutorialSheepCircle> ();
						}

						TutorialTitleObj.GetComponent<Text>().text = "HERDING";
						tutorialstate = "fadeinherd";
					}

					// Clears both checks for the new stage, so a replayed run stage starts again
					// from zero points.
					tutorialPoint[1] = false;
					tutorialPoint[2] = false;
				}
				break;

            case "fadeinwalk":
			case "fadeinrun":
			case "fadeinherd":

				// The fade timer counts down from the 3.0 set when the previous stage faded out.
				// Above 3 the fade sprite is opaque, between 2 and 1 its alpha is timer minus 1
				// (for example 1.5 gives 0.5), and below 1 it is transparent. Between 3 and 2 the
				// color is left as it is.
				Constants.Game.state = "tutorialfadein";

				if(Constants.Game.fadeTimer > 0.0f) {
					Constants.Game.fadeTimer -= Time.deltaTime;
					if(Constants.Game.fadeTimer > 3.0f) {
						Constants.Game.FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
					}
					if(Constants.Game.fadeTimer > 1.0f && Constants.Game.fadeTimer < 2.0f) {
						Constants.Game.FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,Constants.Game.fadeTimer - 1.0f);
					}
					if(Constants.Game.fadeTimer < 1.0f) {
						Constants.Game.FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

						
					}
				}else {
					// Restores the timer to 2.0 once the countdown reaches zero, then moves to the
					// first prompt step of the stage being faded in.
					Constants.Game.fadeTimer = 2.0f;

					if(tutorialstate == "fadeinwalk") {
						tutorialstate = "walk0";
					}
					if(tutorialstate == "fadeinrun") {
						tutorialstate = "run0";
					}
					if(tutorialstate == "fadeinherd") {
						tutorialstate = "herd0";
					}
				
				}

				break;
			case "fadeoutwalk":
            case "fadeoutruntoreplay":
            case "fadeoutruntoherd":
			case "fadeoutherd":
                
				// Counting down from 3.0, above 2 the alpha is 1 minus (timer minus 2), so 2.5
				// gives 0.5, and below 2 the sprite stays opaque. The level is then torn down
				// while the screen is covered.
				Constants.Game.state = "tutorialfadeout";
				
				if(Constants.Game.fadeTimer > 0.0f) {
					Constants.Game.fadeTimer -= Time.deltaTime;
					if(Constants.Game.fadeTimer > 2.0f) {
						Constants.Game.FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1 - (Constants.Game.fadeTimer - 2.0f));
					}
					if(Constants.Game.fadeTimer < 2.0f) {
						Constants.Game.FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
					}
					
				}else {
					GetComponent<Text>().text = string.Empty;

					if(tutorialstate == "fadeoutwalk") {
                        DestroyLevel(tutorialToUnload);

						loadingLevel = true;
						// Each branch clears the finished level and reloads a stage. A failed run
						// stage reloads tutorial 2, and a passed run stage moves on to tutorial 3.
						Constants.Game.fadeTimer = 3.0f; //this one is used for the loading asset in Constants.cs
						tutorialstate = "loadingtutorial2";
					}
                    if(tutorialstate == "fadeoutruntoreplay") {
                        DestroyLevel(tutorialToUnload);
                        
                        loadingLevel = true;
                        Constants.Game.fadeTimer = 3.0f; //this one is used for the loading asset in Constants.cs
                        tutorialstate = "loadingtutorial2";
                    }
                    if(tutorialstate == "fadeoutruntoherd") {
                        DestroyLevel(tutorialToUnload);

						loadingLevel = true;
						Constants.Game.fadeTimer = 3.0f; //this one is used for the loading asset in Constants.cs
						tutorialstate = "loadingtutorial3";
					}
					// The last fade-out unloads the herd level and turns the tutorial off, so
					// Update ignores every later frame.
					if(tutorialstate == "fadeoutherd") {
                        DestroyLevel(tutorialToUnload);

                        Constants.Game.state = "systemmenuload";
						tutorialOn = false;
						tutorialstate = "finished";
						//won't be in any of these anymore, so go back to main menu
					}
					
				}

				break;

			// Each stage follows the same steps. Step 0 shows an intro and pauses. Step 1 waits
			// for a tap, then fades in the first circle. Step 2 waits for that circle's goal,
			// marks check 1 and fades the circle out. Steps 3 and 4 repeat this with the second
			// circle and check 2. Step 5 starts the fade-out.
			case "herd0":
				GetComponent<Text>().text = "Now we will try some sheep-herding.\nTap anywhere to Continue.";

				Constants.Game.state = "tutorialpaused";
				tutorialstate = "herd1";
				break;
			case "herd1":

				if(Constants.Game.state == "tutorialcontinue") {
					GetComponent<Text>().text = "Run around the sheep and encourage them to move.\nTry herding them into the circle marker.";

					FadeObj = assetSheepCircle1;
					fadeInOut = 1;

					Constants.Game.state = "tutorialplaying";
					tutorialstate = "herd2";
				}

				break;
			case "herd2":

				// tutorialgoal is only raised while the state is tutorialplaying. It is switched
				// to tutorialidle at once, so the goal is counted only once.
				if(Constants.Game.state == "tutorialgoal") {
					tutorialPoint[1] = true;
					GetComponent<Text>().text = "Good!\n";

					FadeObj = assetSheepCircle1;
					fadeInOut = -1;

					Constants.Game.state = "tutorialidle";
				}
				// Waits until FadingAsset has finished hiding the circle before asking for the
				// next tap.
				if(Constants.Game.state == "tutorialidle" && fadeInOut == 0) {
					GetComponent<Text>().text = "Good!\nTap anywhere to Continue.";

					Constants.Game.state = "tutorialpaused";
					tutorialstate = "herd3";
				}
				break;
			case "herd3":

				if(Constants.Game.state == "tutorialcontinue") {
					GetComponent<Text>().text = "Now herd the sheep into the next circle marker.";

					FadeObj = assetSheepCircle2;
					fadeInOut = 1;
					
					Constants.Game.state = "tutorialplaying";
					tutorialstate = "herd4";
				}
				
				break;
			case "herd4":

				if(Constants.Game.state == "tutorialgoal") {
					tutorialPoint[2] = true;
					GetComponent<Text>().text = "Congratulations! You have completed the tutorial.\n";
					
					FadeObj = assetSheepCircle2;
					fadeInOut = -1;
					
					Constants.Game.state = "tutorialidle";
				}
				if(Constants.Game.state == "tutorialidle" && fadeInOut == 0) {
					GetComponent<Text>().text = "Congratulations! You have completed the tutorial.\nTap anywhere to Continue.";

					Constants.Game.state = "tutorialpaused";
					tutorialstate = "herd5";
				}
				
				break;
			case "herd5":
				
				if(Constants.Game.state == "tutorialcontinue") {
					
					// Starting the fade timer at 3.0 lets the fade-out cover the screen before the
					// level is destroyed.
					Constants.Game.fadeTimer = 3.0f;
					Constants.Game.state = "loadingtutorial";
					tutorialstate = "fadeoutherd";
				}
				
				break;



			case "run0":
				GetComponent<Text>().text = "Let's try making Sheepdog run.\nTap anywhere to Continue.";
				
				Constants.Game.state = "tutorialpaused";
				tutorialstate = "run1";
				break;
			case "run1":
				
				if(Constants.Game.state == "tutorialcontinue") {
					GetComponent<Text>().text = "Sheepdog will run when you double-tap a place.\nTry two fast taps on the circle marker.";
					
					FadeObj = assetSheepdogCircle4;
					fadeInOut = 1;
					
					Constants.Game.state = "tutorialplaying";
					hasRun = false;
					tutorialstate = "run2";
				}
				break;
			case "run2":

				// Sampled every frame while the circle is active, so a single frame of running
				// anywhere on the way to the goal earns the check.
				if(SheepdogObj.GetComponent<Sheepdog>().running) {
					hasRun = true;
				}
				
				if(Constants.Game.state == "tutorialgoal") {
					if(hasRun) {
						tutorialPoint[1] = true;
					}
					GetComponent<Text>().text = "Good!\n";
					
					FadeObj = assetSheepdogCircle4;
					fadeInOut = -1;
					
					Constants.Game.state = "tutorialidle";
				}
				if(Constants.Game.state == "tutorialidle" && fadeInOut == 0) {
					GetComponent<Text>().text = "Good!\nTap anywhere to Continue.";
					
					Constants.Game.state = "tutorialpaused";
					tutorialstate = "run3";
				}
				
				break;
			case "run3":
				
				if(Constants.Game.state == "tutorialcontinue") {
					GetComponent<Text>().text = "Now make Sheepdog run to the next circle marker.";
				
					FadeObj = assetSheepdogCircle5;
					fadeInOut = 1;

					Constants.Game.state = "tutorialplaying";
					hasRun = false;
					tutorialstate = "run4";
				}
				
				break;
			case "run4":
				
				if(SheepdogObj.GetComponent<Sheepdog>().running) {
					hasRun = true;
				}
				
				if(Constants.Game.state == "tutorialgoal") {
					if(hasRun) {
						tutorialPoint[2] = true;
					}

					// Counts the checks earned. Update only sets indices 1 and 2, so a count above
					// 1 needs both runs. For example, running to circle 4 but walking to circle 5
					// gives 1, so the stage fails and is replayed.
					int tutorialRunPoints = 0;
					foreach (bool tutorialTest in tutorialPoint) {
						if (tutorialTest == true) {
							tutorialRunPoints++;
						}
					}

					if(tutorialRunPoints > 1) {
						tutorialRunPass = true;
					}else {
						tutorialRunPass = false;
					}

					if(tutorialRunPass) {
						tutorialRunPassText = "That's very good! Now we will try something else.\n";
					}else {
						tutorialRunPassText = "You didn't run enough. Let's try again.\n";
					}

					GetComponent<Text>().text = tutorialRunPassText;
					FadeObj = assetSheepdogCircle5;
					fadeInOut = -1;
					
					Constants.Game.state = "tutorialidle";
				}
				if(Constants.Game.state == "tutorialidle" && fadeInOut == 0) {
					GetComponent<Text>().text = string.Empty + tutorialRunPassText + "Tap anywhere to Continue.";
					
					Constants.Game.state = "tutorialpaused";
					tutorialstate = "run5";
				}
				
				break;
			case "run5":
				
				if(Constants.Game.state == "tutorialcontinue") {
					
					Constants.Game.fadeTimer = 3.0f;
					Constants.Game.state = "loadingtutorial";

					// The pass result decides whether the fade-out moves on to herding or reloads
					// the run stage.
					if(tutorialRunPass) {
						tutorialstate = "fadeoutruntoherd";
					}else {
						tutorialstate = "fadeoutruntoreplay";
					}
				}
				
				break;

			case "walk0":
				GetComponent<Text>().text = "In this Tutorial we are going to try a few exercises.\nTap anywhere to Continue.";
				
				Constants.Game.state = "tutorialpaused";
				tutorialstate = "walk1";
				break;
			case "walk1":
				
				if(Constants.Game.state == "tutorialcontinue") {
					GetComponent<Text>().text = "Sheepdog will walk to any place you tap on the screen.\nTry tapping inside the circle marker.";
					
					FadeObj = assetSheepdogCircle1;
					fadeInOut = 1;
					
					Constants.Game.state = "tutorialplaying";
					tutorialstate = "walk2";
				}
				
				break;
			case "walk2":
				
				if(Constants.Game.state == "tutorialgoal") {
					tutorialPoint[1] = true;
					GetComponent<Text>().text = "Good!\n";
					
					FadeObj = assetSheepdogCircle1;
					fadeInOut = -1;
					
					Constants.Game.state = "tutorialidle";
				}
				if(Constants.Game.state == "tutorialidle" && fadeInOut == 0) {
					GetComponent<Text>().text = "Good!\nTap anywhere to Continue.";
					
					Constants.Game.state = "tutorialpaused";
					tutorialstate = "walk3";
				}
				
				break;
			case "walk3":
				
				if(Constants.Game.state == "tutorialcontinue") {
					GetComponent<Text>().text = "Now walk Sheepdog inside the next circle marker.";
					
					FadeObj = assetSheepdogCircle2;
					fadeInOut = 1;
					
					Constants.Game.state = "tutorialplaying";
					tutorialstate = "walk4";
				}
				
				break;
			case "walk4":
				
				if(Constants.Game.state == "tutorialgoal") {
					tutorialPoint[2] = true;
					GetComponent<Text>().text = "That's very good! Now we will try something else.\n";
					
					FadeObj = assetSheepdogCircle2;
					fadeInOut = -1;
					
					Constants.Game.state = "tutorialidle";
				}
				if(Constants.Game.state == "tutorialidle" && fadeInOut == 0) {
					GetComponent<Text>().text = "That's very good! Now we will try something else.\nTap anywhere to Continue.";
					
					Constants.Game.state = "tutorialpaused";
					tutorialstate = "walk5";
				}
				
				break;
			case "walk5":
				
				if(Constants.Game.state == "tutorialcontinue") {
					
					Constants.Game.fadeTimer = 3.0f;
					Constants.Game.state = "loadingtutorial";
					tutorialstate = "fadeoutwalk";
				}
				
				break;
				
			}
			// Steps the circle fade after the state logic, so a fade started this frame also
			// advances this frame.
			if(fadeInOut != 0) {
				FadingAsset();
			}

			// An unearned check is forced to sprite 41. An earned check changes from 41 to 40 only
			// if it currently shows 41.
			for(int i = 1; i < 3; i++) {
				if(tutorialPoint[i] == true) {
					if(CheckboxesObjs[i].GetComponent<tk2dSprite>().spriteId == 41) {
						CheckboxesObjs[i].GetComponent<tk2dSprite>().spriteId = 40;
					}
				}else {
					CheckboxesObjs[i].GetComponent<tk2dSprite>().spriteId = 41;
				}
			}
		}
	}


	/// <summary>
	/// Moves FadeObj's alpha by 0.5 per second, so a full fade takes about two seconds. When the
	/// fade ends, the alpha is snapped exactly, the circle component's active flag is set (on for
	/// fade-in, off for fade-out), and the fade is cleared. Goals can therefore only be reached
	/// while a circle is fully visible.
	/// </summary>
	void FadingAsset() {
		if(fadeInOut == 1) {
			if(FadeObj.GetComponent<tk2dSprite>().color.a < 1) {
				FadeObj.GetComponent<tk2dSprite>().color += new Color(0,0,0,1) * Time.deltaTime * 0.5f;
			}else {
				FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);

				// Covers both kinds of marker, because sheepdog circles and sheep circles carry
				// different components.
				if(FadeObj.GetComponent<TutorialSheepdogCircle>()) {
					FadeObj.GetComponent<TutorialSheepdogCircle>().active = true;
				}
				if(FadeObj.GetComponent<TutorialSheepCircle>()) {
					FadeObj.GetComponent<TutorialSheepCircle>().active = true;
				}

				// Clearing FadeObj and setting fadeInOut to 0 is the signal the step-2 and step-4
				// states wait for.
				FadeObj = null;
				fadeInOut = 0;
			}
		}
		if(fadeInOut == -1) {
			if(FadeObj.GetComponent<tk2dSprite>().color.a > 0.0f) {
				FadeObj.GetComponent<tk2dSprite>().color -= new Color(0,0,0,1) * Time.deltaTime * 0.5f;
			}else {
				FadeObj.GetComponent<tk2dSprite>().color = new Color(1,1,1,0);

				if(FadeObj.GetComponent<TutorialSheepdogCircle>()) {
					FadeObj.GetComponent<TutorialSheepdogCircle>().active = false;
				}
				if(FadeObj.GetComponent<TutorialSheepCircle>()) {
					FadeObj.GetComponent<TutorialSheepCircle>().active = false;
				}

				FadeObj = null;
				fadeInOut = 0;
			}
		}
	}


    /// <summary>
    /// Destroys every sheep, the sheepdog and all nine circle markers by tag, whichever stage is
    /// loaded, then starts unloading the named scene. Tags that are not found are skipped.
    /// </summary>
    public void DestroyLevel(string tutorialLevel) {
        GameObject[] SheepObjs = GameObject.FindGameObjectsWithTag("sheep");
        foreach (GameObject SheepObj in SheepObjs) {
            Destroy(SheepObj);
        }
        GameObject SheepdogObj = GameObject.FindGameObjectWithTag("sheepdog");
        if(SheepdogObj != null) {
            Destroy(SheepdogObj); //more just in case
        }

        GameObject Asset = GameObject.FindGameObjectWithTag("tutorialsheepdogcircle1");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepdogcircle2");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepdogcircle3");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepdogcircle4");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepdogcircle5");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepdogcircle6");
        if(Asset) {
            Destroy(Asset);
        }

        Asset = GameObject.FindGameObjectWithTag("tutorialsheepcircle1");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepcircle2");
        if(Asset) {
            Destroy(Asset);
        }
        Asset = GameObject.FindGameObjectWithTag("tutorialsheepcircle3");
        if(Asset) {
            Destroy(Asset);
        }
        
        // The unload is asynchronous and not awaited; the next load is started by the
        // loadingtutorial states on a later frame.
        SceneManager.UnloadSceneAsync(tutorialLevel);
    }
}
