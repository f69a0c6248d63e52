using UnityEngine;

public class CarController : MonoBehaviour {

	public float enginePower = 20f;
	bool paused;

	// Drives the vehicle forward and back along its heading with the throttle.
	void Update () {
		if (!paused) {
			transform.position += transform.forward * (Input.GetAxis ("Vertical") * enginePower * Time.deltaTime);
		}
	}

	public void Pause (bool a) {
		paused = a;
	}
}
