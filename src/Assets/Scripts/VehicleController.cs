/*
 * Each frame puts this object at the picked target's position plus the picked view offset. Methods
 * reached by name do the picking; it stays put until a target is picked, and the offset is zero
 * until a view is picked.
 */
using UnityEngine;

// On the MainCamera: hands control from vehicle to vehicle, and follows what the scripts'
// camera messages name.
public class VehicleController : MonoBehaviour {

	public GameObject[] cars;
	public Transform[] targets;
	public Vector3[] views;
	Transform target;
	Vector3 view;

	void Update () {
		if (target) {
			transform.position = target.position + view;
		}
	}

	public void ChangeCar () {
		Drive (0);
	}
	public void finalCar () {
		Drive (1);
	}
	public void SecondCar () {
		Drive (2);
	}
	/// <summary>
	/// Enables CarController and Rotation only on cars[car], then unpauses that car; each car needs
	/// both scripts.
	/// </summary>
	void Drive (int car) {
		for (int i = 0; i < cars.Length; i++) {
			cars[i].GetComponent<CarController> ().enabled = i == car;
			cars[i].GetComponent<Rotation> ().enabled = i == car;
		}
		cars[car].GetComponent<CarController> ().Pause (false);
	}

	void ChangeTarget () {
		target = targets[0];
	}
	void ChangeTarget0 () {
		target = targets[1];
	}
	void ChangeTarget1 () {
		target = targets[2];
	}
	void SetTar2 () {
		target = targets[3];
	}
	void target5 () {
		target = targets[4];
	}
	void view1 () {
		view = views[0];
	}
	void view2 () {
		view = views[1];
	}
	void view3 () {
		view = views[2];
	}
}
