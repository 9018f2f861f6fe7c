/*
 * Plays the game end to end through Player.Do, whose commands tap a button, wait a number of
 * seconds, press a key, walk one object to another or aim the FPS view at a target; each returns
 * the text of what the screen showed. Level starts a level from the menus, Play runs a whole
 * ';'-separated script, and Completes also checks the level-complete dialog and the unlock that
 * follows. Between steps the tests read the scene's objects, Text components and PlayerPrefs by
 * name. Most level scripts open with "wait 5", and the start test shows the level's controls
 * appearing only after that delay.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game, played through the player's commands on the scenes that it builds.
public class GameTests
{
	internal static Player Level (int level)
	{
		// This is static state, so it is set again before every level.
		ObjectiveStatus.showObjective = false;
		Player player = new Player ();
		PlayerPrefs.SetInt ("UnlockedLevel", level);
		player.Do ("tap OnPlay");
		// No SelectLevel tap comes first, so which level starts rests on UnlockedLevel having just
		// been set to the requested number.
		player.Do ("tap OnSelect");
		return player;
	}

	// Runs the commands, separated by ';', and returns all that the screen showed.
	internal static string Play (Player player, string commands)
	{
		// Split keeps the space after each ';', so Do receives commands such as " wait 7.1" with a
		// leading blank.
		return string.Concat (commands.Split (';').Select (player.Do));
	}

	/// <summary>
	/// Find returns null for a missing or inactive object, so TextOf then throws rather than giving
	/// an empty string.
	/// </summary>
	static string TextOf (string name) { return GameObject.Find (name).GetComponent<Text> ().text; }

	static Player Completes (int level, string commands, params string[] shown)
	{
		Player player = Level (level);
		string seen = Play (player, commands);
		foreach (string text in shown)
			Assert.Contains (text, seen);
		// The stub Resources.Load names each placeholder after its path, so the sprite's name
		// tells which dialog image was loaded.
		Assert.Equal ("2D/Dialogs/LevelComplete", GameObject.Find ("Title").GetComponent<Image> ().sprite.name);
		// The (bool) cast uses Object's implicit operator, which is false when Find gave null;
		// Restart shows only after level 12, and Next only before it.
		Assert.Equal (level == 12, (bool)GameObject.Find ("Restart"));
		Assert.Equal (level < 12, (bool)GameObject.Find ("Next"));
		// Level 7 unlocks 8, while level 12 leaves the count at 12.
		Assert.Equal (System.Math.Min (level + 1, 12), PlayerPrefs.GetInt ("UnlockedLevel"));
		return player;
	}

	[Fact]
	public void MainMenuPlaysAsksBeforeQuittingAndOpensMoreApps ()
	{
		Player player = new Player ();
		Assert.Contains ("ExitDialog", player.Do ("key Escape"));
		Assert.DoesNotContain ("ExitDialog", player.Do ("tap OnNo"));
		player.Do ("key Escape");
		player.Do ("tap OnYes");
		Assert.True (Engine.quit);
		PlayerPrefs.SetInt ("Ads", 1);
		// With the Ads pref at 1, the main menu shows no RemoveAds button even after a short wait.
		Assert.DoesNotContain ("RemoveAds", player.Do ("wait 0.1"));
		Assert.StartsWith ("scene 1", player.Do ("tap OnPlay"));
	}

	[Fact]
	public void LevelSelectionUnlocksLevelOneAndStartsOnlyUnlockedLevels ()
	{
		Player player = new Player ();
		player.Do ("tap OnPlay");
		Assert.Equal (1, PlayerPrefs.GetInt ("UnlockedLevel"));
		// The first child of button 1 is hidden and that of button 2 shown while only level 1 is
		// unlocked.
		Assert.False (GameObject.Find ("1").transform.GetChild (0).gameObject.activeSelf);
		Assert.True (GameObject.Find ("2").transform.GetChild (0).gameObject.activeSelf);
		player.Do ("tap SelectLevel 2");
		// Tapping the locked level 2 still shows its picture, but LevelID reads 1.
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		Assert.Equal ("2D/LevelImages/IMG_2", GameObject.Find ("Image").GetComponent<Image> ().sprite.name);
		Assert.StartsWith ("scene 0", player.Do ("tap OnBack"));
		player.Do ("tap OnPlay");
		player.Do ("tap SelectLevel 1");
		// OnSelect is called directly so that Loading can be seen before any time passes.
		GameObject.Find ("LevelSelection").GetComponent<LevelSelection> ().OnSelect ();
		Assert.NotNull (GameObject.Find ("Loading"));
		Assert.Contains ("GO TO SAW BLADE TOOL AND SHARP YOUR AXE.", player.Do ("wait 0.1"));
		// The main menu is scene 0, level selection scene 1 and the level scene 2.
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void LevelStartsAtItsSpotWithItsObjectiveThenTheTimer ()
	{
		Player player = Level (3);
		Assert.Equal (GameObject.Find ("Start3").transform.position, GameObject.Find ("Farmer").transform.position);
		Assert.Equal ("GO TO FARM LAND AND PLOW LAND.", TextOf ("NextTaskText"));
		// Nothing of the timer shows at 4.9 seconds; at 5.0 the objective is gone and the controls
		// and the clock appear.
		Assert.DoesNotContain ("TimeBar", player.Do ("wait 4.9"));
		string shown = player.Do ("wait 0.1");
		Assert.DoesNotContain ("ObjectiveDialog", shown);
		Assert.Contains ("Pause [button]", shown);
		Assert.Contains ("Joystick", shown);
		Assert.Contains ("Time \"6:55\"", shown);
		Vector3 toTask = GameObject.Find ("Plowing").transform.position - GameObject.Find ("Arrow").transform.position;
		// The arrow's yaw is the same atan2(dx, dz) that the stub LookAt uses, so it points from
		// the arrow to the task's object.
		Assert.Equal (Mathf.Atan2 (toTask.x, toTask.z) * Mathf.Rad2Deg, GameObject.Find ("Arrow").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TimeUpShowsTheFailedDialogWithRestartOnly ()
	{
		Player player = Level (5);
		// The failed dialog must appear after 119.9 seconds and by 120.1.
		Assert.DoesNotContain ("GameEnd", player.Do ("wait 119.9"));
		string shown = player.Do ("wait 0.2");
		Assert.Equal ("TimeUp", PlayerPrefs.GetString ("GameOver"));
		Assert.Contains ("Title <2D/Dialogs/LevelFailed>", shown);
		Assert.Contains ("Restart", shown);
		Assert.DoesNotContain ("Next", shown);
		// A failed level unlocks nothing, so UnlockedLevel stays 5.
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockedLevel"));
	}

	[Fact]
	public void LevelCompleteButtonsLoadTheirScenes ()
	{
		Player player = Completes (7, "wait 5; look FPS Thief1; tap OnFire; look FPS Thief2; tap OnFire; wait 3.1");
		// After level 7, Next opens level 8, whose objective is four goats, and Restart then
		// replays level 8, not level 7.
		Assert.Contains ("KILL 4 GOATS.", player.Do ("tap OnNext"));
		Assert.Contains ("KILL 4 GOATS.", player.Do ("tap OnRestart false"));
		Assert.StartsWith ("scene 0", player.Do ("tap OnMainMenu true"));
	}

	[Fact]
	public void PauseStopsTimeTheJoystickAndTheFarmerUntilResumed ()
	{
		Player player = Level (1);
		player.Do ("wait 5");
		Assert.Contains ("PauseDialog", player.Do ("tap OnPause"));
		Assert.StartsWith ("the joystick is off", player.Do ("walk Farmer Box006"));
		// The clock reads 4:55 after five seconds of play and still reads it after two more paused
		// seconds.
		Assert.Contains ("Time \"4:55\"", player.Do ("wait 2"));
		Assert.False (GameObject.Find ("Farmer").GetComponent<AudioListener> ().enabled);
		Assert.DoesNotContain ("PauseDialog", player.Do ("tap OnResume"));
		Assert.StartsWith ("Farmer reached Box006", player.Do ("walk Farmer Box006"));
		// Once resumed, the clock moves again within 0.1 second, so the frozen text is gone.
		Assert.DoesNotContain ("Time \"4:55\"", player.Do ("wait 0.1"));
	}

	[Fact]
	public void ObjectiveStopsTheFarmerAndItsCameraUntilItCloses ()
	{
		Player player = Level (1);
		// wait 7.1 covers the sharpening; the objective that follows holds the camera and the
		// farmer for 3 seconds.
		Play (player, "wait 5; walk Farmer Box006; tap OnSharpenAxe; wait 7.1");
		MouseOrbitImproved orbit = GameObject.Find ("Camera").GetComponent<MouseOrbitImproved> ();
		Assert.False (orbit.enabled);
		Assert.False (GameObject.Find ("Farmer").GetComponent<LocomotionPlayer> ().enabled);
		player.Do ("wait 3");
		Assert.True (orbit.enabled);
		Assert.True (GameObject.Find ("Farmer").GetComponent<LocomotionPlayer> ().enabled);
	}

	[Fact]
	public void Level1SharpenTheAxeAndCutTheLogs ()
	{
		// Each "wait 3" or "wait 3.1" lets a message pass before the next walk or tap, as the
		// objective test shows for the 3 seconds after sharpening.
		Completes (1, "wait 5; walk Farmer Box006; tap OnSharpenAxe; wait 7.1; wait 3; walk Farmer LogCollider; tap OnCutLogs; wait 2.1; wait 3.1",
			"SharpenAxeButton", "WOW! YOU HAVE SHARPEN YOUR AXE.", "CutLogsButton", "GREAT WORK, YOU CUT ALL LOGS.");
	}

	[Fact]
	public void Level2MilkTheCowLoadTheMilkAndDriveTheCart ()
	{
		Completes (2, "wait 5; walk Farmer cow; tap OnMilking; wait 1; tap OnMilkingAnimationDown; wait 7; wait 3.1; walk Farmer MilkDrums; tap OnLoading;"
			+ "wait 3; wait 3.1; walk Horse Cyclone; wait 3.1",
			"MilkingButton", "MilkButton", "WOW! YOU HAVE COLLECTED MILK.", "LoadingButton", "GREAT WORK, MILK DRUMS LOADED ON CART.", "MILK DELIVERED SUCCESSFULLY.");
	}

	[Fact]
	public void Level3PlowSeedAndWaitForTheRain ()
	{
		// Seven seed points, each a walk, a tap and a 3.1-second wait.
		string seed = string.Concat (Enumerable.Repeat ("walk Farmer SeedPoint; tap OnSeeding; wait 3.1;", 7));
		Completes (3, "wait 5; walk Farmer FieldBoundary; tap OnPlowing; wait 2; wait 3.1;" + seed + "wait 5; wait 3.1",
			"PlowingButton", "LAND PLOWED SUCCESSFULLY.", "SeedingButton", "LAND SEEDED SUCCESSFULLY.", "WOW! IT'S RAINING.");
		Assert.NotNull (GameObject.Find ("Rain"));
	}

	[Fact]
	public void Level4RideHarvestLoadTheWheatAndDriveTheCart ()
	{
		Completes (4, "wait 5; tap OnHorseRiding; wait 3.1; walk Farmer Harvesting; tap OnHorseLeaving; wait 3.1; walk Farmer WheatBundle; tap OnLoading;"
			+ "wait 3; wait 3.1; walk Horse Cyclone; wait 3.1",
			"YOU RIDE ON HORSE.", "HorseLeaving", "CROPS HARVESTED.", "CROPS LOADED.", "CROPS DELIVERED.");
	}

	[Fact]
	public void Level5ShootThreeDucksThenTheEagle ()
	{
		Player player = Level (5);
		// A shot with nothing in view leaves the count at 0 of 3.
		Assert.Contains ("Count \"0 / 3\"", Play (player, "wait 5; tap OnFire"));
		CnControls.SimpleJoystick joystick = GameObject.Find ("Joystick").GetComponent<CnControls.SimpleJoystick> ();
		player.Do ("tap OnPause");
		// Pausing sets the joystick's range to 0 and resuming gives back 50, the stub's starting
		// value.
		Assert.Equal (0, joystick.MovementRange);
		player.Do ("tap OnResume");
		Assert.Equal (50, joystick.MovementRange);
		Assert.Contains ("Count \"1 / 3\"", Play (player, "look FPS Duck1; tap OnFire"));
		Assert.Contains ("YOU KILLED ALL DUCKS.", Play (player, "look FPS Duck2; tap OnFire; look FPS Duck3; tap OnFire"));
		// The eagle is shot only after the ducks' message has passed.
		Assert.Contains ("GREAT! YOU KILLED EAGLE.", Play (player, "wait 3.1; look FPS EagleBird; tap OnFire"));
		Assert.Contains ("Next", player.Do ("wait 3.1"));
	}

	[Fact]
	public void Level6FishAtBothPoints ()
	{
		Completes (6, "wait 5; walk Farmer FishingPoint1; tap OnFishing; wait 5.1; wait 3.1; walk Farmer FishingPoint2; tap OnFishing; wait 5.1; wait 3.1",
			"FishingButton", "NOW GO TO NEXT POINT FOR FISHING.", "YOU CAUGHT FISHES.");
	}

	[Fact]
	public void Level7ShootTwoThieves ()
	{
		Completes (7, "wait 5; look FPS Thief1; tap OnFire; look FPS Thief2; tap OnFire; wait 3.1", "GREAT! YOU KILLED THIEVES.");
	}

	[Fact]
	public void Level8ShootFourGoats ()
	{
		Completes (8, "wait 5; look FPS Goat1; tap OnFire; look FPS Goat2; tap OnFire; look FPS Goat3; tap OnFire; look FPS Goat4; tap OnFire; wait 3.1",
			"Count \"3 / 4\"", "GREAT! YOU KILLED GOATS.");
	}

	[Fact]
	public void Level9LoadTheBarrelsAndDriveTheCart ()
	{
		Completes (9, "wait 5; walk Farmer barells; tap OnLoading; wait 3; wait 3.1; walk Horse Cyclone; wait 3.1",
			"GREAT WORK, BARRELS LOADED ON CART.", "BARRELS DELIVERED SUCCESSFULLY.");
	}

	[Fact]
	public void Level10LoadTheHayAndDriveTheCart ()
	{
		Completes (10, "wait 5; walk Farmer hay; tap OnLoading; wait 3; wait 3.1; walk Horse Cyclone; wait 3.1",
			"GREAT WORK, HAY BUNDLES LOADED ON CART.", "HAY BUNDLES DELIVERED SUCCESSFULLY.");
	}

	[Fact]
	public void Level11CatchTheRunningBull ()
	{
		// The bull is caught just by walking the farmer into it, with no button to tap.
		Completes (11, "wait 5; walk Farmer Bull; wait 3.1", "GREAT! YOU CAPTURED BULL.");
		// The stub Animation starts as playing, so false here means the game stopped it.
		Assert.False (GameObject.Find ("Bull").GetComponent<Animation> ().isPlaying);
	}

	[Fact]
	public void Level12DriveTheLoadedCart ()
	{
		Player player = Completes (12, "wait 5; walk Horse Cyclone; wait 3.1", "WOW! YOU DELIVERED ALL THE STUFF.");
		Play (player, "tap OnMainMenu true; tap OnPlay");
		// The selection screen opens on level 12's picture, the highest unlocked level.
		Assert.Equal ("2D/LevelImages/IMG_12", GameObject.Find ("Image").GetComponent<Image> ().sprite.name);
	}
}
