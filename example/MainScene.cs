// The host's part: builds in code the main scene that Unity would load, and registers the scenes that the game
// loads by name (Level1 to Level9, LevelTutorial1 to LevelTutorial3). Layouts are plain and small.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class MainScene
{
	/// <summary>
	/// Builds in order: the camera with the game's managers, the canvas under the camera, each
	/// screen's widgets, the tap pointer and music, the prefabs, and last the builders for scenes
	/// loaded by name; Constants gathers references as each section makes them.
	/// </summary>
	public static void Build()
	{
		// The main camera looks down on the field at 45 degrees, as the sprites face it.
		GameObject camera = new GameObject("Main Camera", typeof(Camera), typeof(tk2dCamera));
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.Euler(45f, 0f, 0f);
		Sound(camera, "tap leaf", 0.3f, false);
		Constants constants = camera.AddComponent<Constants>();
		camera.AddComponent<UserLoadSave>();
		CameraControl cameraControl = camera.AddComponent<CameraControl>();
		camera.AddComponent<SheepHerding>();
		camera.AddComponent<MouseControl>();

		// The screen: 1 unit of the canvas is a pixel of a 996 x 560 screen, its centre 5 units in front of the camera.
		GameObject canvas = Ui("UI Canvas", camera.transform, 0f, 0f);
		// As a child of the camera, the canvas sits 5 units along the camera's forward axis and
		// turns with it.
		canvas.transform.localPosition = new Vector3(0f, 0f, 5f);
		// Child positions are scaled by 0.05: the pause button at (440, 230) lies 22 units right
		// and 11.5 up from the canvas centre, in the camera's axes.
		canvas.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		cameraControl.UICanvasObj = canvas;
		Transform ui = canvas.transform;

		// Title and system menu
		GameObject blur = Ui("Blur Backdrop", ui, 0f, 0f, typeof(BlurShow));
		Sprite("Backdrop", blur.transform, 0f, 0f, "blurred backdrop");
		constants.BlurShowObj = blur;
		Sprite("Round Fade", ui, 0f, 0f, "round fade", typeof(RoundFade));
		Sprite("Title", ui, 0f, 0f, "title", typeof(TitleMenu));
		Press(Sprite("Button Play", ui, 0f, -180f, "button play", typeof(ButtonPlay), typeof(ButtonPlayPress)), "buttonplaypress", 240f, 80f);
		// At y = -600 the menu starts below the screen, whose lower edge on a 560-unit-high canvas
		// is at -280.
		GameObject systemMenu = Sprite("System Menu", ui, 0f, -600f, "system menu", typeof(SystemMenu));
		// The buttons are children of the menu and move with it: Start Game at 220 is at -380 on
		// the canvas while the menu is at -600.
		Press(Ui("Start Game", systemMenu.transform, 0f, 220f, typeof(SystemMenuButtonsPress)), "buttonstartgamepress", 300f, 70f);
		Press(Ui("Replay Levels", systemMenu.transform, 0f, 120f, typeof(SystemMenuButtonsPress)), "buttonreplaylevelspress", 300f, 70f);
		Press(Ui("Exit Game", systemMenu.transform, 0f, 20f, typeof(SystemMenuButtonsPress)), "buttonexitgamepress", 300f, 70f);

		// Level select
		Sprite("Level Select", ui, 0f, 0f, "level select", typeof(LevelSelectAppear));
		for (int level = 1; level <= 24; level++)
		{
			// Six tiles a row, 70 apart from x = -440, rows 80 apart from y = 180: level 8 gives
			// (-370, 100) and level 24 gives (-90, -60).
			GameObject tile = Sprite("Tile " + level, ui, -440f + (level - 1) % 6 * 70f, 180f - (level - 1) / 6 * 80f, "locked", typeof(LevelSelectLocked));
			// Set after LevelSelectLocked was added, and so after its Awake: these values are only
			// there for the script's later messages.
			tile.GetComponent<LevelSelectLocked>().level = level;
			tile.GetComponent<LevelSelectLocked>().CameraObj = camera;
			GameObject star = Sprite("Star " + level, tile.transform, 20f, -20f, "star", typeof(StarAppear));
			star.GetComponent<StarAppear>().level = level;
			star.GetComponent<StarAppear>().CameraObj = camera;
			// All 24 touch areas share one tag; each is a child of its tile and named after its
			// level.
			Press(Ui("Level " + level, tile.transform, 0f, 0f), "buttonlevelselect", 60f, 60f);
		}
		GameObject preview = Sprite("Level Preview", ui, 250f, 120f, "level0", typeof(LevelSelectPreview));
		preview.tag = "buttonpresslevelpreview";
		// Added directly rather than through Press, so this area is on from the start; its depth
		// of 10 matches the Press areas.
		preview.AddComponent<BoxCollider>().size = new Vector3(200f, 120f, 10f);
		Sprite("Eye Glass", ui, 330f, 80f, "eye glass", typeof(EyeGlassAppear));
		Sprite("Level Map Preview", ui, 0f, 0f, "preview0", typeof(LevelMapPreview));
		Label("Level Title", ui, 250f, -10f, "", typeof(LevelTitleAppear), typeof(LevelTitleNumber));
		Label("Best Score", ui, 250f, -60f, "", typeof(LevelTitleAppear), typeof(LevelTitleBestScore));
		Label("Level Time", ui, 250f, -110f, "", typeof(LevelTitleAppear), typeof(LevelTitleTime));
		Press(Sprite("Button Level Menu", ui, -420f, -230f, "button menu", typeof(ButtonLevelMenu), typeof(SystemLevelButtonsPress)), "buttonsystemmenupress", 120f, 60f);
		Press(Sprite("Button Level Confirm", ui, 330f, -200f, "button confirm", typeof(ButtonLevelConfirm), typeof(ButtonPressLevelConfirm)), "buttonlevelconfirm", 140f, 60f);
		Sprite("Button Level Back", ui, 170f, -200f, "button back", typeof(ButtonLevelBack));

		// In a level
		GameObject timeCounter = Label("Time Counter", ui, -400f, 240f, "", typeof(TimeCounter));
		Sprite("Time Box", timeCounter.transform, 0f, 0f, "time box", typeof(TimeCounterBox)).GetComponent<TimeCounterBox>().TimeCounterObj = timeCounter;
		constants.TimeCounterObj = timeCounter;
		GameObject sheepCounter = Label("Sheep Counter", ui, -250f, 240f, "", typeof(SheepCounter));
		sheepCounter.tag = "sheepcounter";
		Sprite("Sheep Box", sheepCounter.transform, 0f, 0f, "sheep box");
		GameObject bonus = Label("Bonus Or Penalty", ui, 0f, 0f, "", typeof(BonusOrPenalty));
		bonus.GetComponent<BonusOrPenalty>().bonusColor = new Color(0f, 1f, 0f, 1f);
		bonus.GetComponent<BonusOrPenalty>().penaltyColor = new Color(1f, 0f, 0f, 1f);
		constants.BonusOrPenaltyObj = bonus;
		constants.StartTextObj = Label("Start Text", ui, 0f, 60f, "START!", typeof(StartText));
		Sprite("Level Complete", ui, 0f, 0f, "level complete", typeof(LevelComplete)).tag = "levelcomplete";
		Sprite("Game Over", ui, 0f, 0f, "game over", typeof(GameOver)).tag = "gameover";
		GameObject pause = Sprite("Button Pause", ui, 440f, 230f, "button pause", typeof(ButtonPause));
		Press(Ui("Pause Press", pause.transform, 0f, 0f), "buttonpresspause", 80f, 80f);
		GameObject map = Sprite("Button Map", ui, 350f, 230f, null, typeof(ButtonMap));
		map.GetComponent<tk2dSprite>().spriteId = 44;
		// Two equal areas on one spot, both made off; were both on, the raycast, which only
		// replaces a hit with a strictly nearer one, would report Game To Map, made first.
		Press(Ui("Game To Map", map.transform, 0f, 0f, typeof(ButtonGameToMapPress)), "buttonpressgametomap", 80f, 80f);
		Press(Ui("Map To Game", map.transform, 0f, 0f, typeof(ButtonMapToGamePress)), "buttonpressmaptogame", 80f, 80f);
		GameObject noTouch = Sprite("No Touch Icon", ui, 0f, 0f, "no touch", typeof(NoTouchIcon));
		noTouch.GetComponent<NoTouchIcon>().CameraObj = camera;
		Sprite("Paused", ui, 0f, 40f, "paused", typeof(PausedAppear));
		Label("Paused Text", ui, 0f, 150f, "PAUSED", typeof(PausedTextAppear));
		Press(Ui("Resume", ui, -120f, -60f, typeof(PausedButtons)), "buttonpauseresume", 160f, 70f);
		Press(Ui("Quit", ui, 120f, -60f, typeof(PausedButtons)), "buttonquitplay", 160f, 70f);

		// Scoreboard
		GameObject scoreboard = Sprite("Scoreboard", ui, 0f, 0f, null, typeof(Scoreboard));
		scoreboard.GetComponent<tk2dSprite>().spriteId = 22;
		Label("Scoreboard Title", ui, 0f, 230f, "SCOREBOARD", typeof(ScoreboardAppear));
		Label("Scoreboard Level", ui, 0f, 190f, "", typeof(ScoreboardLevelTitleNumber));
		GameObject sheepIn = Label("Sheep In", ui, -200f, 100f, "", typeof(SheepLeft));
		GameObject sheepPoints = Label("Sheep Points", ui, 200f, 100f, "", typeof(PointsSheepLeft));
		Sound(sheepPoints, "points", 0.2f, false);
		GameObject timeLeft = Label("Time Left", ui, -200f, 40f, "", typeof(TimeLeft));
		GameObject timePoints = Label("Time Points", ui, 200f, 40f, "", typeof(PointsTimeLeft));
		Sound(timePoints, "points", 0.2f, false);
		GameObject totalPoints = Label("Total Points", ui, 200f, -20f, "", typeof(TotalPoints));
		GameObject allIn = Label("All Sheep In", ui, 0f, -80f, "ALL SHEEP IN!", typeof(PointsLevelComplete));
		GameObject newRecord = Label("New Record", ui, 0f, -130f, "NEW RECORD!", typeof(PointsNewRecord));
		Press(Sprite("Button Next", ui, 250f, -220f, "button next", typeof(ButtonNext), typeof(ButtonScoreboardPress)), "buttonnextpress", 140f, 60f);
		Press(Sprite("Button Replay", ui, 0f, -220f, "button replay", typeof(ButtonReplay), typeof(ButtonScoreboardPress)), "buttonreplaypress", 140f, 60f);
		Press(Sprite("Button System Menu", ui, -250f, -220f, "button menu", typeof(ButtonSystemMenu), typeof(ButtonScoreboardPress)), "buttonsystemmenupress", 140f, 60f);
		// The scoreboard labels read the in-level counters made above, and both point labels feed
		// the one Total Points label.
		scoreboard.GetComponent<Scoreboard>().SheepCounterObj = sheepCounter;
		sheepIn.GetComponent<SheepLeft>().SheepCounterObj = sheepCounter;
		sheepPoints.GetComponent<PointsSheepLeft>().SheepCounterObj = sheepCounter;
		sheepPoints.GetComponent<PointsSheepLeft>().TotalPointsObj = totalPoints;
		timeLeft.GetComponent<TimeLeft>().TimeCounterObj = timeCounter;
		timePoints.GetComponent<PointsTimeLeft>().TimeCounterObj = timeCounter;
		timePoints.GetComponent<PointsTimeLeft>().TotalPointsObj = totalPoints;
		PointsLevelComplete complete = allIn.GetComponent<PointsLevelComplete>();
		complete.PointsSheepLeftObj = sheepPoints;
		complete.SheepCounterObj = sheepCounter;
		complete.StarObj = Sprite("Scoreboard Star", ui, -150f, -80f, "star");
		complete.CameraObj = camera;
		newRecord.GetComponent<PointsNewRecord>().TotalPointsObj = totalPoints;
		newRecord.GetComponent<PointsNewRecord>().CameraObj = camera;

		// Tutorial
		GameObject tutorialObj = Label("Tutorial", ui, 0f, -200f, "", typeof(Tutorial), typeof(TutorialText));
		Tutorial tutorial = tutorialObj.GetComponent<Tutorial>();
		tutorial.TutorialTitleObj = Label("Tutorial Title", ui, 0f, 240f, "", typeof(TutorialText));
		tutorial.TutorialTitleObj.GetComponent<TutorialText>().TutorialObj = tutorialObj;
		tutorialObj.GetComponent<TutorialText>().TutorialObj = tutorialObj;
		Sprite("Tutorial Boxes", ui, -400f, 150f, "tutorial boxes", typeof(TutorialBoxes)).GetComponent<TutorialBoxes>().TutorialObj = tutorialObj;
		// Fills slots 1 and 2 of CheckboxesObjs only: i = 1 is at y = 150, level with the Tutorial
		// Boxes sprite, and i = 2 at 110.
		for (int i = 1; i < 3; i++)
		{
			tutorial.CheckboxesObjs[i] = Sprite("Checkbox " + i, ui, -400f, 190f - i * 40f, null, typeof(TutorialBoxes));
			tutorial.CheckboxesObjs[i].GetComponent<tk2dSprite>().spriteId = 41;
			tutorial.CheckboxesObjs[i].GetComponent<TutorialBoxes>().TutorialObj = tutorialObj;
		}
		constants.TutorialObj = tutorialObj;

		// The fades, over everything
		constants.FadeObj = Sprite("Fade", ui, 1240f, 0f, "fade");
		constants.FadePauseObj = Sprite("Fade Pause", ui, 0f, 0f, "fade pause");
		constants.FadePauseObj.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 0f);

		// The pointer that marks a tap on the field, out of sight until the first tap
		GameObject pointer = new GameObject("Control Pointer", typeof(MeshRenderer), typeof(tk2dSprite), typeof(tk2dSpriteAnimator));
		pointer.transform.position = new Vector3(0f, 0f, -100f);
		pointer.GetComponent<tk2dSprite>().SetSprite("pointer");
		Sound(pointer, "tap field", 0.3f, false);
		Controls controls = pointer.AddComponent<Controls>();
		controls.CameraObj = camera;
		controls.NoTouchIconObj = noTouch;
		controls.touchInputMask = 1 << 0; // the Default layer, where the touch areas are

		Music music = new GameObject("Music").AddComponent<Music>();
		// Each Sound call adds another AudioSource to the same object and returns it; these fields
		// are how Music tells the three apart.
		music.AudioIntro = Sound(music.gameObject, "intro", 8f, false);
		music.AudioTheme = Sound(music.gameObject, "theme", 0f, true);
		music.AudioBirds = Sound(music.gameObject, "birds", 0f, true);

		// Prefabs
		GameObject balloon = Prefab("Balloon", "balloon", null, typeof(Balloon));
		GameObject sheep = Prefab("Sheep", "sheep", "SheepIdleSouth", typeof(Sheep), typeof(SheepAnim));
		sheep.tag = "sheep";
		sheep.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		// Points at the balloon prefab itself: copying a sheep redirects only references into the
		// sheep's own tree, so each copy still points here.
		sheep.GetComponent<Sheep>().BalloonObj = balloon;
		// These sources are on the sheep, so a copy's fields point at the copy's own sources.
		sheep.GetComponent<Sheep>().SheepIn = Sound(sheep, "sheep in", 1f, false);
		sheep.GetComponent<Sheep>().SheepBaa = Sound(sheep, "baa", 1f, false);
		GameObject sheepdog = Prefab("Sheepdog", "sheepdog", "DogSouthIdle", typeof(Sheepdog), typeof(SheepdogAnim));
		sheepdog.tag = "sheepdog";
		sheepdog.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		// A child of the dog prefab, so it stays outside the scene with it; its smaller box shares
		// the dog's centre.
		GameObject boneCollect = Child("Bone Collect", sheepdog);
		boneCollect.tag = "sheepdogbonecollect";
		boneCollect.AddComponent<BoxCollider>().size = new Vector3(0.8f, 2f, 0.8f);
		GameObject cow = Prefab("Cow", "cow", "Cow Sleep Southeast", typeof(Cow), typeof(CowAnim));
		cow.tag = "cow";
		cow.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
		GameObject scatter = Child("Cow Scatter", cow);
		scatter.tag = "cowscatter";
		// Radius 4 in the cow's scale, made off, so neither raycasts nor triggers see it until it
		// is enabled.
		scatter.AddComponent<SphereCollider>().radius = 4f;
		scatter.GetComponent<SphereCollider>().enabled = false;
		scatter.AddComponent<CowScatter>().cowParent = cow;
		GameObject alert = Child("Cow Alert", cow, typeof(MeshRenderer), typeof(tk2dSprite));
		alert.GetComponent<tk2dSprite>().SetSprite("cow alert");
		alert.transform.localPosition = new Vector3(0f, 1.5f, 0f);
		cow.GetComponent<Cow>().ScatterObj = scatter;
		cow.GetComponent<Cow>().CowAlertObj = alert;
		// A scene object outside the cow's tree, so every copied cow shares this one label.
		cow.GetComponent<Cow>().BonusOrPenaltyObj = bonus;
		GameObject bone = Prefab("Bone", "bone", null, typeof(Bone));
		bone.tag = "bone";
		bone.AddComponent<BoxCollider>().size = new Vector3(1f, 2f, 1f);
		Sound(bone, "eat bone", 0.5f, false);
		GameObject shadow = Child("Bone Shadow", bone, typeof(MeshRenderer), typeof(tk2dSprite));
		shadow.GetComponent<tk2dSprite>().SetSprite("bone shadow");
		bone.GetComponent<Bone>().ShadowObj = shadow;
		constants.SheepAsset = sheep;
		constants.SheepdogAsset = sheepdog;
		constants.CowAsset = cow;
		constants.BoneAsset = bone;
		tutorial.SheepAsset = sheep;
		tutorial.SheepdogAsset = sheepdog;

		// Nine names, one builder: every numbered level gets the same layout.
		for (int level = 1; level <= 9; level++) SceneManager.Register("Level" + level, BuildLevel);
		// Tag, first number, the dog's x and z, then three x, z pairs: circles 1 to 3 at (0, 3),
		// (-5, 6) and (5, 6).
		SceneManager.Register("LevelTutorial1", () => BuildTutorial("tutorialsheepdogcircle", 1, 0f, -3f, 0f, 3f, -5f, 6f, 5f, 6f));
		// Circles 4 to 6, further out: (0, 6), (-8, 10) and (8, 12).
		SceneManager.Register("LevelTutorial2", () => BuildTutorial("tutorialsheepdogcircle", 4, 0f, -3f, 0f, 6f, -8f, 10f, 8f, 12f));
		SceneManager.Register("LevelTutorial3", () =>
		{
			BuildTutorial("tutorialsheepcircle", 1, 0f, -12f, 0f, 8f, 0f, 20f, -10f, 20f);
			// Six sheep in three columns and two rows: x = -1 + i % 3 gives -1, 0, 1 and z = -2 +
			// i / 3 gives -2, -1.
			for (int i = 0; i < 6; i++) Place("level sheep", -1f + i % 3, -2f + i / 3);
		});
	}

	// A level: the dog behind a flock of 12, the pen beyond the flock, a cow beside it and a bone aside.
	static void BuildLevel()
	{
		Place("level sheepdog", 0f, -8f);
		// Four columns 1 apart and three rows: x = -1.5 + i % 4 runs -1.5 to 1.5, z = i / 4 runs 0
		// to 2; i = 6 gives (0.5, 1).
		for (int i = 0; i < 12; i++) Place("level sheep", -1.5f + i % 4, i / 4);
		Place("level cow", 4f, 1f);
		Place("level bone", -6f, -6f);
		// Place sets y to 0; this point is then lifted to 30 above the same spot on the ground.
		Place("mapcamerapoint", 0f, -25f).transform.position = new Vector3(0f, 30f, -25f);
		string[] pens = { "penforwardleft", "penforwardright", "penbackwardleft", "penbackwardright" };
		for (int i = 0; i < 4; i++)
		{
			// i % 2 picks left or right, i < 2 the near or far row; the four 5 by 5 boxes together
			// cover x -5 to 5 and z 5 to 15, beyond the flock.
			Place(pens[i], i % 2 == 0 ? -2.5f : 2.5f, i < 2 ? 7.5f : 12.5f).AddComponent<BoxCollider>().size = new Vector3(5f, 2f, 5f);
		}
	}

	// A lesson: the dog and three circle markers, numbered from the first.
	static void BuildTutorial(string circleTag, int first, float dogX, float dogZ, params float[] circles)
	{
		Place("level sheepdog", dogX, dogZ);
		for (int i = 0; i < 3; i++)
		{
			// The tag joins the name and the number, so first = 4 gives tags ending 4, 5 and 6.
			GameObject circle = Place(circleTag + (first + i), circles[i * 2], circles[i * 2 + 1]);
			circle.AddComponent<MeshRenderer>();
			circle.AddComponent<tk2dSprite>();
		}
	}

	/// <summary>
	/// The string is both name and tag, and the object always stands on the ground at y = 0.
	/// </summary>
	static GameObject Place(string tag, float x, float z)
	{
		GameObject placed = new GameObject(tag);
		placed.tag = tag;
		placed.transform.position = new Vector3(x, 0f, z);
		return placed;
	}

	/// <summary>
	/// isPrefab is set before any component is added: AddComponent wakes a script only when its
	/// object's root is in the scene, so the scripts stay asleep until the prefab is copied.
	/// </summary>
	static GameObject Prefab(string name, string sprite, string clip, params Type[] scripts)
	{
		GameObject prefab = new GameObject(name);
		prefab.isPrefab = true;
		prefab.AddComponent<MeshRenderer>();
		prefab.AddComponent<tk2dSprite>().SetSprite(sprite);
		if (clip != null) prefab.AddComponent<tk2dSpriteAnimator>().Play(clip);
		foreach (Type t in scripts) prefab.AddComponent(t);
		return prefab;
	}

	/// <summary>
	/// Components given here are added by the constructor while the object is still its own root,
	/// so any script among them wakes at once even under a prefab; ones added after the call follow
	/// the parent.
	/// </summary>
	static GameObject Child(string name, GameObject parent, params Type[] components)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		foreach (Type t in components) child.AddComponent(t);
		return child;
	}

	/// <summary>
	/// The parent is set before localPosition, so x and y are in the parent's space and scale;
	/// scripts come last, once the object is under its parent.
	/// </summary>
	static GameObject Ui(string name, Transform parent, float x, float y, params Type[] scripts)
	{
		GameObject o = new GameObject(name, typeof(RectTransform));
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0f);
		foreach (Type t in scripts) o.AddComponent(t);
		return o;
	}

	/// <summary>
	/// The tk2dSprite comes before the scripts, so their Awake can already find it; a null sprite
	/// name leaves the caller to pick the sprite by id.
	/// </summary>
	static GameObject Sprite(string name, Transform parent, float x, float y, string sprite, params Type[] scripts)
	{
		GameObject o = Ui(name, parent, x, y);
		o.AddComponent<MeshRenderer>();
		o.AddComponent<tk2dSprite>().spriteName = sprite;
		foreach (Type t in scripts) o.AddComponent(t);
		return o;
	}

	static GameObject Label(string name, Transform parent, float x, float y, string text, params Type[] scripts)
	{
		GameObject o = Ui(name, parent, x, y);
		o.AddComponent<Text>().text = text;
		foreach (Type t in scripts) o.AddComponent(t);
		return o;
	}

	// A button's touch area, off until its script turns it on.
	static void Press(GameObject o, string tag, float width, float height)
	{
		o.tag = tag;
		MeshCollider area = o.AddComponent<MeshCollider>();
		// Width and height are in canvas units; under the 0.05 canvas scale a 240 by 80 area is 12
		// by 4 world units.
		area.size = new Vector3(width, height, 10f);
		area.enabled = false;
	}

	static AudioSource Sound(GameObject o, string clip, float length, bool loop)
	{
		AudioSource source = o.AddComponent<AudioSource>();
		source.clip = new AudioClip(clip, length);
		source.loop = loop;
		return source;
	}
}
