// Stand-in for the maker's utilities (AGameUtils): the more-apps link opens the maker's store page.
using UnityEngine;

public static class AGameUtils
{
	public static void moreAppsLink () { Application.OpenURL ("market://search?q=pub:AGameUtils"); }
}
