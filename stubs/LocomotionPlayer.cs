// Stand-in for the asset store's LocomotionPlayer: while enabled, moves and turns its object by the axes and sets the Animator's Speed and Strafe.
using UnityEngine;

public class LocomotionPlayer : MonoBehaviour
{
	public float speed = 4f;

	void Update ()
	{
		float h = Input.GetAxis ("Horizontal"), v = Input.GetAxis ("Vertical");
		GetComponent<Animator> ().SetFloat ("Speed", v);
		GetComponent<Animator> ().SetFloat ("Strafe", h);
		if (h != 0 || v != 0) {
			transform.position += new Vector3 (h, 0, v) * speed * Time.deltaTime;
			transform.rotation = Quaternion.Euler (0, Mathf.Atan2 (h, v) * Mathf.Rad2Deg, 0);
		}
	}
}
