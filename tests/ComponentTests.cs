/*
 * Exercises single game scripts on the stub engine, each test building the objects and components
 * it needs and calling their methods directly. Most tests then read the result back from shared
 * static state: PlayerPrefs, Application.loadedLevel, Engine.quit, or text captured from Console.
 * Engine.Frame runs one frame, and some results only appear after it, such as a level load. The
 * last two tests start a real level through GameTests and read the scene's objects by name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ComponentTests
{
	[Fact]
	public void UtilsRoundsAndScalesToTheScreen ()
	{
		Assert.Equal (2.35f, Utils.Round (2.3456f, 2));
		// The stub Screen is fixed at 1280 by 720, so these scaled values come out the same on
		// every machine.
		Assert.Equal (640f, Utils.getX (480));
		Assert.Equal (360f, Utils.percY (320));
		Assert.Equal (1.185f, Utils.getVector3 (new Vector3 (1, 0, 0)).x, 3);
		// Application.internetReachability is never set in the stub, so it keeps its default,
		// NotReachable, the enum's first member.
		Assert.False (Utils.isInternetConnected ());
	}

	[Fact]
	public void UIButtonHelperLoadsLevelsRatesAndTogglesDialogs ()
	{
		new Player ();
		UIButtonHelper helper = new GameObject ("Helper").AddComponent<UIButtonHelper> ();
		GameObject rate = new GameObject ("Rate"), gameOver = new GameObject ("GameOver");
		// gameOver starts inactive, so the assert after Rate_Us shows that the call turned it on
		// as well as turning rate off.
		gameOver.SetActive (false);
		helper.Rate_Us (rate, gameOver);
		Assert.Equal ("rated", PlayerPrefs.GetString ("rateUs"));
		Assert.True (gameOver.activeSelf && !rate.activeSelf);
		helper.Toggle_GameObject_ActiveState (rate);
		Assert.True (rate.activeSelf);
		helper.Exit_No (rate);
		Assert.False (rate.activeSelf);
		helper.SetActive_True (rate);
		Assert.True (rate.activeSelf);
		helper.SetActive_False (rate);
		Assert.False (rate.activeSelf);
		// LevelNumber is stored under the LevelID key, so both asserts read the same pref: 10
		// becomes 1 on the first call, and the second call takes 1 to 2.
		GameManager.instance.LevelNumber = 10;
		helper.LoadNext_Level (1);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelID"));
		helper.LoadNext_Level (1);
		Assert.Equal (2, GameManager.instance.LevelNumber);
		// Application.LoadLevel only records Engine.pendingLevel, so loadedLevel changes only once
		// a frame has run.
		Engine.Frame ();
		Assert.Equal (1, Application.loadedLevel);
		helper.Load_Level (0);
		Engine.Frame ();
		Assert.Equal (0, Application.loadedLevel);
		helper.Exit_Yes ();
		Assert.True (Engine.quit);
	}

	[Fact]
	public void NotEnoughDialogShowsTheRightCaption ()
	{
		NotEnoughDialog dialog = new GameObject ("NotEnough").AddComponent<NotEnoughDialog> ();
		dialog.CashCaptian = new GameObject ("Cash").transform;
		dialog.GoldCaptial = new GameObject ("Gold").transform;
		// The dialog starts inactive, so the first assert proves that ShowNotEnoughGold switched
		// it on.
		dialog.gameObject.SetActive (false);
		dialog.ShowNotEnoughGold ();
		Assert.True (dialog.gameObject.activeSelf && dialog.GoldCaptial.gameObject.activeSelf && !dialog.CashCaptian.gameObject.activeSelf);
		dialog.ShowNotEnoughCash ();
		Assert.True (dialog.CashCaptian.gameObject.activeSelf && !dialog.GoldCaptial.gameObject.activeSelf);
		dialog.Hide ();
		Assert.False (dialog.gameObject.activeSelf);
	}

	[Fact]
	public void EventGeneratorSendsTheDropdownValue ()
	{
		EventGenerator generator = new GameObject ("Events").AddComponent<EventGenerator> ();
		generator.dd = generator.gameObject.AddComponent<Dropdown> ();
		generator.dd.value = 3;
		// The stub analytics reports through Debug.Log, which writes to Console, so the sent event
		// is read from a swapped-in writer; the real writer goes back before the assert so that a
		// failure leaves later tests printing normally.
		TextWriter console = Console.Out;
		StringWriter sent = new StringWriter ();
		Console.SetOut (sent);
		generator.SelectedCurrentValue ();
		Console.SetOut (console);
		// GameAnalytics_Events has no members, so the dropdown's 3 cast to it prints as the
		// number: "Analytics: event 3".
		Assert.Equal ("Analytics: event 3", sent.ToString ().Trim ());
	}

	[Fact]
	public void SetCurrentLevelTextShowsTheSceneNumber ()
	{
		new Player ().Do ("tap OnPlay");
		Text text = new GameObject ("LevelText", typeof(Text), typeof(SetCurrentLevelText)).GetComponent<Text> ();
		Engine.Frame ();
		// After OnPlay the loaded level is 1, as the main menu test's "scene 1" shows, and the
		// expected text is one more than that index.
		Assert.Equal ("2", text.text);
	}

	[Fact]
	public void SmoothFollowKeepsTheCartCameraBehindTheHorse ()
	{
		Player player = GameTests.Level (12);
		GameTests.Play (player, "wait 5; walk Horse Cyclone");
		Vector3 horse = GameObject.Find ("Horse").transform.position, camera = GameObject.Find ("CartCamera").transform.position;
		Assert.True (horse.x > 735);
		// The camera stays 10 units from the horse across the ground and 5 above it; with the stub
		// LookAt, d.y is -5 over a flat distance of 10, so the pitch is atan(5 / 10), about 26.565
		// degrees.
		Assert.Equal (10, new Vector3 (horse.x - camera.x, 0, horse.z - camera.z).magnitude, 3);
		Assert.Equal (horse.y + 5, camera.y, 3);
		Assert.Equal (26.565f, GameObject.Find ("CartCamera").transform.eulerAngles.x, 2);
	}

	[Fact]
	public void IKControlHandsItsTargetsToTheAnimator ()
	{
		GameTests.Level (1);
		GameObject farmer = GameObject.Find ("Farmer");
		IKControl ik = farmer.GetComponent<IKControl> ();
		Animator animator = farmer.GetComponent<Animator> ();
		ik.ikActive = true;
		ik.rightHandObj = GameObject.Find ("RightHand").transform;
		Engine.Frame ();
		// The stub Animator keeps each IK value it is given, so GetIKPosition reads back what
		// IKControl set during the frame.
		Assert.Equal (ik.rightHandObj.position, animator.GetIKPosition (AvatarIKGoal.RightHand));
		Assert.Equal (1, animator.GetIKPositionWeight (AvatarIKGoal.RightHand));
		ik.ikActive = false;
		Engine.Frame ();
		// Turning ikActive off must bring the right hand's weight back to 0 on the next frame, not
		// merely stop updating it.
		Assert.Equal (0, animator.GetIKPositionWeight (AvatarIKGoal.RightHand));
	}
}
