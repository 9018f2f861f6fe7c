// Stand-in for the CnControls asset's on-screen joystick: the player's walk drags it only while MovementRange is above 0.
using UnityEngine;

namespace CnControls
{
	public class SimpleJoystick : MonoBehaviour
	{
		public float MovementRange = 50f;
	}
}
