using UnityEngine;

// The steering of the cab view, on in place of Rotation while that view is on.
public class Rotation3 : MonoBehaviour {

	public float speed = 60f;

	void Update () {
		transform.Rotate (0, Input.GetAxis ("Horizontal") * speed * Time.deltaTime, 0);
	}
}
