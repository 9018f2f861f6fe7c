/*
 * Raises the shared objective flag when a collider whose name contains Cyclone enters the trigger.
 */
using System;
using UnityEngine;
#region Namespace
#endregion

public class HorseCollision : MonoBehaviour
{

	void OnTriggerEnter(Collider other)
	{
		Debug.Log(other.name);
		if (other.name.Contains("Cyclone"))
		{
			ObjectiveStatus.showObjective = true;
		}
	}
}
