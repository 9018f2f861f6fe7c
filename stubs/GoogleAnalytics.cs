// Stand-in for the Google Analytics service: nothing is sent from here; each call logs what it would send.
using UnityEngine;

public enum GameAnalytics_Views { MainMenuScreen, LevelSelectionScreen, GameScreen }

public enum GameAnalytics_Events { }

public class GoogleAnalytics
{
	public static GoogleAnalytics instance = new GoogleAnalytics ();
	public void SendlogForView (GameAnalytics_Views view) { Debug.Log ("Analytics: view " + view); }
	public void SendEvent (GameAnalytics_Events gameEvent) { Debug.Log ("Analytics: event " + gameEvent); }
}
