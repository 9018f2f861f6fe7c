// Stand-in for the Simple Waypoint System's hoMove: walks its object along its waypoints, round and round, until Stop().
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Vector3[] waypoints;
	public float speed = 2f;
	int next;
	bool stopped;

	void Update ()
	{
		if (stopped)
			return;
		Vector3 toward = waypoints [next] - transform.position;
		float step = speed * Time.deltaTime;
		if (toward.magnitude > step) {
			transform.position += toward * (step / toward.magnitude);
			return;
		}
		transform.position = waypoints [next];
		next = (next + 1) % waypoints.Length;
	}

	public void Stop ()
	{
		stopped = true;
	}
}
