// Stand-in for NGUI's TweenRotation (an Asset Store package that cannot be had here):
// while enabled, turns its object from `from` to `to` and back over `duration` seconds.
using UnityEngine;

public class TweenRotation : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	float time;

	void Update()
	{
		time += Time.deltaTime;
		float f = time / duration % 2;
		if (f > 1)
			f = 2 - f;
		transform.rotation = Quaternion.Euler(from.x + (to.x - from.x) * f, from.y + (to.y - from.y) * f, from.z + (to.z - from.z) * f);
	}
}
