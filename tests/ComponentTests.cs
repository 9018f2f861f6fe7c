using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ComponentTests
{
	[Fact]
	public void UtilsRoundsAndScalesToTheScreen ()
	{
		Assert.Equal (2.35f, Utils.Round (2.3456f, 2));
		Assert.Equal (640f, Utils.getX (480));
		Assert.Equal (360f, Utils.percY (320));
		Assert.Equal (1.185f, Utils.getVector3 (new Vector3 (1, 0, 0)).x, 3);
		Assert.False (Utils.isInternetConnected ());
	}
}
