/*
 * Sends an analytics event whose enum value is the dropdown's selected index.
 */
using MoPubInternal.ThirdParty.MiniJSON;
using UnityEngine;
using UnityEngine.UI;

public class EventGenerator : MonoBehaviour {
	public Dropdown dd;
	public void SelectedCurrentValue()
	{
		GoogleAnalytics.instance.SendEvent((GameAnalytics_Events)dd.value);
	}
}
