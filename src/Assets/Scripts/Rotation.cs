using UnityEngine;

public class Rotation : MonoBehaviour {

	public float speed = 60f;

	// Steers the vehicle about Y with the steering.
	void Update () {
		transform.Rotate (0, Input.GetAxis ("Horizontal") * speed * Time.deltaTime, 0);
	}
}
