/*
 * Handles the collisions of a farm tool with logs and with plowable land tiles. Start gathers
 * every log Rigidbody and the tile renderers and seed points under plowLand. A hit on a tagged log
 * frees that log group's pieces, and each piece turns kinematic two seconds later. A hit on a
 * "Plane" tile swaps its material after one second. Once all pieces are kinematic, or all tiles
 * carry the new material, it sets ObjectiveStatus.showObjective to ask for a report.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ToolCollision : MonoBehaviour {

	public GameObject logs;
	private Rigidbody[] logsPieces;
	private bool logsCut;

	public Transform plowLand;
	/// <summary>
	/// Slots already set in the Inspector are kept. Start fills only null slots, and extra seeds
	/// beyond seven are ignored.
	/// </summary>
	public GameObject[] seedPoints = new GameObject[7];
	private MeshRenderer[] planeMeshRenderers;
	public Material material;
	private bool landPlowed;

	public GameObject objective;
	public GameObject plowing;
	public GameObject seeding;

	public AudioClip woodCut;
	public AudioClip plowingLand;

	// Use this for initialization
	void Start () {
		logsPieces = logs.GetComponentsInChildren<Rigidbody> ();
		Debug.Log (logsPieces.Length);
		// The last five children of plowLand are left out, so it needs at least five. Each tile's
		// first child holds the renderer, and that child's own first child, if any, becomes a seed
		// point.
		planeMeshRenderers = new MeshRenderer[plowLand.childCount - 5];
		for (int i = 0; i < plowLand.childCount - 5; i++) {
			planeMeshRenderers [i] = plowLand.GetChild (i).GetChild (0).GetComponent<MeshRenderer> ();
			if (plowLand.GetChild (i).GetChild (0).childCount > 0) {
				for (int j = 0; j < seedPoints.Length; j++) {
					if (seedPoints [j] == null) {
						seedPoints [j] = plowLand.GetChild (i).GetChild (0).GetChild (0).gameObject;
						break;
					}
				}
			}
		}
	}

	void OnCollisionEnter(Collision other){
		if (other.gameObject.name.Contains ("Plane")) {
			StartCoroutine (ChangeTexture (other.gameObject));
		}
		if (other.gameObject.tag.Contains ("Log")) {
            // Passes the log's parent, so all sibling pieces of the hit log are freed together.
            CutLogs (other.transform.parent.gameObject);
			transform.parent.GetComponent<AudioSource> ().PlayOneShot (woodCut);
		}
		Debug.Log (other.gameObject.name);
	}

	void CutLogs(GameObject logParent){
		foreach (Rigidbody logRigidbody in logParent.GetComponentsInChildren<Rigidbody>()) {
			logRigidbody.constraints = RigidbodyConstraints.None;
			// Each piece gets its own two-second timer, and a repeated hit starts more timers.
			StartCoroutine (MakeLogsKinematic (logRigidbody));
		}
	}

	IEnumerator MakeLogsKinematic(Rigidbody logRigidbody){
		yield return new WaitForSeconds (2f);
		logRigidbody.isKinematic = true;
		CheckLogs ();
	}

	/// <summary>
	/// Gives true only if every piece is kinematic; the first non-kinematic piece ends the scan
	/// with false. For example, 4 of 5 pieces done gives no report.
	/// </summary>
	void CheckLogs(){
		for (int i = 0; i < logsPieces.Length; i++) {
			if (logsPieces [i].isKinematic) {
				logsCut = true;
			}
			else {
				logsCut = false;
				break;
			}
		}

		if (logsCut) {
            Debug.Log("Check1");
			ObjectiveStatus.showObjective = true;
		}
	}

	IEnumerator ChangeTexture(GameObject plane){
		yield return new WaitForSeconds (1f);
		plane.GetComponent<MeshRenderer> ().material = material;
		CheckPlaneTextures ();
	}

	void CheckPlaneTextures(){
		for (int i = 0; i < planeMeshRenderers.Length; i++) {
			// A tile counts as plowed when its material name contains "Untitled". A single
			// unchanged tile stops the scan.
			if (planeMeshRenderers [i].material.name.Contains ("Untitled")) {
				landPlowed = true;
			}
			else {
				landPlowed = false;
				break;
			}
		}

		if (landPlowed) { 		
			// Hides the farmer's child 2 and shows every seed point, so all seedPoints slots must
			// be filled at this point.
			GameObject.Find ("Farmer").transform.GetChild (2).gameObject.SetActive (false);

			for (int i = 0; i < seedPoints.Length; i++) {
				seedPoints [i].SetActive (true);
			}

			plowing.SetActive (false);

            // Stops the farmer in place. HideObjective turns LocomotionPlayer back on after the
            // report.
            GameObject.Find("Farmer").GetComponent<Animator>().SetFloat("Speed", 0f);
            GameObject.Find("Farmer").GetComponent<Animator>().SetFloat("Strafe", 0f);
            GameObject.Find("Farmer").GetComponent<LocomotionPlayer>().enabled = false;

            Debug.Log("Check2");
			ObjectiveStatus.showObjective = true;
		}
	}
}
