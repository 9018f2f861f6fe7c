// Stand-in for the asset store's MouseOrbitImproved camera: while enabled, keeps its camera distance behind its target, the object that it is on.
using UnityEngine;

public class MouseOrbitImproved : MonoBehaviour
{
	public float distance = 4f;

	void LateUpdate ()
	{
		transform.localPosition = new Vector3 (0, transform.localPosition.y, -distance);
		transform.localRotation = Quaternion.Euler (0, 0, 0);
	}
}
