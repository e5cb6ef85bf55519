/*
 * Drives the game headlessly through Program's typed commands (click, key, wait, enter, exit, set,
 * move) and checks the resulting scene state, console output and saved preferences. Each test
 * begins with Start or Play, which reset stored preferences, delete Player.log, capture Console
 * output into a fresh StringWriter and start the program. The tests therefore share static state
 * and need to run one at a time. Small helpers look objects up by name and read the last " plays "
 * line of the captured output to learn which animation ran. Waits are seconds of game time
 * advanced by the "wait" command.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnitySampleAssets.Cameras;
using UnitySampleAssets.Vehicles.Car;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scenes as the program builds them, with the player's typed commands.
public class GameTests
{
	/// <summary>
	/// Holds the Console output gathered since the latest Start. LastPlayed and the "can't be
	/// clicked" check read it, and it is replaced on each Start, so earlier output is never seen.
	/// </summary>
	StringWriter output;

	/// <summary>
	/// Order matters here. Preferences are reset and the log removed before Program.Start, and
	/// Console is redirected first so the start-up animation line is captured.
	/// </summary>
	void Start()
	{
		Preferences.Instance.Reset();
		File.Delete("Player.log");
		output = new StringWriter();
		Console.SetOut(output);
		Program.Start();
	}

	/// <summary>
	/// Sets LevelUnlock after Start's reset so that it governs the level buttons. It then opens the
	/// selection, clicks the level and waits 0.1 s for it to load; for example, Play(2, 2) begins
	/// level 2 with levels 1 and 2 open.
	/// </summary>
	void Play(int level, int unlocked)
	{
		Start();
		Preferences.Instance.LevelUnlock = unlocked;
		Run("click btnPlay", "click Level" + level, "wait 0.1");
	}

	static void Run(params string[] lines)
	{
		foreach (string line in lines)
			Program.Run(line);
	}

	/// <summary>
	/// Does one full scoop: the bucket fills in SandPile and empties over _sandReceiver.
	/// FullScoopsLoadTheTruckThenHandOver shows that emptying without filling adds no load.
	/// </summary>
	static void Scoop()
	{
		Run("enter Bucket SandPile", "exit Bucket SandPile", "enter Bucket _sandReceiver", "exit Bucket _sandReceiver");
	}

	static GameObject Find(string name)
	{
		return Program.Find(name);
	}

	static bool Shown(string name)
	{
		return Find(name).activeInHierarchy;
	}

	/// <summary>
	/// Takes the text after the last " plays ", which is 7 characters long, so "x plays
	/// dialGameOver 0" gives "dialGameOver 0". It throws if nothing has played since Start.
	/// </summary>
	string LastPlayed()
	{
		string line = output.ToString().Split('\n').Last(l => l.Contains(" plays "));
		return line.Substring(line.IndexOf(" plays ") + 7).Trim();
	}

	static string Timer()
	{
		return Find("txtTimer").GetComponent<Text>().text;
	}

	static bool Driving(string player)
	{
		return Find(player).GetComponent<CarUserControl>().enabled;
	}

	/// <summary>
	/// Maps Euler angles from 0..360 to -180..180 so that small negative tilts compare as
	/// negatives: 359.8 becomes -0.2, while 45 stays 45.
	/// </summary>
	static float Angle(Transform t)
	{
		float angle = t.localEulerAngles.x;
		return angle > 180 ? angle - 360 : angle;
	}

	[Fact]
	public void MainMenuVisitsExitAndSelection()
	{
		Start();
		Assert.Equal("MainMenuAnim", LastPlayed());
		Program.Start();
		Assert.Equal("MainMenuAnim", LastPlayed());
		// A third start without a Reset in between is expected to play RateUsAnim instead of the
		// main menu.
		Program.Start();
		Assert.Equal("RateUsAnim", LastPlayed());
		Run("key escape");
		Assert.Equal("ExitAnim", LastPlayed());
		Run("click btnNo");
		Assert.Equal("MainMenuAnim", LastPlayed());
		Run("click btnExit");
		Assert.Equal("ExitAnim", LastPlayed());
		Run("click btnPlay");
		Assert.Equal("SelectionAnim", LastPlayed());
		Assert.True(Shown("Selection"));
		Run("key escape");
		Assert.Equal("MainMenuAnim", LastPlayed());
		Assert.False(Shown("Selection"));
		Run("click btnRate");
		Assert.Equal("MainMenuAnim", LastPlayed());
		// Calls Program.Run directly because the Run helper discards its bool result. From the
		// main menu, btnHelp is expected to report true and btnYes false.
		Assert.True(Program.Run("click btnHelp"));
		Assert.False(Program.Run("click btnYes"));
	}

	[Fact]
	public void LevelsBeyondTheUnlockedOneAreLocked()
	{
		Start();
		Preferences.Instance.LevelUnlock = 3;
		Run("click btnPlay");
		for (int level = 1; level <= 5; level++)
		{
			GameObject button = Find("Level" + level);
			Image image = button.transform.FindChild("Image").GetComponent<Image>();
			bool locked = image.enabled && image.sprite != null && image.sprite.name == "Lock";
			Assert.Equal(level <= 3, button.GetComponent<Button>().enabled);
			Assert.Equal(level > 3, locked);
		}
		// A locked level button is disabled, so the click only logs that it can't be clicked. The
		// selection stays shown and Level remains 1.
		Run("click Level4", "wait 0.1");
		Assert.Contains("Level4 can't be clicked", output.ToString());
		Assert.True(Shown("Selection"));
		Assert.Equal(1, Preferences.Instance.Level);
	}

	[Fact]
	public void ChoosingALevelLoadsItsGame()
	{
		Start();
		Preferences.Instance.LevelUnlock = 3;
		Run("click btnPlay");
		GameObject pleaseWait = Find("PleaseWait");
		Assert.False(pleaseWait.activeSelf);
		Run("click Level3");
		Assert.True(pleaseWait.activeSelf);
		// The chosen level is expected in PlayerPrefs.txt at once, before the wait that lets the
		// level load.
		Assert.Contains("level=3", File.ReadAllLines("PlayerPrefs.txt"));
		Assert.NotNull(Find("Loading"));
		Run("wait 0.1");
		Assert.Equal("220", Timer());
	}

	[Fact]
	public void LevelStartsAtItsSpawns()
	{
		Play(2, 2);
		Assert.Equal(new Vector3(60, 0, 0), Find("PlayerTruck").transform.position);
		Assert.Equal(new Vector3(60, 0, 15), Find("PlayerExcavator").transform.position);
		for (int place = 1; place <= 5; place++)
			Assert.Equal(place == 2, Shown("Place" + place));
		Assert.Same(Find("PlayerExcavator").transform.FindChild("CamTarget"), Find("Car Camera Rig").GetComponent<AutoCam>().Target);
		Run("wait 0.5");
		Assert.True(Driving("PlayerExcavator"));
		Assert.False(Driving("PlayerTruck"));
		Assert.True(Shown("ControlsExcavator"));
		Assert.False(Shown("ControlsTruck"));
		Assert.Equal(5, Find("PlayerTruck").rigidbody.drag);
	}

	[Fact]
	public void CountdownEndsInGameOver()
	{
		Play(1, 1);
		// Including Play's 0.1 s, the clock has run 1.9 s and still shows 120; at 2.1 s it shows
		// 119. Setting the text to 0 then ends the countdown.
		Run("wait 1.8");
		Assert.Equal("120", Timer());
		Run("wait 0.2");
		Assert.Equal("119", Timer());
		Run("set txtTimer Text text 0", "wait 1");
		Assert.Equal("dialGameOver 0", LastPlayed());
		// Game over first plays its dialog at normal speed. Only 2 s later is the time scale 0 and
		// audio paused.
		Assert.Equal(1, Time.timeScale);
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void PauseFreezesOnlyWhenLeftOverTwoSeconds()
	{
		Play(1, 1);
		// A pause resumed after 1 s does not freeze the game, so the timer keeps counting down to
		// 118. A pause left for 3 s stops time, and the count then stays put.
		Run("click btnPaused", "wait 1", "click btnContinue", "wait 2");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal("118", Timer());
		Run("click btnPaused", "wait 3");
		Assert.Equal(0, Time.timeScale);
		string count = Timer();
		Run("wait 3");
		Assert.Equal(count, Timer());
	}

	[Fact]
	public void FullScoopsLoadTheTruckThenHandOver()
	{
		Play(2, 2);
		Run("enter Bucket _sandReceiver", "exit Bucket _sandReceiver");
		Assert.False(Shown("Sand1"));
		Run("enter Bucket SandPile");
		Assert.True(Shown("SandInBucket"));
		Run("exit Bucket SandPile", "enter Bucket _sandReceiver", "exit Bucket _sandReceiver");
		Assert.True(Shown("Sand1"));
		Assert.False(Shown("Sand2"));
		Assert.False(Shown("SandInBucket"));
		Assert.False(Shown("Arrow2"));
		Scoop();
		Assert.True(Shown("Sand2"));
		Assert.True(Shown("Arrow2"));
		Assert.False(Shown("Start"));
		Assert.Same(Find("PlayerTruck").transform.FindChild("CamTarget"), Find("Car Camera Rig").GetComponent<AutoCam>().Target);
		Run("wait 0.5");
		Assert.True(Driving("PlayerTruck"));
		Assert.False(Driving("PlayerExcavator"));
		Assert.Equal(0.7f, Find("PlayerTruck").rigidbody.drag);
	}

	[Fact]
	public void LoadsInTheCircleCompleteTheLevel()
	{
		Play(2, 2);
		Scoop();
		Scoop();
		// Completion needs the loads to stay in the Circle for 2 s after the last one enters. At
		// 1.9 s after Sand2 nothing has played; at 2.0 s levelCompleteAnim plays.
		Run("enter Sand1 Circle", "wait 2", "enter Sand2 Circle", "wait 1.9");
		Assert.DoesNotContain("levelCompleteAnim", output.ToString());
		Run("wait 0.1");
		Assert.Equal("levelCompleteAnim", LastPlayed());
		Assert.False(Shown("btnPaused"));
		// Finishing level 2 raises LevelUnlock to 3. Replaying level 1 leaves it at 3, and level 5
		// leaves it at 5 and hides btnNext.
		Assert.Equal(3, Preferences.Instance.LevelUnlock);
		Assert.Equal(1, Time.timeScale);
		Run("wait 2");
		Assert.Equal(0, Time.timeScale);
		// btnNext loads the following level, whose timer starts at 220, as level 3's does in
		// ChoosingALevelLoadsItsGame.
		Run("click btnNext", "wait 0.1");
		Assert.Equal("220", Timer());

		Play(1, 3);
		Scoop();
		Run("enter Sand1 Circle", "wait 2.1");
		Assert.Equal("levelCompleteAnim", LastPlayed());
		Assert.Equal(3, Preferences.Instance.LevelUnlock);

		Play(5, 5);
		Scoop();
		Scoop();
		Scoop();
		Run("enter Sand1 Circle", "enter Sand2 Circle", "enter Sand3 Circle", "wait 2.1");
		Assert.Equal("levelCompleteAnim", LastPlayed());
		Assert.False(Shown("btnNext"));
		Assert.Equal(5, Preferences.Instance.LevelUnlock);
	}

	[Fact]
	public void SwitchingByHandCentresTheSteering()
	{
		Play(1, 1);
		// Switching vehicles by button resets the steering Scrollbar of the vehicle being left to
		// its centre of 0.5 at once. Control passes to the other vehicle after 0.5 s.
		Run("wait 0.5", "set SteerExcavator Scrollbar value 0.2", "click btnTruck");
		Assert.Equal(0.5f, Find("SteerExcavator").GetComponent<Scrollbar>().value);
		Run("wait 0.5");
		Assert.True(Driving("PlayerTruck"));
		Assert.True(Shown("ControlsTruck"));
		Run("set SteerTruck Scrollbar value 0.8", "click btnExcavator");
		Assert.Equal(0.5f, Find("SteerTruck").GetComponent<Scrollbar>().value);
		Run("wait 0.5");
		Assert.True(Driving("PlayerExcavator"));
		Assert.False(Driving("PlayerTruck"));
	}

	[Fact]
	public void StoryShowsWhileThePlayersAreClose()
	{
		Play(1, 1);
		Assert.False(Shown("StoryTeller"));
		// Moving the excavator from 30 0 9 to 30 0 11 crosses the distance at which the story
		// panel is hidden again.
		Run("move PlayerExcavator 30 0 9");
		Assert.True(Shown("StoryTeller"));
		Run("move PlayerExcavator 30 0 11");
		Assert.False(Shown("StoryTeller"));
	}

	[Fact]
	public void TrailerAndDoorMoveWithinTheirLimits()
	{
		Play(1, 1);
		AudioSource sound = Find("PlayerTruck").GetComponent<AudioSource>();
		Transform trailer = Find("Trailer").transform, door = Find("Door").transform;
		Assert.False(sound.isPlaying);
		// Setting StateTrailer starts the truck's sound and tilts the trailer to about 45 degrees
		// within 4 s; -1 brings it back to about 0. The door likewise opens to about 90 degrees in
		// 3 s and closes again.
		Run("set PlayerTruck TruckControl StateTrailer 1");
		Assert.True(sound.isPlaying);
		Run("wait 4");
		Assert.InRange(Angle(trailer), 45f, 45.3f);
		Run("set PlayerTruck TruckControl StateTrailer -1", "wait 4");
		Assert.InRange(Angle(trailer), -0.3f, 0.01f);
		Run("set PlayerTruck TruckControl StateDoor 1", "wait 3");
		Assert.InRange(Angle(door), 90f, 91f);
		Run("set PlayerTruck TruckControl StateDoor -1", "wait 3");
		Assert.InRange(Angle(door), -1f, 0.01f);
	}

	[Fact]
	public void UnloadHintFollowsTheCircle()
	{
		Play(1, 1);
		Run("enter PlayerTruck Place1");
		Assert.Contains("Place sand here", File.ReadAllText("Player.log"));
		Assert.False(Shown("UnloadHere"));
		Run("enter PlayerTruck Circle");
		Assert.True(Shown("UnloadHere"));
		Run("exit PlayerTruck Circle");
		Assert.False(Shown("UnloadHere"));
	}

	[Fact]
	public void WorkerPatrolsTheWaypoints()
	{
		Play(1, 1);
		Transform worker = Find("Worker").transform;
		Vector3 first = Find("WP1").transform.position;
		// The worker is expected at WP1 (within 0.5) at 2.5 s and still at 3 s, gone by 3.5 s, and
		// back 13 s later. Once deathState is true it stays there.
		Run("wait 2.5");
		Assert.True(Vector3.Distance(worker.position, first) < 0.5f);
		Run("wait 0.5");
		Assert.True(Vector3.Distance(worker.position, first) < 0.5f);
		Run("wait 0.5");
		Assert.True(Vector3.Distance(worker.position, first) > 0.5f);
		Run("wait 13");
		Assert.True(Vector3.Distance(worker.position, first) < 0.5f);
		Run("set Worker WayPoint deathState true", "wait 2");
		Assert.True(Vector3.Distance(worker.position, first) < 0.5f);
	}

	[Fact]
	public void ArrowFacesItsPlaceAndWaterScrolls()
	{
		Play(1, 1);
		Scoop();
		Run("move PlayerTruck 0 0 10");
		Transform arrow = Find("Arrow1").transform;
		Quaternion facing = Quaternion.LookRotation(Find("Place1").transform.position - arrow.position);
		Assert.Equal(facing.ToString(), arrow.rotation.ToString());
		Material water = Find("Water").GetComponent<Renderer>().material;
		float offset = water.mainTextureOffset.x;
		Run("wait 1");
		// The water texture's offset grows by 0.5 for each second of wait; the check uses 3
		// decimal places.
		Assert.Equal(offset + 0.5f, water.mainTextureOffset.x, 3);
	}

	[Fact]
	public void ProgressIsSavedAndResetRestoresDefaults()
	{
		// Uses Preferences alone, without starting the program. Each change of LevelUnlock is
		// expected in PlayerPrefs.txt as levelUnlock=N, and Reset brings it back to 1.
		Preferences.Instance.Reset();
		Preferences.Instance.LevelUnlock = 4;
		Assert.Contains("levelUnlock=4", File.ReadAllLines("PlayerPrefs.txt"));
		Preferences.Instance.Reset();
		Assert.Equal(1, Preferences.Instance.LevelUnlock);
		Assert.DoesNotContain("levelUnlock=4", File.ReadAllLines("PlayerPrefs.txt"));
	}
}
