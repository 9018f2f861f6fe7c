/*
 * Drives a level's task sequence and decides when the level ends. Start picks the child of Levels
 * that matches the 1-based LevelID and activates its first task. Each frame, Update moves on to
 * the next task once the current one deactivates itself. When no tasks remain, it shows the
 * completion dialog, unlocks the next level and freezes time. A timer text reading 0:00 shows the
 * failed dialog instead. The static killCount, raised by GameControls.OnFire, is compared with a
 * per-wave target chosen by which target group exists in the scene.
 */
#region Namespaces

using System;
using MoPubInternal.ThirdParty.MiniJSON;
using CnControls;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;

#endregion
public class GameObjectives : MonoBehaviour
{
	GameObject currentLevel;
	int currentTaskIndex = 0;
	public GameObject gameEnd;
	public GameObject eagle;
	/// <summary>
	/// Static so that GameControls.OnFire can increment it; Start resets it because static values
	/// survive scene loads.
	/// </summary>
	public static int killCount = 0;
	public GameObject killCountBar, timeBar;
	/// <summary>
	/// Number of kills the current wave needs; Update picks it again each frame from whichever
	/// group it finds.
	/// </summary>
	int totalCount = 3;

	void Awake()
	{
		// Loads the interstitial early so it is ready when the level ends.
		MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
	}

	void Start()
	{

		print("levelNo" + PlayerPrefs.GetInt("LevelID"));
		MoPubAds.hideBanner();
		// Restores time in case the previous scene was left while paused or at a game end, both of
		// which set the time scale to 0.
		Time.timeScale = 1;
		GetSelectedLevel();
		killCount = 0;
	}

	void Update()
	{
		// The gameEnd check keeps this from firing again on later frames once the dialog is up.
		if (timeBar.transform.GetChild(0).GetComponent<Text>().text.Contains("0:00") && !gameEnd.activeSelf)
		{
			PlayerPrefs.SetString("GameOver", "TimeUp");
			gameEnd.SetActive(true);
			// Children 3 and 4 of the dialog are alternatives: a failed level shows 3 and hides 4,
			// and a completed level does the reverse.
			gameEnd.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/Dialogs/LevelFailed");
			gameEnd.transform.GetChild(4).gameObject.SetActive(false);
			gameEnd.transform.GetChild(3).gameObject.SetActive(true);
			if (GameObject.Find("Arrow"))
			{
				GameObject.Find("Arrow").SetActive(false);
			}
			// Hides every Canvas child except those whose name contains GameEnd, so only the end
			// dialog stays visible.
			for (int i = 0; i < GameObject.Find("Canvas").transform.childCount; i++)
			{
				if (GameObject.Find("Canvas").transform.GetChild(i).gameObject.name.Contains("GameEnd"))
				{ continue; }
				GameObject.Find("Canvas").transform.GetChild(i).gameObject.SetActive(false);
			}
			Time.timeScale = 0;
			MoPubAds.showBanner();
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		}

		if (currentTaskIndex < currentLevel.transform.childCount)
		{
			EnableNextTask();
		}
		else
		{
			if (!gameEnd.activeSelf)
			{
				print("inside complete check" + PlayerPrefs.GetInt("LevelID") + "level" + PlayerPrefs.GetInt("UnlockedLevel"));
				// Only clearing the highest unlocked level unlocks another, and never beyond 12.
				if (PlayerPrefs.GetInt("LevelID") == PlayerPrefs.GetInt("UnlockedLevel") && PlayerPrefs.GetInt("LevelID") < 12)
				{
					print("inside id check" + PlayerPrefs.GetInt("LevelID") + "level" + PlayerPrefs.GetInt("UnlockedLevel"));
					PlayerPrefs.SetInt("UnlockedLevel", PlayerPrefs.GetInt("UnlockedLevel") + 1);

				}
				print("after id check" + PlayerPrefs.GetInt("LevelID") + "level" + PlayerPrefs.GetInt("UnlockedLevel"));

				PlayerPrefs.SetString("GameOver", "LevelComplete");
				gameEnd.SetActive(true);
				gameEnd.transform.GetChild(3).gameObject.SetActive(false);
				gameEnd.transform.GetChild(4).gameObject.SetActive(true);
				// Level 12 is the last, so it shows child 3 instead of child 4, as a failed level
				// does.
				if (PlayerPrefs.GetInt("LevelID") == 12)
				{
					gameEnd.transform.GetChild(4).gameObject.SetActive(false);
					gameEnd.transform.GetChild(3).gameObject.SetActive(true);
				}
				if (GameObject.Find("Arrow"))
				{
					GameObject.Find("Arrow").SetActive(false);
				}
				for (int i = 0; i < GameObject.Find("Canvas").transform.childCount; i++)
				{
					if (GameObject.Find("Canvas").transform.GetChild(i).gameObject.name.Contains("GameEnd"))
					{ continue; }
					GameObject.Find("Canvas").transform.GetChild(i).gameObject.SetActive(false);
				}
				Time.timeScale = 0;
				MoPubAds.showBanner();
				MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
			}

		}
		// Shows progress such as 2 / 3 while the bar is visible.
		if (killCountBar.activeSelf)
		{
			killCountBar.GetComponentInChildren<Text>().text = killCount.ToString() + " / " + totalCount.ToString();
		}
		// The first group found wins, so while both Ducks and Eagle exist the target stays 3.
		if (GameObject.Find("Ducks"))
		{
			totalCount = 3;
		}
		else if (GameObject.Find("Eagle"))
		{
			totalCount = 1;
			if (ObjectiveStatus.showObjective)
			{
				killCountBar.SetActive(false);
			}
		}
		else if (GameObject.Find("Thieves"))
		{
			totalCount = 2;
		}
		else if (GameObject.Find("Goats"))
		{
			totalCount = 4;
		}
		// Three duck kills reset the count, switch the bar to the eagle sprite and activate the
		// eagle as a follow-up wave that needs one kill.
		if (GameObject.Find("Ducks") && killCount == 3)
		{
			killCount = 0;
			killCountBar.SetActive(false);
			eagle.SetActive(true);
			killCountBar.GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/GamePlay/EagleBar");
			ObjectiveStatus.showObjective = true;
		}
		else if (GameObject.Find("Eagle") && killCount == 1)
		{
			killCount = 0;
			killCountBar.SetActive(false);
			ObjectiveStatus.showObjective = true;
		}
		else if (GameObject.Find("Thieves") && killCount == 2)
		{
			killCount = 0;
			killCountBar.SetActive(false);
			ObjectiveStatus.showObjective = true;
		}
		else if (GameObject.Find("Goats") && killCount == 4)
		{
			killCount = 0;
			killCountBar.SetActive(false);
			ObjectiveStatus.showObjective = true;
		}
	}

	private void GetSelectedLevel()
	{
		// LevelID is 1-based while child indices start at 0, so LevelID 3 selects child 2; a
		// LevelID of 0, or one above the child count, throws.
		currentLevel = GameObject.Find("Levels").transform.GetChild(PlayerPrefs.GetInt("LevelID") - 1).gameObject;
		currentLevel.SetActive(true);
		// currentTaskIndex is still 0 here, so only the first task starts active.
		currentLevel.transform.GetChild(currentTaskIndex).gameObject.SetActive(true);
	}

	private void EnableNextTask()
	{

		// The body runs once, for the current index only. A task signals that it is finished by
		// deactivating its own object; the index then advances and the next sibling is activated.
		// With 3 tasks, finishing task 2 leaves the index at 3, which Update treats as level
		// complete.
		for (int i = currentTaskIndex; i <= currentTaskIndex; i++)
		{
			if (currentTaskIndex < currentLevel.transform.childCount)
				if (!currentLevel.transform.GetChild(i).gameObject.activeSelf)
				{
					currentTaskIndex++;
					if (currentTaskIndex < currentLevel.transform.childCount)
						currentLevel.transform.GetChild(i + 1).gameObject.SetActive(true);
				}
		}
	}
}
