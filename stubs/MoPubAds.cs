// Stand-in for the MoPub ad service (MoPubAds): no ads are shown here; each call logs what it would do.
using UnityEngine;

public enum MoPubAdPosition { TopLeft }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner", _interstitialOnSelectionId = "interstitialOnSelection", _interstitialOnGpEndId = "interstitialOnGpEnd";
	public static void initBanner (string adUnitId, MoPubAdPosition position) { Debug.Log ("MoPub: banner " + adUnitId + " at " + position); }
	public static void loadAd (string adUnitId) { Debug.Log ("MoPub: load " + adUnitId); }
	public static void showAd (string adUnitId) { Debug.Log ("MoPub: show " + adUnitId); }
	public static void showBanner () { Debug.Log ("MoPub: show banner"); }
	public static void hideBanner () { Debug.Log ("MoPub: hide banner"); }
}

namespace MoPubInternal.ThirdParty.MiniJSON { }
