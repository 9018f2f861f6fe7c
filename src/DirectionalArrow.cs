using UnityEngine;

public class DirectionalArrow : MonoBehaviour {

	public Transform currentLevel;
	// Use this for initialization
	void Start () {
		// LevelID is 1-based, so level 1 uses child 0 of the Levels object.
		currentLevel=GameObject.Find("Levels").transform.GetChild(PlayerPrefs.GetInt("LevelID")-1);
	}
	
	// Update is called once per frame
	void Update () {
		// Aims at the first active child only; if none is active, the arrow keeps its last
		// heading.
		for(int i=0;i<currentLevel.childCount;i++)
		{
			if(currentLevel.GetChild(i).gameObject.activeSelf==true)
			{
				transform.LookAt(currentLevel.GetChild(i));
				break;
			}
		}
	}
}
