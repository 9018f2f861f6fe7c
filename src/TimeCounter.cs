/*
 * Counts a level's time limit down in a M:SS label once per second until it reads 0:00. Start sets
 * the limit from the "LevelID" preference, splits it into minute and second strings, and schedules
 * Counter. Counter calls MinutesSeconds, which updates those strings and rewrites the label.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeCounter : MonoBehaviour {

	public Text timeText;

	/// <summary>
	/// The time is held as strings and parsed on each tick.
	/// </summary>
	string minutesString;
	string secondsString;

	// Use this for initialization
	void Start () {
		// This must come before the split, because the split reads the text set here. An unknown
		// level keeps the label's own text, which needs a ':' or words[1] throws.
		SetLevelTime (PlayerPrefs.GetInt ("LevelID"));
		string message = timeText.text;
		char[] splitter = { ':' };
		string[] words = message.Split (splitter);
		minutesString = words [0];
		secondsString = words [1];

		if (!timeText.text.Contains ("0:00")) {
			// The first tick comes after one second, then one every second.
			InvokeRepeating ("Counter", 1.0f, 1.0f);
		}
	}

	void Counter(){
		if (!timeText.text.Contains ("0:00")) {
			MinutesSeconds (minutesString, secondsString);
		}
		else if(timeText.text.Contains("0:00")){
			CancelInvoke ("Counter");
		}
	}

	/// <summary>
	/// At "00" seconds the count rolls to 59 and one minute is taken away, so "2:00" becomes
	/// "1:59". Otherwise seconds drop by one and are padded back to two digits, so "1:10" becomes
	/// "1:09".
	/// </summary>
	void MinutesSeconds(string minutes, string seconds){
		if (seconds.Contains ("00")) {
			seconds = "59";
			minutes = (int.Parse (minutes) - 1).ToString ();
			minutesString = minutes;
			secondsString = seconds;
		}
		else {
			secondsString = (int.Parse (seconds) - 1).ToString ();
		}
		if (secondsString.Length == 1) {
			secondsString = "0" + secondsString;
		}
		timeText.text = minutesString + ":" + secondsString;
	}

	void SetLevelTime(int levelID){
		switch (levelID) {

		case 1:
			timeText.text = "5:00";
			break;
		
		case 2:
			timeText.text = "5:00";
			break;

		case 3:
			timeText.text = "7:00";
			break;

		case 4:
			timeText.text = "5:00";
			break;

		case 5:
			timeText.text = "2:00";
			break;

		case 6:
			timeText.text = "2:30";
			break;

		case 7:
			timeText.text = "2:00";
			break;

		case 8:
			timeText.text = "2:00";
			break;

		case 9:
			timeText.text = "3:00";
			break;

		case 10:
			timeText.text = "3:00";
			break;

		case 11:
			timeText.text = "3:00";
			break;

		case 12:
			timeText.text = "2:00";
			break;

		}
	}
}
