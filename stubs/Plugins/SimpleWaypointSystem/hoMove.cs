// Stand-in for Simple Waypoint System's hoMove (an Asset Store package that cannot be had
// here): while enabled and not paused, walks its object through `waypoints` at `speed`.
using UnityEngine;

public class hoMove : MonoBehaviour
{
	public Transform[] waypoints;
	public float speed = 2f;
	int next;
	bool paused;

	void Update()
	{
		if (paused || next >= waypoints.Length)
			return;
		transform.position = Vector3.MoveTowards(transform.position, waypoints[next].position, speed * Time.deltaTime);
		var left = waypoints[next].position - transform.position;
		if (left.x == 0 && left.y == 0 && left.z == 0)
			next++;
	}

	public void Pause()
	{
		paused = true;
	}
}
