// The player: does the Unity player's part. It loads scene 0 and plays the scenes from typed commands, one a line.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using CnControls;
using UnityEngine;
using UnityEngine.UI;

public class Player
{
	public Player ()
	{
		// Engine's lists and flags are static, so they are reset here; Frame builds the scene at
		// index Application.loadedLevel in this list, making 0 the main menu, 1 level selection
		// and 2 gameplay.
		Engine.scenes.Clear ();
		Engine.scenes.AddRange (new Action[] { Scenes.MainMenu, Scenes.LevelSelection, Scenes.GamePlay });
		// Clears saved values such as the LevelID that GameManager reads, so each player begins
		// with nothing stored.
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Engine.quit = false;
		Application.LoadLevel (0);
		Engine.Frame ();
	}

	static void Main ()
	{
		Player player = new Player ();
		Console.Write (player.Show ());
		string line;
		// Stops at the end of input or once a script sets Engine.quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			if (Console.IsInputRedirected)
				Console.WriteLine ("> " + line);
			Console.Write (player.Do (line));
		}
	}

	// Runs one command and returns what it says, then the screen.
	public string Do (string line)
	{
		// Text after a '#' is dropped and runs of spaces count as one, so "tap Play  # start"
		// gives the words tap and Play.
		string[] words = line.Split ('#') [0].Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return "";
		string said = "";
		try {
			switch (words [0]) {
			case "tap":
				said = Tap (words [1], words.Skip (2).ToArray ());
				break;
			case "key":
				// The key is held for exactly one frame; an unknown key name makes Enum.Parse
				// throw, and its message is returned.
				Engine.keys.Add (Enum.Parse<KeyCode> (words [1]));
				Engine.Frame ();
				Engine.keys.Clear ();
				break;
			case "walk":
				said = Walk (Find (words [1]), Find (words [2]));
				break;
			case "look":
				Find (words [1]).transform.LookAt (Find (words [2]).transform);
				break;
			case "wait":
				// Seconds become whole frames of 1/30 s: "wait 0.5" runs 15 frames, and "wait
				// 0.01" rounds to none.
				for (int frame = 0; frame < Math.Round (float.Parse (words [1], CultureInfo.InvariantCulture) / Engine.FrameTime); frame++)
					Engine.Frame ();
				break;
			default:
				said = "commands: tap METHOD [ARG...], key KEY, walk OBJECT TARGET, look OBJECT TARGET, wait SECONDS";
				break;
			}
		} catch (Exception e) {
			// A command with too few words fails on the array index and reads as missing
			// arguments.
			said = e is IndexOutOfRangeException ? "missing arguments" : e.Message;
		}
		return (said == "" ? "" : said + "\n") + Show ();
	}

	static GameObject Find (string name)
	{
		GameObject found = GameObject.Find (name);
		if (!found)
			throw new ArgumentException ("no active object " + name);
		return found;
	}

	// A button press: the public method of the first active behaviour that has it, then one frame.
	static string Tap (string method, string[] args)
	{
		// Objects are searched in Engine.objects order, then components in order, so the first
		// match wins; the list is copied because the call and frame can change it.
		foreach (MonoBehaviour behaviour in Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.GetComponents<MonoBehaviour> ()).ToArray ()) {
			MethodInfo found = behaviour.GetType ().GetMethod (method);
			if (found == null)
				continue;
			ParameterInfo[] parameters = found.GetParameters ();
			// A match with the wrong argument count ends the search instead of trying later
			// behaviours.
			if (parameters.Length != args.Length)
				return method + " takes " + parameters.Length + " arguments";
			Engine.Send (behaviour, method, parameters.Select ((p, i) => Arg (p.ParameterType, args [i])).ToArray ());
			Engine.Frame ();
			return "";
		}
		return "nothing active has " + method;
	}

	/// <summary>
	/// Words for GameObject or Button parameters are object names; anything else is converted, so
	/// "3" fills an int parameter.
	/// </summary>
	static object Arg (Type type, string word)
	{
		if (type == typeof(GameObject))
			return Find (word);
		if (type == typeof(Button))
			return Find (word).GetComponent<Button> ();
		return Convert.ChangeType (word, type, CultureInfo.InvariantCulture);
	}

	// Drags the joystick toward the target until the mover is within 1 unit of it, stops moving, or 60 s pass.
	static string Walk (GameObject mover, GameObject target)
	{
		GameObject joystick = GameObject.Find ("Joystick");
		if (!joystick || joystick.GetComponent<SimpleJoystick> ().MovementRange <= 0)
			return "the joystick is off";
		string said = mover.name + " did not reach " + target.name + " in 60 s";
		// 60 s at 1/30 s a frame is 1800 frames.
		for (int frame = 0; frame < 60 / Engine.FrameTime; frame++) {
			Vector3 toward = target.transform.position - mover.transform.position;
			toward.y = 0;
			if (toward.magnitude <= 1) {
				said = mover.name + " reached " + target.name;
				break;
			}
			// The axes form a unit vector toward the target: an offset of (3, 0, 4) gives 0.6 and
			// 0.8.
			Engine.axes ["Horizontal"] = toward.x / toward.magnitude;
			Engine.axes ["Vertical"] = toward.z / toward.magnitude;
			Vector3 before = mover.transform.position;
			Engine.Frame ();
			// A frame with no movement at all ends the walk instead of spending the remaining
			// frames.
			if ((mover.transform.position - before).magnitude == 0) {
				said = mover.name + " stopped moving";
				break;
			}
		}
		Engine.axes.Clear ();
		return said;
	}

	// The scene's index and each active object that has a Button, a Text or an Image.
	public string Show ()
	{
		StringBuilder screen = new StringBuilder ("scene " + Application.loadedLevel + "\n");
		foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
			Text text = o.GetComponent<Text> ();
			Image image = o.GetComponent<Image> ();
			Button button = o.GetComponent<Button> ();
			// Each listed object gets one line with every kind it has, as "Play [button]"; an
			// image's sprite name shows only when a sprite is set.
			if (button || text || image)
				screen.Append ("  " + o.name + (button ? " [button]" : "") + (text ? " \"" + text.text + "\"" : "")
					+ (image && image.sprite ? " <" + image.sprite.name + ">" : "") + "\n");
		}
		return screen.ToString ();
	}
}
