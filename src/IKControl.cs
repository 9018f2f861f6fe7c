using UnityEngine;

#region NameSpace

#endregion
/// <summary>
/// Sets look-at and hand IK from the assigned targets. OnAnimatorIK only runs on Animator layers
/// with IK Pass enabled.
/// </summary>
[RequireComponent(typeof(Animator))]
public class IKControl : MonoBehaviour
{

	protected Animator animator;

	public bool ikActive = false;
	public Transform rightHandObj = null;
	public Transform LeftHandObj = null;
	public Transform lookObj = null;


	void Start()
	{
		animator = GetComponent<Animator>();
	}


	//a callback for calculating IK
	void OnAnimatorIK()
	{
		// The animator is fetched in Start, so an IK callback before Start does nothing.
		if (animator)
		{

			//if the IK is active, set the position and rotation directly to the goal. 
			if (ikActive)
			{

				// Set the look target position, if one has been assigned
				if (lookObj != null)
				{
					animator.SetLookAtWeight(1);
					animator.SetLookAtPosition(lookObj.position);
				}

				// Set the right hand target position and rotation, if one has been assigned
				if (rightHandObj != null)
				{
					animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 1);
					animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 1);
					animator.SetIKPosition(AvatarIKGoal.RightHand, rightHandObj.position);
					animator.SetIKRotation(AvatarIKGoal.RightHand, rightHandObj.rotation);
				}
				// Set the left hand target position and rotation, if one has been assigned
				if (LeftHandObj != null)
				{
					animator.SetIKPositionWeight(AvatarIKGoal.LeftHand, 1);
					animator.SetIKRotationWeight(AvatarIKGoal.LeftHand, 1);
					animator.SetIKPosition(AvatarIKGoal.LeftHand, LeftHandObj.position);
					animator.SetIKRotation(AvatarIKGoal.LeftHand, LeftHandObj.rotation);
				}

			}

			//if the IK is not active, set the position and rotation of the right hand and head back to the original position
			else
			{
				animator.SetIKPositionWeight(AvatarIKGoal.RightHand, 0);
				animator.SetIKRotationWeight(AvatarIKGoal.RightHand, 0);
				// Only the right-hand and look weights are cleared here; the left-hand weights
				// keep their last values.
				animator.SetLookAtWeight(0);
			}
		}
	}
}
