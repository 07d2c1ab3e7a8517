// One test a job of the game, played through the start's own scene and commands, then the rules the jobs rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own GameHost over a fresh folder and drives it with text commands through
/// Play, reading back the screen text it returns. xUnit makes a new instance for each test. The
/// assembly attribute above keeps tests from running at once, as they read static members such as
/// Constants.Game, Camera.main and Advertisement.shown.
/// </summary>
public class GameTests : IDisposable
{
	/// <summary>
	/// The GUID in "N" form is 32 hex digits without hyphens, so each instance saves progress, such
	/// as progress.txt, to a folder of its own.
	/// </summary>
	readonly string folder = Path.Combine(Path.GetTempPath(), "sheepdog-test-" + Guid.NewGuid().ToString("N"));
	GameHost game;
	/// <summary>
	/// Starts empty, so Line called before any Play finds no match and First throws.
	/// </summary>
	string screen = "";

	public GameTests() { game = new GameHost(folder); }

	/// <summary>
	/// Deletes the folder with everything in it, including what restarted hosts saved there.
	/// </summary>
	public void Dispose() { Directory.Delete(folder, true); }

	string Play(params string[] commands)
	{
		// Only the last command's screen is kept, so after a batch such as "tap 0 0", "wait 3" the
		// checks see the state after the wait.
		foreach (string command in commands) screen = game.Run(command);
		return screen;
	}

	// Runs frames until the condition holds, for at most the given game seconds.
	void WaitUntil(Func<bool> condition, float seconds)
	{
		// Steps 0.02 s at a time and tests the condition before each step: 3 seconds allow about
		// 150 steps, and a condition that already holds costs none.
		for (int i = 0; i < seconds / 0.02f && !condition(); i++) Play("wait 0.02");
		// Checked again after the loop, so a timeout fails with the current state and screen in
		// the message.
		Assert.True(condition(), "still waiting in state " + State + "\n" + screen);
	}

	static string State { get { return Constants.Game.state; } }
	/// <summary>
	/// Single throws on none or on more than one, so each use also checks that exactly one such
	/// object exists.
	/// </summary>
	static T One<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectsOfType<T>().Single(); }
	static int Count(string tag) { return GameObject.FindGameObjectsWithTag(tag).Length; }
	static float Clock { get { return One<TimeCounter>().levelTimerSeconds; } }
	static UserLoadSave Progress { get { return Constants.Game.GetComponent<UserLoadSave>(); } }
	/// <summary>
	/// Returns the first screen line that starts with the name and a colon, such as "tap:
	/// buttonplaypress" for "tap"; First throws if there is none.
	/// </summary>
	string Line(string name) { return screen.Split('\n').First(l => l.StartsWith(name + ":")); }

	/// <summary>
	/// Nine seconds reach titlemenuactive, and three more after the tap finish the slide to
	/// systemmenu.
	/// </summary>
	void ToSystemMenu() { Play("wait 9", "tap buttonplaypress", "wait 3"); }

	void StartLevel(int level)
	{
		Play("tap buttonreplaylevelspress", "wait 3", "tap Level " + level, "wait 0.1", "tap buttonlevelconfirm", "wait 7");
		Assert.Equal("playing", State);
	}

	void WinLevel()
	{
		// A tap at 0 4 is enough to herd level 1's flock in, as the scoring test shows; up to 40 s
		// are allowed for the pen, the fade and the scoreboard.
		Play("tap 0 4");
		WaitUntil(() => State == "scoreboardcontinue", 40f);
		Play("wait 0.1");
	}

	[Fact]
	public void StartLoadsProgressAndFadesInTheTitle()
	{
		// Progress loaded from a new, empty folder has no stars.
		Assert.False(Progress.hasStar.Any(star => star));
		Play("wait 9");
		Assert.Equal("titlemenuactive", State);
		Assert.Contains("Backdrop [blurred backdrop], Round Fade [round fade], Title [title], Button Play [button play]", screen);
		Assert.Equal("tap: buttonplaypress", Line("tap"));
		Assert.Equal("sounds: intro", Line("sounds"));
	}

	[Fact]
	public void PlaySlidesTheTitleOutAndTheSystemMenuIn()
	{
		Play("wait 9", "tap buttonplaypress");
		Assert.Equal("titlemenufadesystemmenu", State);
		Assert.True(Constants.Game.BlurShowInfo.scrollOn);
		Play("wait 3");
		Assert.Equal("systemmenu", State);
		Assert.DoesNotContain("Title [title]", screen);
		Assert.Contains("System Menu [system menu]", screen);
		Assert.Equal("tap: buttonstartgamepress, buttonreplaylevelspress, buttonexitgamepress", Line("tap"));
		Assert.Equal("sounds: theme", Line("sounds"));
	}

	[Fact]
	public void TutorialTeachesWalkingRunningAndHerdingAndReplaysAFailedRun()
	{
		ToSystemMenu();
		Play("tap buttonstartgamepress", "wait 6");
		Assert.Contains("\"In this Tutorial we are going to try a few exercises. / Tap anywhere to Continue.\"  \"WALKING\"", screen);
		GameObject[] checkboxes = One<Tutorial>().CheckboxesObjs;
		Play("tap 0 0", "wait 3", "tap 0 3", "wait 6");
		Assert.Contains("Good! / Tap anywhere to Continue.", screen);
		// Compared by id, since setting spriteId in the tk2dSprite stub clears spriteName and
		// keeps only the number.
		Assert.Equal(40, checkboxes[1].GetComponent<tk2dSprite>().spriteId);
		Assert.Equal(41, checkboxes[2].GetComponent<tk2dSprite>().spriteId);
		Play("tap 0 0", "wait 3", "tap -5 6", "wait 6", "tap 0 0", "wait 8");
		Assert.Contains("\"Let's try making Sheepdog run. / Tap anywhere to Continue.\"  \"RUNNING\"", screen);

		// Single taps: the dog walks, and the lesson is played again.
		Play("tap 0 0", "wait 3", "tap 0 6", "wait 5", "tap 0 0", "wait 3", "tap -8 10", "wait 6");
		Assert.Contains("You didn't run enough. Let's try again. / Tap anywhere to Continue.", screen);
		Play("tap 0 0", "wait 8");
		Assert.Contains("\"Let's try making Sheepdog run. / Tap anywhere to Continue.\"  \"RUNNING\"", screen);
		// Two taps on one spot with no wait between them make a double tap, which runs the dog, so
		// this try passes where the single taps failed.
		Play("tap 0 0", "wait 3", "tap 0 6", "tap 0 6", "wait 5", "tap 0 0", "wait 3", "tap -8 10", "tap -8 10", "wait 6");
		Assert.Contains("That's very good! Now we will try something else. / Tap anywhere to Continue.", screen);

		Play("tap 0 0", "wait 8");
		Assert.Contains("\"Now we will try some sheep-herding. / Tap anywhere to Continue.\"  \"HERDING\"", screen);
		// The herding lesson brings six sheep, which are gone again, with the dog, once the
		// tutorial ends.
		Assert.Equal(6, Count("sheep"));
		Play("tap 0 0", "wait 3", "tap 0 2", "wait 6", "tap 0 0", "wait 3", "tap 0 12", "wait 6");
		Assert.Contains("Congratulations! You have completed the tutorial. / Tap anywhere to Continue.", screen);
		Play("tap 0 0", "wait 8");
		Assert.Equal("systemmenu", State);
		Assert.Equal(0, Count("sheep") + Count("sheepdog"));
	}

	[Fact]
	public void QuittingThePausedTutorialReturnsToTheSystemMenu()
	{
		ToSystemMenu();
		Play("tap buttonstartgamepress", "wait 6", "cancel", "wait 1");
		Assert.Equal("paused", Constants.Game.pauseState);
		Play("tap buttonquitplay", "wait 5");
		Assert.Equal("systemmenu", State);
		Assert.False(One<Tutorial>().tutorialOn);
		Assert.Equal(0, Count("sheepdog"));
	}

	[Fact]
	public void LevelSelectShowsOpenTilesTheLevelAndItsMap()
	{
		ToSystemMenu();
		Play("tap buttonreplaylevelspress", "wait 3");
		Assert.Equal("levelselect", State);
		// With no stars, only tiles 1 to 3 are open; the rest show the locked sprite.
		Assert.Contains("Tile 3 [3], Tile 4 [locked]", screen);
		Assert.Contains("Tile 24 [locked]", screen);
		Assert.Equal("tap: Level 1, Level 2, Level 3, buttonsystemmenupress", Line("tap"));
		// A locked tile can't be tapped, so Run answers with text starting "nothing called".
		Assert.StartsWith("nothing called Level 4", Play("tap Level 4"));
		Play("tap Level 1", "wait 0.1");
		// Level title, best score so far (0) and time limit.
		Assert.Equal("texts: \"LEVEL 1\"  \"0\"  \"1:00\"", Line("texts"));
		Play("tap buttonpresslevelpreview", "wait 1.5");
		Assert.Equal("levelselectpreview", State);
		Assert.Equal("screen: Level Map Preview [preview1]", Line("screen"));
		Play("tap 0 0", "wait 1");
		Assert.Equal("levelselect", State);
		Assert.DoesNotContain("Level Map Preview", screen);
		Play("tap buttonsystemmenupress", "wait 4");
		Assert.Equal("systemmenu", State);
	}

	[Fact]
	public void LevelStartsWithItsFlockAndEverySecondStartShowsAnAd()
	{
		ToSystemMenu();
		StartLevel(1);
		Assert.Equal("texts: \"1:00\"  \"0/12\"  \"START!\"", Line("texts"));
		// Counts by tag: 12 sheep and one each of dog, cow and bone, and none tagged "level sheep"
		// or "level sheepdog".
		Assert.Equal(new[] { 12, 1, 1, 1, 0, 0 }, new[] { Count("sheep"), Count("sheepdog"), Count("cow"), Count("bone"), Count("level sheep"), Count("level sheepdog") });
		Assert.Empty(Advertisement.shown);
		// Each row is the full list after the next start of level 2: the 2nd start adds "video",
		// the 3rd adds nothing and the 4th adds "video8", so an ad comes with every second start.
		string[][] ads = { new[] { "video" }, new[] { "video" }, new[] { "video", "video8" } };
		foreach (string[] shown in ads)
		{
			Play("cancel", "wait 1", "tap buttonquitplay", "wait 5");
			StartLevel(2);
			Assert.Equal(shown, Advertisement.shown);
		}
		Assert.Equal("texts: \"2:00\"  \"0/12\"  \"START!\"", Line("texts"));
	}

	[Fact]
	public void TapsWalkTheDogDoubleTapsRunItAndTheCameraFollows()
	{
		ToSystemMenu();
		StartLevel(1);
		Sheepdog dog = One<Sheepdog>();
		float cameraX = Camera.main.transform.position.x;
		// A tap west of the dog starts a walk with the clip flipped; within two seconds the camera
		// has followed by more than one unit.
		Play("tap -8 -8.75", "wait 0.1");
		Assert.True(dog.walking && !dog.running);
		Assert.Contains("Sheepdog(Clone) [sheepdog DogEastWalk flipped]", screen);
		Play("wait 2");
		Assert.True(Camera.main.transform.position.x < cameraX - 1f);
		Play("tap 8 -8.75", "tap 8 -8.75", "wait 0.1");
		Assert.True(dog.running);
		// The running dog plays the same walk clip at 30 fps, twice the stub's DefaultFps of 15.
		Assert.Contains("Sheepdog(Clone) [sheepdog DogEastWalk at 30 fps]", screen);
		Play("wait 2.2");
		Assert.True(dog.transform.position.x > 7f);
	}

	[Fact]
	public void SheepFleeTheDogIntoThePenEachCountedOnce()
	{
		ToSystemMenu();
		StartLevel(1);
		float clock = Clock;
		Play("tap 0 1", "wait 1");
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Sheep>(), sheep => sheep.walking && sheep.transform.position.z > 2.5f);
		SheepCounter counter = One<SheepCounter>();
		WaitUntil(() => counter.sheepCounter > 0, 5f);
		Assert.Contains("/12\"  \"+1 SEC\"", screen);
		// Allows 1.5 s of play to pass and adds a second for each penned sheep: with 2 counted,
		// the clock must stay above clock + 0.5.
		Assert.True(Clock > clock - 1.5f + counter.sheepCounter);
		// One balloon per counted sheep shows that no sheep was counted twice.
		Assert.Equal(counter.sheepCounter, UnityEngine.Object.FindObjectsOfType<Balloon>().Length);
		WaitUntil(() => State == "levelcomplete", 10f);
		Assert.Equal(12, counter.sheepCounter);
	}

	[Fact]
	public void TheCowStartledCostsThreeSecondsAndScattersTheSheepBesideIt()
	{
		ToSystemMenu();
		StartLevel(1);
		Cow cow = One<Cow>();
		Play("tap 4.5 0.25", "tap 4.5 0.25");
		// Read after the double tap, so a drop of more than 2.9 s comes from the 3 s penalty shown
		// as "-3 SECS".
		float clock = Clock;
		WaitUntil(() => cow.startled, 3f);
		Assert.Contains("\"-3 SECS\"", screen);
		Assert.True(Clock < clock - 2.9f);
		Play("wait 0.1");
		Assert.Contains("Cow(Clone) [cow Cow Moo Southeast]", screen);
		// At least one sheep is scattering, with its CowObj set to this cow.
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<Sheep>(), sheep => sheep.scatter && sheep.CowObj == cow.gameObject);
	}

	[Fact]
	public void TheDogOnABoneAddsThreeSecondsAndTheBoneGoes()
	{
		ToSystemMenu();
		StartLevel(1);
		Play("tap -6 -6.75");
		float clock = Clock;
		WaitUntil(() => screen.Contains("\"+3 SEC\""), 3f);
		// The 3 s bonus, less the time spent walking to the bone, must leave the clock more than
		// 1.5 s up.
		Assert.True(Clock > clock + 1.5f);
		Play("wait 1");
		Assert.Equal(0, Count("bone"));
	}

	[Fact]
	public void OnTheMapATapShowsTheNoTouchIconInsteadOfMovingTheDog()
	{
		ToSystemMenu();
		StartLevel(1);
		Play("tap buttonpressgametomap", "wait 0.1");
		Assert.True(Constants.Game.mapOn);
		// The map view puts the camera at y 30 with orthographic size 35; leaving the map sets 14
		// again.
		Assert.Equal(30f, Camera.main.transform.position.y);
		Assert.Equal(35f, Camera.main.GetComponent<tk2dCamera>().CameraSettings.orthographicSize);
		Vector3 pointer = GameObject.Find("Control Pointer").transform.position;
		Play("tap -6 -8", "wait 0.1");
		Assert.False(One<Sheepdog>().walking);
		// The pointer keeping its x shows that the tap set no target for the dog.
		Assert.Equal(pointer.x, GameObject.Find("Control Pointer").transform.position.x);
		Assert.Contains("No Touch Icon [no touch]", screen);
		Play("tap buttonpressmaptogame", "wait 0.1");
		Assert.False(Constants.Game.mapOn);
		Assert.Equal(14f, Camera.main.GetComponent<tk2dCamera>().CameraSettings.orthographicSize);
	}

	[Fact]
	public void PauseStopsTheClockResumeGoesOnAndQuitTearsTheLevelDown()
	{
		ToSystemMenu();
		StartLevel(1);
		Play("cancel", "wait 1");
		Assert.Equal("paused", Constants.Game.pauseState);
		float clock = Clock;
		Play("wait 2");
		// Exactly equal, as the paused clock does not move at all in two seconds.
		Assert.Equal(clock, Clock);
		Assert.Contains("\"PAUSED\"", screen);
		Play("tap buttonpauseresume", "wait 1.5");
		Assert.Equal("none", Constants.Game.pauseState);
		Assert.True(Clock < clock - 0.5f);
		Play("tap buttonpresspause", "wait 1");
		Assert.Equal("paused", Constants.Game.pauseState);
		Play("tap buttonquitplay", "wait 5");
		Assert.Equal("systemmenu", State);
		Assert.Equal(0, Count("sheep") + Count("sheepdog") + Count("cow") + Count("bone"));
	}

	[Fact]
	public void AWonLevelIsScoredStarredRecordedAndSavedThenNextGoesToLevelSelect()
	{
		ToSystemMenu();
		StartLevel(1);
		Play("tap 0 4");
		WaitUntil(() => State == "levelcomplete", 10f);
		// Seconds left when the level completes, cut to a whole number, which the score below
		// uses.
		int secondsLeft = (int)Clock;
		WaitUntil(() => State == "waitforscoreboard", 10f);
		Play("wait 0.1");
		Assert.Equal(0, Count("sheep") + Count("sheepdog") + Count("cow") + Count("bone"));
		WaitUntil(() => State == "scoreboardcontinue", 30f);
		Play("wait 0.1");
		// 100 points a sheep plus 20 a second left: with 40 s left, 1200 + 800 = 2000.
		Assert.Equal(12 * 100 + secondsLeft * 20, One<TotalPoints>().points);
		Assert.Contains("\"ALL SHEEP IN!\"  \"NEW RECORD!\"", screen);
		Assert.Contains("Scoreboard Star [star]", screen);
		Assert.True(Progress.hasStar[1]);
		Assert.Equal(One<TotalPoints>().points, Progress.bestLevelScores[1]);
		// Index 1 of the saved file's lines, like index 1 of hasStar and bestLevelScores, is level
		// 1, holding its star flag and best score.
		Assert.Contains("True " + Progress.bestLevelScores[1], File.ReadAllLines(Path.Combine(folder, "progress.txt"))[1]);
		Play("tap buttonnextpress", "wait 3");
		Assert.Equal("levelselect", State);
		Assert.Contains("Tile 1 [1], Star 1 [star]", screen);
	}

	[Fact]
	public void ALostLevelScoresOnlyItsSheepThenReplayAndMenu()
	{
		ToSystemMenu();
		StartLevel(1);
		// Level 1 has 1:00, so 62 s without a tap run the clock out.
		WaitUntil(() => State == "gameover", 62f);
		WaitUntil(() => State == "scoreboardcontinue", 30f);
		Play("wait 0.1");
		// With no sheep in, the score is 0 and no star is won.
		Assert.Equal(0, One<TotalPoints>().points);
		Assert.DoesNotContain("ALL SHEEP IN!", screen);
		Assert.DoesNotContain("NEW RECORD!", screen);
		Assert.False(Progress.hasStar[1]);
		Play("tap buttonreplaypress", "wait 8");
		Assert.Equal("playing", State);
		Assert.Equal(1, Constants.Game.currentLevel);
		Assert.Equal(12, Count("sheep"));
		WinLevel();
		Play("tap buttonsystemmenupress", "wait 4");
		Assert.Equal("systemmenu", State);
	}

	[Fact]
	public void SavedStarsAndBestScoresComeBackAfterARestart()
	{
		ToSystemMenu();
		StartLevel(1);
		WinLevel();
		int best = Progress.bestLevelScores[1];
		// A new host on the same folder reloads the saved star and best score, which level select
		// then shows.
		game = new GameHost(folder);
		ToSystemMenu();
		Play("tap buttonreplaylevelspress", "wait 3", "tap Level 1", "wait 0.1");
		Assert.Contains("Tile 1 [1], Star 1 [star]", screen);
		Assert.Equal("texts: \"LEVEL 1\"  \"" + best + "\"  \"1:00\"", Line("texts"));
	}

	[Fact]
	public void LevelsFourToSixOpenWithStarsOnOneToThreeAndSevenToNineWithStarsOnFourToSix()
	{
		// Stars on 1 to 5 open tiles up to 6 only; adding a star on 6 opens 7 to 9.
		for (int level = 1; level <= 5; level++) Progress.hasStar[level] = true;
		Progress.Save();
		game = new GameHost(folder);
		ToSystemMenu();
		Play("tap buttonreplaylevelspress", "wait 3");
		Assert.Equal("tap: Level 1, Level 2, Level 3, Level 4, Level 5, Level 6, buttonsystemmenupress", Line("tap"));
		Assert.Contains("Tile 6 [6], Tile 7 [locked]", screen);
		Progress.hasStar[6] = true;
		Progress.Save();
		game = new GameHost(folder);
		ToSystemMenu();
		Play("tap buttonreplaylevelspress", "wait 3");
		Assert.Contains("Level 9, buttonsystemmenupress", Line("tap"));
		Assert.Contains("Tile 9 [9], Tile 10 [locked]", screen);
	}

	[Fact]
	public void MusicAndSoundsFollowTheScreens()
	{
		ToSystemMenu();
		Music music = One<Music>();
		Play("tap buttonreplaylevelspress", "wait 0.2");
		Assert.Contains("tap leaf", Line("sounds"));
		// Read 0.2 s after the tap, the theme's volume is between 0.1 and 0.7.
		Assert.InRange(music.AudioTheme.volume, 0.1f, 0.7f);
		Play("wait 3", "tap Level 1", "wait 0.1", "tap buttonlevelconfirm");
		Assert.False(music.AudioTheme.isPlaying);
		// Waits until the fade into the level has less than 1.5 s of fadeTimer left, by which
		// point the birds are playing.
		WaitUntil(() => State == "fadetolevel" && Constants.Game.fadeTimer < 1.5f, 10f);
		Assert.True(music.AudioBirds.isPlaying);
		Assert.InRange(music.AudioBirds.volume, 0.1f, 0.9f);
		WaitUntil(() => State == "playing", 3f);
		Play("tap -3 -8.75");
		Assert.Equal("sounds: tap field, birds", Line("sounds"));
		Play("cancel", "wait 1", "tap buttonquitplay", "wait 1");
		Assert.False(music.AudioBirds.isPlaying);
	}

	[Fact]
	public void ExitGameFadesOutAndTheProgramEnds()
	{
		ToSystemMenu();
		Play("tap buttonexitgamepress", "wait 0.3");
		Assert.Contains("Fade [fade]", screen);
		// The program has not ended 0.3 s into the fade, and has ended 2 s later.
		Assert.False(game.ended);
		Play("wait 2");
		Assert.True(game.ended);
	}

	[Fact]
	public void TheMouseWheelZoomsTheMainCamera()
	{
		// CameraControl is switched off so that only the wheel changes the view size.
		Camera.main.GetComponent<CameraControl>().enabled = false;
		tk2dCameraSettings view = Camera.main.GetComponent<tk2dCamera>().CameraSettings;
		Play("scroll -1");
		// One step down takes the size from 14 to 14.3, compared to three decimal places.
		Assert.Equal(14.3f, view.orthographicSize, 3);
		Play("scroll 1", "scroll 1");
		Assert.Equal(14f, view.orthographicSize);
	}
}
