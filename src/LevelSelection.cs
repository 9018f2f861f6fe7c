/*
 * Runs the level selection screen, where buttons are named by level number from 1 to 12 and child
 * 0 of each button is a lock overlay. Start unlocks level 1 on the first run, hides the overlays
 * up to UnlockedLevel and preselects the highest unlocked level. Selecting an unlocked button
 * stores its number as LevelID and highlights it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

#region NameSpaces

#endregion

public class LevelSelection : MonoBehaviour
{
	public GameObject loading;
	void Awake()
	{
	}
	void Start()
	{

		MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
		SetDefaultLevel();
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.LevelSelectionScreen);
	}

	void SetDefaultLevel()
	{
		print("before" + PlayerPrefs.GetInt("UnlockedLevel"));
		// A stored 0 means there is no progress yet, because GetInt returns 0 for a missing key.
		if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt("UnlockedLevel", 1);
		}
		print("after" + PlayerPrefs.GetInt("UnlockedLevel"));
		for (int i =1; i <= PlayerPrefs.GetInt("UnlockedLevel"); i++)
		{
			GameObject.Find(i.ToString()).transform.GetChild(0).gameObject.SetActive(false);
		}
		PlayerPrefs.SetInt("LevelID", PlayerPrefs.GetInt("UnlockedLevel"));
		GameObject.Find(PlayerPrefs.GetInt("UnlockedLevel").ToString()).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/Buttons/" + PlayerPrefs.GetInt("UnlockedLevel").ToString() +"_2");
		GameObject.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelImages/IMG_"+ PlayerPrefs.GetInt("UnlockedLevel"));
	}

	public void SelectLevel(Button button)
	{		if (!GameObject.Find(button.name).transform.GetChild(0).gameObject.activeSelf)
		{
			// Button names must parse as integers. The chosen button gets its _2 sprite and every
			// other level goes back to _1.
			PlayerPrefs.SetInt("LevelID",System.Int32.Parse(button.name));
			GameObject.Find(button.name).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/Buttons/" + button.name + "_2");
			for (int i = 1; i <= 12; i++)
			{
				if (i == System.Int32.Parse(button.name))
					continue;
				GameObject.Find(i.ToString()).GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/Buttons/"+ i.ToString()+"_1");
			}
		}
		// The preview image changes even for a locked level, although LevelID does not.
		GameObject.Find("Image").GetComponent<Image>().sprite = Resources.Load<Sprite>("2D/LevelImages/IMG_" + button.name);
	}

	public void OnBack()
	{
		Application.LoadLevel(Application.loadedLevel - 1);
	}

	public void OnSelect()
	{
		// Keeps LevelID at least 1, so the 1-based level lookup in the gameplay scene gets a valid
		// index.
		if (PlayerPrefs.GetInt("LevelID") == 0)
		{
			PlayerPrefs.SetInt("LevelID",1);
		}
		
		if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
		{
			PlayerPrefs.SetInt("UnlockedLevel", 1);
		}
		loading.SetActive(true);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
}
