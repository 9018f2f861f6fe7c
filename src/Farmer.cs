/*
 * Runs the player farmer through level tasks that are picked by marker objects found by name.
 * Start reads which markers exist and sets up pickups, the bull or the horse cart for the saved
 * LevelID. Update casts a short forward ray, and OnTriggerEnter checks collider names; both only
 * switch prompt objects on or off. Public Show methods then freeze movement, move the camera
 * (child 6) and swap animator controllers. Timed coroutines restore control and set
 * ObjectiveStatus.showObjective so the next objective appears.
 */
using UnityEngine;
using System.Collections;

public class Farmer : MonoBehaviour {

	private enum FarmerTasks
	{
		Milking,
		SharpenAxe,
		CutLogs,
		Plowing,
		Seeding,
		Harvesting,
		LoadBarrels,
		LoadHay
	}

	/// <summary>
	/// Start only assigns this for LoadBarrels or LoadHay. Otherwise it keeps the enum default,
	/// Milking, the first member.
	/// </summary>
	private FarmerTasks currentFarmerTask;
	public GameObject objective;

	//Control specifiers
	public GameObject joyStick;
	//Sharpen Axe Elements
	public GameObject sharpenAxe;
	//FarmerTools
	public GameObject cutLogs;

	//Milking
	public GameObject milking;
	public GameObject milkingAnimation;

	//Plowing
	public GameObject plowing;
	public GameObject seeding;

	public GameObject loading;
	public GameObject fishing;

	//Prepare animations for farmer
	private Animator farmerAnimator;
	/// <summary>
	/// Index 0 is the walking controller set in Start. ShowSharpenAxe uses index 1 and ShowFishing
	/// uses index 2, and their coroutines switch back to 0, so the array needs at least three
	/// entries.
	/// </summary>
	public RuntimeAnimatorController[] farmerAnimatorControllers;
	private NPC npc;
	public GameObject[] farmerAxe;
	public GameObject farmerTool;
	public GameObject farmerPole;

	//Milking
	private Transform cow;

	//Seeding
	private ParticleSystem seedParticles;
	/// <summary>
	/// Counts finished seedings. DisableSeeding starts watering when it reaches 7.
	/// </summary>
	private int seedCounter;

	//Loading
	public GameObject cartFarmer;
	public GameObject cartMilk;
	public GameObject cartWheat;
	public GameObject cartBarells;
	public GameObject cartHay;
	public GameObject cartStuff;
	public GameObject pickupMilk;
	public GameObject pickupWheat;
	public GameObject pickupBarells;
	public GameObject pickupHay;
	public GameObject horseCart;	
	public GameObject bull;
	public Material seedingMaterial;
	public AudioClip rainSound;
	public GameObject black;

	void Awake ()
	{
		
	}
	// Use this for initialization
	void Start () {
		//	Prepare the for the farmer as soon as game started
		farmerAnimator = gameObject.GetComponent<Animator> ();
		farmerAnimator.runtimeAnimatorController = farmerAnimatorControllers [0];
		npc = gameObject.GetComponent<NPC> ();

		//Identify tasks depending on items
		if (GameObject.Find ("Milking"))
		{
		}
		else if (GameObject.Find ("SharpenAxe"))
		{
		}
		else if (GameObject.Find ("Plowing"))
		{
		}
		else if (GameObject.Find ("LoadBarrels"))
		{
			currentFarmerTask = FarmerTasks.LoadBarrels;
		}
		else if(GameObject.Find("LoadHay"))
		{
			currentFarmerTask=FarmerTasks.LoadHay;
		}

		// Shows the pickup that matches a load task, so the farmer has something to walk into.
		if (currentFarmerTask == FarmerTasks.SharpenAxe) {
		}
		else if (currentFarmerTask == FarmerTasks.Plowing){
		}
		else if(currentFarmerTask==FarmerTasks.LoadBarrels){
			pickupBarells.SetActive(true);
		}
		else if(currentFarmerTask==FarmerTasks.LoadHay){
			pickupHay.SetActive(true);
		}

		if (PlayerPrefs.GetInt ("LevelID") == 11) {
			bull.SetActive(true);
		}
		// Level 12 starts in the horse cart. HorseControl on the cart's first child is enabled and
		// the cart farmer is shown. Deactivating this walking farmer last also stops its Update
		// and triggers.
		if(PlayerPrefs.GetInt("LevelID")==12){
			horseCart.SetActive(true);
			horseCart.transform.GetChild(0).GetComponent<HorseControl>().enabled=true;
			cartFarmer.SetActive(true);
			cartStuff.SetActive(true);
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// The ray starts one unit above the farmer's pivot, points forward and reaches 2 units.
		Vector3 fwd= transform.forward;
		Vector3 pos = new Vector3(transform.position.x,transform.position.y+1,transform.position.z);
		
		Ray ray = new Ray(pos,fwd);
		Debug.DrawRay(transform.position,pos,Color.green);
		RaycastHit hit;
		if(Physics.Raycast(ray,out hit,2.0f))
		{
			if(hit.transform.gameObject.name=="Box006"  && GameObject.Find("SharpenAxe")){
				// Comparing with controller 1 keeps the prompt hidden while the sharpening
				// animation is already playing.
				if(GameObject.Find("SharpenAxe")  && farmerAnimator.runtimeAnimatorController!=farmerAnimatorControllers[1]){
					sharpenAxe.SetActive(true);
				}
				if(GameObject.Find("SharpenAxe")){
					foreach(GameObject axe in farmerAxe)
					{
						axe.SetActive(true);
					}
				}
				else{
					foreach(GameObject axe in farmerAxe)
					{
						axe.SetActive(false);
					}
					sharpenAxe.SetActive(false);
				}
			}
			if(hit.transform.gameObject.name=="cow" && GameObject.Find("Milking")){
				milking.SetActive(true);
				// ShowMilking parents the farmer to this cow's parent, so the cow must have been
				// hit here first.
				cow = hit.transform;
			}
		}
		else{
			// When nothing is within 2 units, both prompts and the axes are hidden again.
			sharpenAxe.SetActive(false);
			milking.SetActive(false);
			foreach(GameObject axe in farmerAxe)
			{
				axe.SetActive(false);
			}
		}

		// This runs every frame. Any load marker keeps the horse cart active, which WaitForLoading
		// relies on when it finds "HorseCart" by name. LoadWheat also turns on the cart's child 2.
		if(GameObject.Find ("LoadMilk") || GameObject.Find("LoadWheat") || GameObject.Find("LoadBarrels") || GameObject.Find("LoadHay")){
			if(horseCart.activeSelf==false)
				horseCart.SetActive(true);
			if(GameObject.Find("LoadWheat"))
			{
				horseCart.transform.GetChild(2).gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Each check is a separate case-sensitive substring test, so one collider whose name holds
	/// several tokens fires each matching branch.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Debug.Log(other.name);
		if(other.name.Contains("LogCollider") && GameObject.Find("CutLogs")){
			farmerTool.SetActive(true);
			cutLogs.SetActive(true);
		}
		if(other.name.Contains("FieldBoundary") && GameObject.Find("Plowing")){
			farmerTool.SetActive(true);
			plowing.SetActive(true);
		}
		if(other.name.Contains("SeedPoint")){
			// The seed point hides itself so it can't fire again. Its parent's child 1 holds the
			// particles that DisableSeeding plays.
			other.transform.gameObject.SetActive(false);
			seedParticles = other.transform.parent.GetChild(1).gameObject.GetComponent<ParticleSystem>();
			seeding.SetActive(true);
			GetComponent<LocomotionPlayer>().enabled=false;
			// Zeroing Speed and Strafe settles the animator into idle while locomotion is off.
			farmerAnimator.SetFloat("Speed",0.0f);
			farmerAnimator.SetFloat("Strafe",0.0f);
		}
		if(other.name.Contains("Milk") || other.name.Contains("Wheat") || other.name.Contains("barell") || other.name.Contains("hay")){
			loading.SetActive(true);
			GetComponent<LocomotionPlayer>().enabled=false;
			farmerAnimator.SetFloat("Speed",0.0f);
			farmerAnimator.SetFloat("Strafe",0.0f);
			// Snaps the farmer to a fixed world spot for the loading animation.
			gameObject.transform.position=new Vector3(701.15f,10.00f,225.000f);
			gameObject.transform.localRotation=Quaternion.Euler(new Vector3(0,0,0));
		}
		if(other.name.Contains("Cyclone"))
		{
			Debug.Log("Check1");
			ObjectiveStatus.showObjective=true;
		}
		if(other.name.Contains("FishingPoint1") && GameObject.Find("Fishing1")){
			// Turning off the trigger box makes this fishing point prompt only once.
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			fishing.SetActive(true);
		}
		if(other.name.Contains("FishingPoint2") && GameObject.Find("Fishing2")){
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			fishing.SetActive(true);
		}
		if(other.name.Contains("Bull"))
		{
			ObjectiveStatus.showObjective=true;
			// Stops both the path mover and the legacy Animation on the bull that was touched.
			other.gameObject.GetComponent<hoMove>().Stop();
			other.gameObject.GetComponent<Animation>().Stop();
		}
	}

	public void ShowSharpenAxe()
	{
		sharpenAxe.SetActive(false);
		joyStick.SetActive(false);
		// Orbiting is disabled so the fixed local camera pose set next is not overwritten.
		transform.GetChild(6).GetComponent<MouseOrbitImproved>().enabled=false;
		transform.GetChild(6).localPosition=new Vector3(-0.5f,3.65f,7.5f);
		transform.GetChild(6).localRotation=Quaternion.Euler(new Vector3(0,180,0));
		// CharacterController and LocomotionPlayer are turned off before the farmer is placed at
		// the fixed sharpening spot.
		GetComponent<CharacterController>().enabled=false;
		GetComponent<LocomotionPlayer>().enabled=false;
		transform.localPosition=new Vector3(252.4f,21.65f,141.8f);
		transform.localRotation=Quaternion.Euler(new Vector3(0,290,0));
		farmerAnimator.runtimeAnimatorController = farmerAnimatorControllers [1];
		gameObject.GetComponent<NPC>().SharpenAxe();
		StartCoroutine(StopSharpenAxe());
	}
	
	/// <summary>
	/// Waits 7 s, then clears every animator parameter and NPC flag before restoring controller 0.
	/// It then gives back movement and camera control, hides the axes and raises the objective
	/// flag.
	/// </summary>
	IEnumerator StopSharpenAxe()
	{
		yield return new WaitForSeconds(7.0f);
		farmerAnimator.SetFloat ("movingSpeed", 0.0f);
		farmerAnimator.SetBool ("ActionA", false);
		farmerAnimator.SetBool ("ActionB", false);
		farmerAnimator.SetBool ("ActionC", false);
		farmerAnimator.SetBool ("ActionD", false);
		farmerAnimator.SetBool ("Talk", false);
		GetComponent<NPC> ().alive = false;
		GetComponent<NPC> ().idling = false;
		GetComponent<NPC> ().talking = false;
		GetComponent<NPC> ().enabled = false;
		farmerAnimator.runtimeAnimatorController = farmerAnimatorControllers[0];
		GetComponent<CharacterController>().enabled=true;
		GetComponent<LocomotionPlayer>().enabled=true;
		transform.GetChild(6).GetComponent<MouseOrbitImproved>().enabled=true;
		foreach(GameObject axe in farmerAxe){
			axe.SetActive(false);
		}
		ObjectiveStatus.showObjective=true;
	}

	/// <summary>
	/// Needs cow to be set by Update. Parenting to the cow's parent at local (0,0,-0.6) with a 75°
	/// turn places the farmer beside the cow.
	/// </summary>
	public void ShowMilking()
	{
		milking.SetActive (false);
		joyStick.SetActive(false);
		gameObject.GetComponent<LocomotionPlayer>().enabled=false;
		GameObject.Find("Farmer").GetComponent<Animator>().SetFloat("Speed",0.0f);
		GameObject.Find("Farmer").GetComponent<Animator>().SetFloat("Strafe",0.0f);
		transform.GetChild(6).GetComponent<MouseOrbitImproved>().enabled=false;
		transform.GetChild(6).localPosition=new Vector3(-4.7f,1.6f,-1.6f);
		transform.GetChild(6).localRotation=Quaternion.Euler(new Vector3(0,50,0));
		GetComponent<CharacterController>().enabled=false;
		transform.parent = cow.parent;
		transform.localPosition = new Vector3 (0, 0, -0.6f);
		transform.localRotation=Quaternion.Euler(new Vector3(0,75,0)); 
	}

	public void StopMilking()
	{
		// Unparenting first makes the localPosition set below a world position.
		transform.parent=null;
		GetComponent<CharacterController>().enabled=true;
		GetComponent<LocomotionPlayer>().enabled=true;
		transform.GetChild(6).GetComponent<MouseOrbitImproved>().enabled=true;
		farmerAnimator.SetBool("Milking",false);
		transform.localPosition=new Vector3(680.0f,9.90f,192.0f);
		transform.localRotation=Quaternion.Euler(new Vector3(0,90,0));
		// Shows the milk pickup that later starts loading through OnTriggerEnter.
		pickupMilk.SetActive(true);
		Debug.Log("Check3");
		ObjectiveStatus.showObjective=true;
	}
	public void ShowFishing(){
		fishing.SetActive (false);
		joyStick.SetActive(false);
		farmerPole.SetActive(true);
		transform.GetChild(6).GetComponent<MouseOrbitImproved>().enabled=false;
		transform.GetChild(6).localPosition=new Vector3(-6.0f,1.0f,-5.0f);
		transform.GetChild(6).localRotation=Quaternion.Euler(new Vector3(0,60,0));
		GetComponent<CharacterController>().enabled=false;
		GetComponent<LocomotionPlayer>().enabled=false;
		transform.localPosition=new Vector3(270.0f,11.0f,216.0f);
		transform.localRotation=Quaternion.Euler(new Vector3(0,290,0));
		farmerAnimator.runtimeAnimatorController = farmerAnimatorControllers [2];
		// Fishing lasts 5 s, after which StopFishing restores control and controller 0.
		StartCoroutine(StopFishing());
	}
	
	IEnumerator StopFishing()
	{
		yield return new WaitForSeconds(5.0f);
		farmerPole.SetActive(false);
		GetComponent<CharacterController>().enabled=true;
		GetComponent<LocomotionPlayer>().enabled=true;
		transform.GetChild(6).GetComponent<MouseOrbitImproved>().enabled=true;
		farmerAnimator.runtimeAnimatorController = farmerAnimatorControllers[0];
		ObjectiveStatus.showObjective=true;
	}

	#region FARMER ANIMATIONS

	/// <summary>
	/// Unknown names fall to the default case and do nothing.
	/// </summary>
	public void SwitchAnimation(string name){
		switch (name) {
		case "Cutting":
			FarmerCutting ();
			break;
		case "Milking":
			FarmerMilking ();
			break;
		case "Plowing":
			FarmerPlowing ();
			break;
		case "Seeding":
			FarmerSeeding();
			break;
		case"TakingBox":
			FarmerLoading();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Cutting reuses the "Plowing" trigger. The tool collider is live for only 1 s, so a hit
	/// counts only during the swing.
	/// </summary>
	void FarmerCutting()
	{
		farmerAnimator.SetTrigger("Plowing");
		farmerTool.GetComponent<BoxCollider>().enabled=true;
		StartCoroutine(DisableToolCollider());
	}

	void FarmerMilking()
	{
		farmerAnimator.SetBool("Milking",true);		
		StartCoroutine(StopMilkingAnimation());
	}

	/// <summary>
	/// After 0.75 s the separate milkingAnimation object is shown and the animator is disabled,
	/// which freezes the farmer's pose.
	/// </summary>
	IEnumerator StopMilkingAnimation()
	{
		yield return new WaitForSeconds(0.75f);
		milkingAnimation.SetActive (true);
		farmerAnimator.enabled=false;
	}
	
	void FarmerPlowing()
	{
		farmerAnimator.SetTrigger("Plowing");
		farmerTool.GetComponent<BoxCollider>().enabled=true;
		StartCoroutine(DisableToolCollider());
	}

	void FarmerSeeding()
	{
		// Hides the prompt; DisableSeeding finishes the step after 3 s.
		seeding.SetActive(false);
		farmerAnimator.SetTrigger("Seeding");
		StartCoroutine(DisableSeeding());
	}

	void FarmerLoading()
	{
		loading.SetActive(false);
		farmerAnimator.SetTrigger("TakingBox");
		StartCoroutine(WaitForLoading());
	}
	#endregion


	
	
	#region Gathering Information from animations
	
	IEnumerator DisableToolCollider()
	{
		yield return new WaitForSeconds(1.0f);
		farmerTool.GetComponent<BoxCollider>().enabled=false;
	}
	/// <summary>
	/// Uses seedParticles stored by the latest SeedPoint trigger. The particles' parent is the
	/// seeded plot, and its material is swapped. For example, the seventh point brings seedCounter
	/// to 7, which freezes the farmer and starts watering.
	/// </summary>
	IEnumerator DisableSeeding()
	{
		yield return new WaitForSeconds(3.0f);
		seedCounter++;
		seedParticles.Play();
		seedParticles.transform.parent.GetComponent<MeshRenderer>().material = seedingMaterial;
		GetComponent<LocomotionPlayer>().enabled = true;
		if(seedCounter==7)
		{
			//Seeding is done, time to show Watering
			GetComponent<Animator>().SetFloat("Speed",0.0f);
			GetComponent<Animator>().SetFloat("Strafe",0.0f);
			GetComponent<LocomotionPlayer>().enabled=false;
			ObjectiveStatus.showObjective=true;
			StartWatering();
		}
	}

	void StartWatering()
	{
		// The rain clip loops until something else stops it.
		gameObject.GetComponent<AudioSource>().clip=rainSound;
		gameObject.GetComponent<AudioSource>().Play();
		gameObject.GetComponent<AudioSource>().loop=true;
		// PlowLand must be active for Find to see it; its child 68 is turned on.
		GameObject.Find("PlowLand").transform.GetChild(68).gameObject.SetActive(true);
		StartCoroutine(StopWatering());
	}

	IEnumerator StopWatering()
	{
		yield return new WaitForSeconds(5.0f);
		Debug.Log("Check6");
		ObjectiveStatus.showObjective=true;
	}

	/// <summary>
	/// The black object is shown for 1 s after the 2 s taking animation, covering the swap from
	/// walking farmer to cart farmer.
	/// </summary>
	IEnumerator WaitForLoading()
	{
		yield return new WaitForSeconds(2.0f);
		black.SetActive(true);
		yield return new WaitForSeconds(1.0f);
		black.SetActive(false);
		gameObject.SetActive(false);
		cartFarmer.SetActive(true);
		GameObject.Find("HorseCart").transform.GetChild(0).GetComponent<HorseControl>().enabled=true;

		// Each active load marker swaps its ground pickup for the loaded cart version, so several
		// markers swap several loads.
		if(GameObject.Find("LoadMilk"))
		{
			pickupMilk.SetActive(false);
			cartMilk.SetActive(true);
		}
		if(GameObject.Find("LoadWheat")){
			pickupWheat.SetActive(false);
			cartWheat.SetActive(true);
		}
		if(GameObject.Find("LoadBarrels"))
		{
			pickupBarells.SetActive(false);
			cartBarells.SetActive(true);
		}
		if(GameObject.Find("LoadHay")){
			pickupHay.SetActive(false);
			cartHay.SetActive(true);
		}
		Debug.Log("Check7");
		ObjectiveStatus.showObjective=true;
	}

	#endregion
}
