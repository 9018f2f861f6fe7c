/*
 * Drives the objective dialog for the level stored under "LevelID" in PlayerPrefs. On start it
 * shows that level's first task for five seconds while the time bar, pause button and joystick
 * stay hidden. Other scripts set the static showObjective flag when a step is finished, and Update
 * answers it. It writes status text based on which step marker objects are active in the scene,
 * then freezes the farmer for three seconds. It then unfreezes the farmer and deactivates that
 * level's markers so they are not reported again. Markers therefore act as one-shot signals:
 * something outside this class activates one, and this class consumes it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveStatus : MonoBehaviour {

	public GameObject objectiveDialog;
	/// <summary>
	/// The parent objects of currentTask and nextTask are switched on and off to hide a whole task
	/// panel, not just its text.
	/// </summary>
	public Text currentTask;
	public Text nextTask;
	public GameObject timeBar;
	public GameObject pause;
	public GameObject joyStick;

	/// <summary>
	/// Static, so a script without a reference to this component can ask for a report;
	/// ToolCollision sets it when logs are cut or land is plowed.
	/// </summary>
	public static bool showObjective;

	// Use this for initialization
	void Start () {
		// These stay hidden until the intro coroutine restores them five seconds later.
		timeBar.SetActive (false);
		pause.SetActive (false);
		joyStick.SetActive (false);
		// GetInt with no default gives 0 when the key is missing, and 0 matches no level case.
		StartCoroutine(StartFarmerActivities (PlayerPrefs.GetInt ("LevelID")));
	}

	// Update is called once per frame
	void Update () {
		if (showObjective) {
			// The flag is cleared before the report runs, so each set gives one report. Setting it
			// again while the dialog is up starts a second three-second hide.
			showObjective = false;
			// ShowStatus has to read the markers before ShowObjective's delayed SwitchObjective
			// deactivates them.
			ShowStatus(PlayerPrefs.GetInt("LevelID"));
			ShowObjective ();
		}
	}

	/// <summary>
	/// Every listed level hides the current-task panel so that only the first task shows. The panel
	/// comes back after the wait.
	/// </summary>
	IEnumerator StartFarmerActivities(int levelID){
		objectiveDialog.SetActive (true);

		// A level outside 1 to 12 leaves nextTask's text as it was, but the dialog is still shown
		// for five seconds.
		switch (levelID) {

		case 1:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "GO TO SAW BLADE TOOL AND SHARP YOUR AXE.";
			break;

		case 2:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "GO TO BARN FOR MILKING COWS.";
			break;

		case 3:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "GO TO FARM LAND AND PLOW LAND.";
			break;

		case 4:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "RIDE YOUR HORSE.";
			break;

		case 5:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "KILL 3 DUCKS.";
			break;

		case 6:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "GO TO LAKE FOR FISHING.";
			break;

		case 7:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "KILL 2 THIEVES.";
			break;

		case 8:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "KILL 4 GOATS.";
			break;

		case 9:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "LOAD BARRELS ON CART.";
			break;

		case 10:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "LOAD HAY CRATES ON CART.";
			break;

		case 11:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "RUN BEHIND BULL AND CAPTURE HIM.";
			break;

		case 12:
			currentTask.transform.parent.gameObject.SetActive (false);
			nextTask.text = "DELIVER THE STUFF LOADED IN CART.";
			break;

		}
		// WaitForSeconds counts scaled time, so a time scale of zero holds the intro open.
		yield return new WaitForSeconds (5f);
		timeBar.SetActive (true);
		pause.SetActive (true);
		joyStick.SetActive (true);
		currentTask.transform.parent.gameObject.SetActive (true);
		objectiveDialog.SetActive (false);
	}

	/// <summary>
	/// Turns off the farmer's animation, movement, input and camera orbit while the dialog is
	/// shown, so the player cannot act during the report.
	/// </summary>
	void ShowObjective(){
		objectiveDialog.SetActive (true);
		// GameObject.Find returns only active objects, so an inactive or missing farmer skips the
		// whole block. Each component is checked before it is disabled, and GetChild(6) needs the
		// farmer to have at least seven children.
		if (GameObject.Find ("Farmer")) {
			if (GameObject.Find ("Farmer").GetComponent<Animator>()) {
				GameObject.Find ("Farmer").GetComponent<Animator> ().enabled = false;
			}
			if (GameObject.Find ("Farmer").GetComponent<CharacterController>()) {
				GameObject.Find ("Farmer").GetComponent<CharacterController> ().enabled = false;
			}
			if (GameObject.Find ("Farmer").GetComponent<LocomotionPlayer>()) {
				GameObject.Find ("Farmer").GetComponent<LocomotionPlayer> ().enabled = false;
			}
			if (GameObject.Find ("Farmer").transform.GetChild (6).GetComponent<MouseOrbitImproved>()) {
				GameObject.Find ("Farmer").transform.GetChild (6).GetComponent<MouseOrbitImproved> ().enabled = false;
			}
		}
		// The three-second hide also ends by consuming the level's markers, so the order is:
		// report, freeze, wait, unfreeze, consume.
		StartCoroutine (HideObjective (3f));
	}

	/// <summary>
	/// Reverses ShowObjective after waitTime seconds, then deactivates the markers that the report
	/// just read.
	/// </summary>
	IEnumerator HideObjective(float waitTime){
		yield return new WaitForSeconds (waitTime);
		objectiveDialog.SetActive (false);
		if (GameObject.Find ("Farmer")) {
			if (GameObject.Find ("Farmer").GetComponent<Animator>()) {
				GameObject.Find ("Farmer").GetComponent<Animator> ().enabled = true;
			}
			if (GameObject.Find ("Farmer").GetComponent<CharacterController>()) {
				GameObject.Find ("Farmer").GetComponent<CharacterController> ().enabled = true;
			}
			if (GameObject.Find ("Farmer").GetComponent<LocomotionPlayer>()) {
				GameObject.Find ("Farmer").GetComponent<LocomotionPlayer> ().enabled = true;
			}
			if (GameObject.Find ("Farmer").transform.GetChild (6).GetComponent<MouseOrbitImproved>()) {
				GameObject.Find ("Farmer").transform.GetChild (6).GetComponent<MouseOrbitImproved> ().enabled = true;
			}
		}
		joyStick.SetActive(true);
		// Runs last, after the dialog is gone, so the next report finds only markers activated
		// after this point.
		SwitchObjective (PlayerPrefs.GetInt("LevelID"));
	}

	/// <summary>
	/// The checks run in step order and each match overwrites the text, so the latest active marker
	/// wins. For example, in level 2 with Milking and LoadMilk both active, the text becomes "GREAT
	/// WORK, MILK DRUMS LOADED ON CART." and next "DRIVE CART TO DELIVER MILK.". A level with no
	/// active marker changes nothing.
	/// </summary>
	void ShowStatus(int levelID){

		switch (levelID) {

		case 1:
			if (GameObject.Find ("SharpenAxe")) {
				currentTask.text = "WOW! YOU HAVE SHARPEN YOUR AXE.";
				nextTask.text = "NOW MOVE FORWARD AND CUT SOME LOGS.";
			}
			if (GameObject.Find ("CutLogs")) {
				currentTask.text = "GREAT WORK, YOU CUT ALL LOGS.";
				// Hiding the next-task panel marks the level's last step. Nothing in this class
				// shows that panel again.
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 2:
			if (GameObject.Find ("Milking")) {
				currentTask.text = "WOW! YOU HAVE COLLECTED MILK.";
				nextTask.text = "NOW MOVE FORWARD TO LOAD MILK DRUMS.";
			}
			if (GameObject.Find ("LoadMilk")) {
				currentTask.text = "GREAT WORK, MILK DRUMS LOADED ON CART.";
				nextTask.text = "DRIVE CART TO DELIVER MILK.";
			}
			// DriveCart is shared by levels 2, 4, 9, 10 and 12. What it means comes only from the
			// level's case.
			if (GameObject.Find ("DriveCart")) {
				currentTask.text = "MILK DELIVERED SUCCESSFULLY.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 3:
			if (GameObject.Find ("Plowing")) {
				currentTask.text = "LAND PLOWED SUCCESSFULLY.";
				nextTask.text = "NOW SEED LAND.";
			}
			if (GameObject.Find ("Seeding")) {
				currentTask.text = "LAND SEEDED SUCCESSFULLY.";
				nextTask.text = "LEAVE LAND FOR RAIN.";
			}
			if (GameObject.Find ("Watering")) {
				currentTask.text = "WOW! IT'S RAINING.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 4:
			if (GameObject.Find ("Riding")) {
				currentTask.text = "YOU RIDE ON HORSE.";
				nextTask.text = "GO NEAR FIELDS AND HARVEST CROPS.";
			}
			if (GameObject.Find ("Harvesting")) {
				currentTask.text = "CROPS HARVESTED.";
				nextTask.text = "NOW MOVE FORWARD AND LOAD CROPS.";
			}
			if (GameObject.Find ("LoadWheat")) {
				currentTask.text = "CROPS LOADED.";
				nextTask.text = "DRIVE CART TO DELIVER CROPS.";
			}
			if (GameObject.Find ("DriveCart")) {
				currentTask.text = "CROPS DELIVERED.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 5:
			if (GameObject.Find ("Ducks")) {
				currentTask.text = "YOU KILLED ALL DUCKS.";
				nextTask.text = "NOW KILL EAGLE FLYING IN THE SKY.";
			}
			if (GameObject.Find ("Eagle")) {
				currentTask.text = "GREAT! YOU KILLED EAGLE.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 6:
			if (GameObject.Find ("Fishing1")) {
				currentTask.text = "YOU CAUGHT FISHES.";
				nextTask.text = "NOW GO TO NEXT POINT FOR FISHING.";
			}
			if (GameObject.Find ("Fishing2")) {
				currentTask.text = "YOU CAUGHT FISHES.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 7:
			if (GameObject.Find ("Thieves")) {
				currentTask.text = "GREAT! YOU KILLED THIEVES.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 8:
			if (GameObject.Find ("Goats")) {
				currentTask.text = "GREAT! YOU KILLED GOATS.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 9:
			if (GameObject.Find ("LoadBarrels")) {
				currentTask.text = "GREAT WORK, BARRELS LOADED ON CART.";
				nextTask.text = "DRIVE CART TO DELIVER THEM.";
			}
			if (GameObject.Find ("DriveCart")) {
				currentTask.text = "BARRELS DELIVERED SUCCESSFULLY.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 10:
			if (GameObject.Find ("LoadHay")) {
				currentTask.text = "GREAT WORK, HAY BUNDLES LOADED ON CART.";
				nextTask.text = "DRIVE CART TO DELIVER THEM.";
			}
			if (GameObject.Find ("DriveCart")) {
				currentTask.text = "HAY BUNDLES DELIVERED SUCCESSFULLY.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 11:
			if (GameObject.Find ("CaptureBull")) {
				currentTask.text = "GREAT! YOU CAPTURED BULL.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		case 12:
			if (GameObject.Find ("DriveCart")) {
				currentTask.text = "WOW! YOU DELIVERED ALL THE STUFF.";
				nextTask.transform.parent.gameObject.SetActive (false);
			}
			break;

		}
	}

	/// <summary>
	/// Deactivates every marker of the level's set that is currently active, including ones
	/// ShowStatus overrode. Find is called twice per marker, once to test and once to act.
	/// </summary>
	void SwitchObjective(int levelID){
		switch (levelID) {

		case 1:
			if (GameObject.Find ("SharpenAxe")) {
				GameObject.Find ("SharpenAxe").SetActive (false);
			}
			if (GameObject.Find ("CutLogs")) {
				GameObject.Find ("CutLogs").SetActive (false);
			}
			break;

		case 2:
			if (GameObject.Find ("Milking")) {
				GameObject.Find ("Milking").SetActive (false);
			}
			if (GameObject.Find ("LoadMilk")) {
				GameObject.Find ("LoadMilk").SetActive (false);
			}
			if (GameObject.Find ("DriveCart")) {
				GameObject.Find ("DriveCart").SetActive (false);
			}
			break;

		case 3:
			if (GameObject.Find ("Plowing")) {
				GameObject.Find ("Plowing").SetActive (false);
			}
			if (GameObject.Find ("Seeding")) {
				GameObject.Find ("Seeding").SetActive (false);
			}
			if (GameObject.Find ("Watering")) {
				GameObject.Find ("Watering").SetActive (false);
			}
			break;

		case 4:
			if (GameObject.Find ("Riding")) {
				GameObject.Find ("Riding").SetActive (false);
			}
			if (GameObject.Find ("Harvesting")) {
				GameObject.Find ("Harvesting").SetActive (false);
			}
			if (GameObject.Find ("LoadWheat")) {
				GameObject.Find ("LoadWheat").SetActive (false);
			}
			if (GameObject.Find ("DriveCart")) {
				GameObject.Find ("DriveCart").SetActive (false);
			}
			break;

		case 5:
			if (GameObject.Find ("Ducks")) {
				GameObject.Find ("Ducks").SetActive (false);
			}
			if (GameObject.Find ("Eagle")) {
				GameObject.Find ("Eagle").SetActive (false);
			}
			break;

		case 6:
			if (GameObject.Find ("Fishing1")) {
				GameObject.Find ("Fishing1").SetActive (false);
			}
			if (GameObject.Find ("Fishing2")) {
				GameObject.Find ("Fishing2").SetActive (false);
			}
			break;

		case 7:
			if (GameObject.Find ("Thieves")) {
				GameObject.Find ("Thieves").SetActive (false);
			}
			break;

		case 8:
			if (GameObject.Find ("Goats")) {
				GameObject.Find ("Goats").SetActive (false);
			}
			break;

		case 9:
			if (GameObject.Find ("LoadBarrels")) {
				GameObject.Find ("LoadBarrels").SetActive (false);
			}
			if (GameObject.Find ("DriveCart")) {
				GameObject.Find ("DriveCart").SetActive (false);
			}
			break;

		case 10:
			if (GameObject.Find ("LoadHay")) {
				GameObject.Find ("LoadHay").SetActive (false);
			}
			if (GameObject.Find ("DriveCart")) {
				GameObject.Find ("DriveCart").SetActive (false);
			}
			break;

		case 11:
			if (GameObject.Find ("CaptureBull")) {
				GameObject.Find ("CaptureBull").SetActive (false);
			}
			break;

		case 12:
			if (GameObject.Find ("DriveCart")) {
				GameObject.Find ("DriveCart").SetActive (false);
			}
			break;

		}
	}
}
