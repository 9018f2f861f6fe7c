using UnityEngine;

public class FarmerLocation : MonoBehaviour {

	public Transform locations;
	public GameObject plowLand;
	void Awake () {
		//Find the Current Level
		if(PlayerPrefs.GetInt("LevelID")==3)
		{
			plowLand.SetActive(true);
		}
		else if(PlayerPrefs.GetInt("LevelID")==4)
		{
			plowLand.SetActive(true);
			// The last five children of plowLand are skipped. Every earlier child needs a child at
			// index 1.
			for(int i=0;i<plowLand.transform.childCount-5;i++)
			{
				plowLand.transform.GetChild(i).GetChild(1).gameObject.SetActive(true);
			}
			for(int i=64;i<=67;i++)
			{
				plowLand.transform.GetChild(i).GetComponent<BoxCollider>().enabled=false;
			}
		}

		// Level N uses child N-1 of locations, so a LevelID past the child count throws.
		Transform locationTransform = SetInitialLocation(PlayerPrefs.GetInt("LevelID"));

		transform.position=locationTransform.position;
		transform.rotation=locationTransform.rotation;
	}
	private Transform SetInitialLocation(int levelID)
	{
		//Set the latest position of the farmer in accordance with the Level ID
		return locations.GetChild(levelID-1);
	}
}
