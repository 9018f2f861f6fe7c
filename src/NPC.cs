using UnityEngine;

public class NPC : MonoBehaviour {

	public bool alive;
	public bool idling;
	public bool talking;

	//Starts the sharpening action on the farmer; Farmer.StopSharpenAxe ends it
	public void SharpenAxe()
	{
		enabled = true;
		alive = true;
		idling = false;
		talking = false;
		GetComponent<Animator> ().SetFloat ("movingSpeed", 0.0f);
		GetComponent<Animator> ().SetBool ("ActionA", true);
	}
}
