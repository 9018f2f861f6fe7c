/*
 * Moves the horse's parent along x and z from the two input axes, at speed units per second.
 */
using UnityEngine;

public class HorseControl : MonoBehaviour {

	public float speed = 6.0f;

	//Drives the cart, the horse's parent, by the joystick
	void Update () {
		float horizontal = Input.GetAxis ("Horizontal");
		float vertical = Input.GetAxis ("Vertical");
		if (horizontal != 0 || vertical != 0) {
			transform.parent.position += new Vector3 (horizontal, 0, vertical) * speed * Time.deltaTime;
			// Faces the travel direction: axes of (1, 0) give 90 degrees.
			transform.parent.rotation = Quaternion.Euler (0, Mathf.Atan2 (horizontal, vertical) * Mathf.Rad2Deg, 0);
		}
	}
}
