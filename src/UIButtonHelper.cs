/*
 * Provides small handlers for UI button events: loading scenes by build index, quitting, and
 * showing, hiding or toggling GameObjects passed in.
 */
using UnityEngine;

public class UIButtonHelper : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void feedBack()
	{

	}

	public void Load_Level(int load_level)
	{
		Debug.Log("[UIButtonHelper]           Load_Level");
		Application.LoadLevel(load_level);

	}

	public void More_Apps()
	{
		Debug.Log("[UIButtonHelper]           More_Apps");
	}

	public void RateUs()
	{
		Debug.Log("[UIButtonHelper]           RateUs");
	}

	public void Rate_Us(GameObject Rate_us_dialogue, GameObject GameOver_Dilogue)
	{
		Debug.Log("[UIButtonHelper]           Rate_Us");
		// Saved right away so the rated mark persists even if the app closes next; the rate dialog
		// is then replaced by the game-over dialog.
		PlayerPrefs.SetString("rateUs", "rated");
		PlayerPrefs.Save();
		GameOver_Dilogue.SetActive(true);
		Rate_us_dialogue.SetActive(false);
	}

	public void Exit_Yes()
	{
		Debug.Log("[UIButtonHelper]           Exit_Yes");
		Application.Quit();
	}

	public void Exit_No(GameObject Exit_Dilougue)
	{
		Debug.Log("[UIButtonHelper]           Exit_No");
		Exit_Dilougue.SetActive(false);
	}

	public void LoadNext_Level(int load_level)
	{
		Debug.Log("[UIButtonHelper]           LoadNext_Level");
		// Level numbers wrap after 10: 10 goes back to 1, while 4 becomes 5.
		if (GameManager.instance.LevelNumber == 10)
		{
			GameManager.instance.LevelNumber = 1;
		}
		else
		{
			GameManager.instance.LevelNumber++;
		}
		Application.LoadLevel(load_level);
	}

	public void Toggle_GameObject_ActiveState(GameObject go)
	{
		Debug.Log("[UIButtonHelper]           Toggle_GameObject_ActiveState");
		// Flips the object's own active state, so calling this twice restores the original state.
		go.SetActive(!go.activeSelf);
	}

	public void Restart_Level(GameObject next)
	{
		Debug.Log("[UIButtonHelper]           Restart_Level");
	}

	public void SetActive_True(GameObject obj)
	{
		obj.SetActive(true);
	}

	public void SetActive_False(GameObject obj)
	{
		obj.SetActive(false);
	}
}
