using UnityEngine;

public class GameManager {

	public static GameManager instance = new GameManager ();

	//The level that the game plays
	public int LevelNumber {
		get { return PlayerPrefs.GetInt ("LevelID"); }
		set { PlayerPrefs.SetInt ("LevelID", value); }
	}
}
