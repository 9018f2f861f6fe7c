/*
 * Runs the main menu: it sets up and shows the banner, preloads the selection interstitial and
 * logs the view. Pressing Escape opens an exit dialog, disables the menu buttons and pauses time.
 * OnNo undoes each of these steps, and OnYes quits.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#region Namespaces

#endregion

public class MainMenu : MonoBehaviour
{

	public Button playButton, moreAppsButton;
	public GameObject exitDialog;
	public static bool firstTime = false;
	public GameObject removeAds;
	void Awake()
	{
		if (!firstTime)
		{
			firstTime = true;
		}
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
		MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
		GoogleAnalytics.instance.SendlogForView(GameAnalytics_Views.MainMenuScreen);
	}

	private void Start()
	{
		MoPubAds.showBanner();
	}

	void Update()
	{
		// Checked every frame so the remove-ads button hides as soon as the Ads preference becomes
		// 1.
		if (PlayerPrefs.GetInt("Ads") == 1)
		{
			removeAds.SetActive(false);
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			// The dialog check means the ad shows only once while Escape is held, since GetKey
			// stays true on every held frame.
			if (!exitDialog.activeSelf)
			{
				MoPubAds.showAd(MoPubAds._interstitialOnSelectionId);
				playButton.enabled = false;
				moreAppsButton.enabled = false;
				exitDialog.SetActive(true);
				Time.timeScale = 0;
			}
		}
	}

	public void OnPlay()
	{
	
		Application.LoadLevel(Application.loadedLevel + 1);
	}

	public void OnMoreApps()
	{
		AGameUtils.moreAppsLink();
	}
	public void OnRemoveAds()
	{
	}

	public void OnYes()
	{
		Application.Quit();
	}
	public void OnNo()
	{
		playButton.enabled = true;
		moreAppsButton.enabled = true;
		exitDialog.SetActive(false);
		Time.timeScale = 1;
	}

}
