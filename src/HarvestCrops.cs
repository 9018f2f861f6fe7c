/*
 * Harvests crops by trigger: a collider whose name contains Corn is deactivated, then every object
 * tagged Crop is checked. Once none of them is active, the bundles appear and the horse-leaving
 * button is shown.
 */
using UnityEngine;
#region NameSpaces

#endregion
public class HarvestCrops : MonoBehaviour
{

	public GameObject[] crops;
	bool landHarvested;
	public GameObject objective;
	public GameObject horseCart;
	public GameObject[] bundles;
	public GameControls gameControls;
	void Start()
	{
		// Gathered once at Start; FindGameObjectsWithTag returns only active objects.
		crops = GameObject.FindGameObjectsWithTag("Crop");
	}
	void Update()
	{
		if (gameControls.horseLeaving.activeSelf && gameControls.horseLeft)
		{
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.transform.name);
		if (other.transform.name.Contains("Corn"))
		{
			other.gameObject.SetActive(false);
			CheckCropsHarvesting();
		}
	}

	void CheckCropsHarvesting()
	{
		for (int i = 0; i < crops.Length; i++)
		{

			if (!crops[i].activeSelf)
			{
				landHarvested = true;
			}
			else
			{
				landHarvested = false;
				break;
			}
		}
		Debug.Log(landHarvested);
		if (landHarvested)
		{
			for (int i = 0; i < bundles.Length; i++)
			{
				bundles[i].SetActive(true);

			}
			gameControls.horseLeaving.SetActive(true);
		}
	}
}
