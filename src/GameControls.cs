/*
 * Handles the gameplay screen's button callbacks and sets up the scene for the level stored under
 * the LevelID preference. Awake switches levels 5, 7 and 8 to the fps view: it hides the farmer,
 * moves the fps object to that level's named location and activates the level's targets. Every
 * other level hides the fps object instead. Pause and resume freeze and restore time, the camera
 * orbit, the joystick range and the farmer's audio listener. Milking works as press-and-hold:
 * pressing starts a coroutine that grows a bar while a flag stays set, releasing clears the flag,
 * and a full bar ends the task.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CnControls;
using UnityEngine.SceneManagement;

#region Namespaces

#endregion

public class GameControls : MonoBehaviour
{

	public GameObject pauseDialog;
	public Farmer farmer;
	public GameObject horseRiding;
	public GameObject horseLeaving;
	public bool horseRide=false;
	public bool horseLeft=false;
	public GameObject milkingButton;
	/// <summary>
	/// Set while the milking button is held; FillMilkingBar keeps looping only while this stays
	/// true.
	/// </summary>
	bool milking = false;
	public GameObject milkingBar;
	public GameObject fps;
	public GameObject fireButton;
	public GameObject killCount;
	public GameObject[] ducks, thieves, goats;
	public AudioClip cowMilking, horseWalk, plowingLand;
	public GameObject removeAds;

	void Awake()
	{
		// Levels other than 5, 7 and 8 keep the farmer and hide the fps object.
		if (PlayerPrefs.GetInt("LevelID") != 5 && PlayerPrefs.GetInt("LevelID") != 7 && PlayerPrefs.GetInt("LevelID") != 8)
		{
			Debug.Log("FPS");
			fps.SetActive(false);
		}
		else
		{
			farmer.gameObject.SetActive(false);
			fireButton.SetActive(true);
			killCount.SetActive(true);
			if (PlayerPrefs.GetInt("LevelID") == 5)
			{
				// GameObject.Find returns only active objects, so Location5 must be active in the
				// scene or this line throws a null reference.
				fps.transform.position = GameObject.Find("Location5").transform.position;
				fps.transform.rotation = GameObject.Find("Location5").transform.rotation;
				for (int i = 0; i < ducks.Length; i++)
				{
					ducks[i].SetActive(true);
				}
			}
			if (PlayerPrefs.GetInt("LevelID") == 7)
			{
				// Replaces the counter's background sprite, loaded from a Resources path, so it
				// shows this level's target.
				killCount.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/ThiefBar");
				fps.transform.position = GameObject.Find("Location7").transform.position;
				fps.transform.rotation = GameObject.Find("Location7").transform.rotation;
				for (int i = 0; i < thieves.Length; i++)
				{
					thieves[i].SetActive(true);
				}
			}
			if (PlayerPrefs.GetInt("LevelID") == 8)
			{
				killCount.GetComponent<UnityEngine.UI.Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/GoatBar");
				fps.transform.position = GameObject.Find("Location8").transform.position;
				fps.transform.rotation = GameObject.Find("Location8").transform.rotation;
				for (int i = 0; i < goats.Length; i++)
				{
					goats[i].SetActive(true);
				}
			}
		}
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.GameScreen);

	}

	void Start()
	{
		// An Ads preference of 1 hides the remove-ads button.
		if (PlayerPrefs.GetInt("Ads") == 1)
		{
			removeAds.SetActive(false);
		}
	}
	public void OnPause()
	{
		// A time scale of 0 halts scaled-time movement and animation until OnResume sets it back
		// to 1.
		Time.timeScale = 0;
		pauseDialog.SetActive(true);
		// The true argument lets the lookup also find the orbit component on an inactive child.
		farmer.gameObject.GetComponentInChildren<MouseOrbitImproved>(true).enabled = false;
		if (GameObject.Find("Joystick"))
		{
			// A movement range of 0 stops the joystick knob from moving; OnResume restores 50.
			GameObject.Find("Joystick").GetComponent<CnControls.SimpleJoystick>().MovementRange = 0;
		}
		if (GameObject.Find("Joystick"))
		{
			GameObject.Find("Joystick").GetComponent<CnControls.SimpleJoystick>().MovementRange = 0;
		}
		if (GameObject.Find("Farmer"))
		{
			GameObject.Find("Farmer").GetComponent<AudioListener>().enabled = false;
		}
	}

	public void OnSharpenAxe()
	{
		farmer.ShowSharpenAxe();
	}

	public void OnCutLogs()
	{
		farmer.SwitchAnimation("Cutting");
	}

	public void OnMilking()
	{
		farmer.ShowMilking();
		farmer.SwitchAnimation("Milking");
		milkingBar.SetActive(true);
		// Only assigns the clip; playback starts when the milking button is pressed down.
		farmer.GetComponent<AudioSource>().clip = cowMilking;


	}
	public void OnMilkingAnimationDown()
	{
		// Ignored while the pause dialog is shown, so presses during a pause neither start nor
		// stop milking.
		if (!pauseDialog.activeSelf)
		{
			milking = true;
			// The animator runs only while the button is held, so releasing it freezes the milking
			// pose.
			farmer.GetComponent<Animator>().enabled = true;
			farmer.GetComponent<AudioSource>().Play();
			StartCoroutine(FillMilkingBar());
		}
	}
	public void OnMilkingAnimationUp()
	{
		if (!pauseDialog.activeSelf)
		{
			milking = false;
			farmer.GetComponent<Animator>().enabled = false;
			farmer.GetComponent<AudioSource>().Pause();
		}
	}
	IEnumerator FillMilkingBar()
	{

		while (milking)
		{
			// Waiting zero seconds yields for one frame, so the bar grows by 0.005 each frame;
			// filling it from 0 to 1 takes about 200 frames of holding.
			yield return new WaitForSeconds(0);
			if (milkingBar.transform.GetChild(0).GetComponent<RectTransform>().localScale.y < 1)
				milkingBar.transform.GetChild(0).GetComponent<RectTransform>().localScale = new Vector3(1, milkingBar.transform.GetChild(0).GetComponent<RectTransform>().localScale.y + 0.005f, 1);
			else
			{
				// A full bar clears the flag, which ends the loop, then hides the bar and the
				// button and tells the farmer that milking is over.
				milking = false;
				milkingBar.SetActive(false);
				milkingButton.SetActive(false);
				farmer.GetComponent<Animator>().enabled = false;
				farmer.StopMilking();
				farmer.GetComponent<AudioSource>().Stop();
			}
		}
	}
	public void OnPlowing()
	{
		farmer.SwitchAnimation("Plowing");

		farmer.GetComponent<AudioSource>().clip = plowingLand;
		StartCoroutine(PlowingSound());

	}
	IEnumerator PlowingSound()
	{
		// Starts the plowing sound one second after the animation switch.
		yield return new WaitForSeconds(1);
		farmer.GetComponent<AudioSource>().Play();
	}
	public void OnSeeding()
	{
		farmer.SwitchAnimation("Seeding");
	}

	public void OnHorseRiding()
	{
		horseRiding.SetActive(false);
		horseRide = true;
		// Raises the shared ObjectiveStatus.showObjective flag, as the other task handlers do.
		ObjectiveStatus.showObjective = true;
		// Pulls the orbit camera back to distance 10 for riding; OnHorseLeaving returns it to 4.
		farmer.GetComponentInChildren<MouseOrbitImproved>().distance = 10;
		farmer.GetComponent<AudioSource>().clip = horseWalk;
	}
	public void OnHorseLeaving()
	{
		horseLeaving.SetActive(false);
		horseLeft = true;
		ObjectiveStatus.showObjective = true;
		farmer.GetComponentInChildren<MouseOrbitImproved>().distance = 4;

	}

	public void OnLoading()
	{
		farmer.SwitchAnimation("TakingBox");
	}
	public void OnFishing()
	{
		farmer.ShowFishing();
	}
	public void OnFire()
	{
		RaycastHit hit;
		// Casts a ray from the fps object along its forward axis. Only the first collider hit
		// counts, and only if it is tagged Target, so a target behind other geometry cannot be
		// hit.
		if (Physics.Raycast(new Ray(fps.transform.position, fps.transform.forward), out hit) && hit.transform.gameObject.tag == "Target")
		{
			hit.transform.gameObject.SetActive(false);
			// GameObjectives reads this static counter every frame to decide when a wave is
			// cleared.
			GameObjectives.killCount++;
		}
	}

	public void OnMainMenu(bool status)
	{
		print("pause ka home");
		if (status)
		{
			// The flag decides whether the interstitial is shown before the scene changes.
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		Application.LoadLevel(0);
	}

	public void OnResume()
	{
		Time.timeScale = 1;
		pauseDialog.SetActive(false);
		farmer.gameObject.GetComponentInChildren<MouseOrbitImproved>(true).enabled = true;
		if (GameObject.Find("Joystick"))
		{
			GameObject.Find("Joystick").GetComponent<CnControls.SimpleJoystick>().MovementRange = 50;
		}
		if (GameObject.Find("Farmer"))
		{
			GameObject.Find("Farmer").GetComponent<AudioListener>().enabled = true;
		}
	}

	public void OnRestart(bool status)
	{
		print("pause ka restart");
		if (status)
		{
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}
		// Loads build index 2 with LevelID unchanged, so that scene sets up the same level again.
		Application.LoadLevel(2);
	}

	public void OnNext()
	{
		// Unlocks a level only when the player finishes the highest unlocked one. Example: LevelID
		// 4 with UnlockedLevel 4 gives 5 and 5, while LevelID 2 with UnlockedLevel 4 only moves
		// LevelID to 3. GameObjectives has already raised UnlockedLevel on completion, so after a
		// win this check is normally false and only LevelID advances.
		if (PlayerPrefs.GetInt("LevelID") == PlayerPrefs.GetInt("UnlockedLevel"))
		{
			PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);
		}
		PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("LevelID") + 1);
		Application.LoadLevel(2);
	}
	public void OnRemoveAds()
	{

	}
}
