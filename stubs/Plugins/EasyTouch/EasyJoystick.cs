// Stand-in for EasyTouch's EasyJoystick (an Asset Store package that cannot be had here):
// the touch stick reads as the arrow keys; XAxisTransform turns about Y with the horizontal
// axis and YAxisTransform moves forward with the vertical axis, at `speed`.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
	public Transform XAxisTransform;
	public Transform YAxisTransform;
	public float speed = 50f;

	void Update()
	{
		if (XAxisTransform != null)
			XAxisTransform.Rotate(0, Input.GetAxis("Horizontal") * speed * Time.deltaTime, 0);
		if (YAxisTransform != null)
			YAxisTransform.position += YAxisTransform.forward * (Input.GetAxis("Vertical") * speed * Time.deltaTime);
	}
}
