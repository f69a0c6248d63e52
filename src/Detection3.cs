/*
 * Runs a vehicle's wing, fuel and chase sequence from trigger and collision events. Trigger
 * colliders set phase flags (one, stop, resume, two, check, again), and Update animates each
 * active flag every frame by scaling the wing objects or the health bar until a limit clears it.
 * The refill count and the scene index decide when the destination is revealed. Hitting cars, the
 * police car or rings starts a failure coroutine, and reaching detection2 starts the success one;
 * both end in the camera's GameDialogs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
[RequireComponent(typeof(Rigidbody))]
public class Detection3 : MonoBehaviour {

	public AudioClip failSound1;
	public AudioClip crash;
	/// <summary>
	/// Cached in Start from the MainCamera-tagged object; the ending coroutines call GameDialogs on
	/// it.
	/// </summary>
	Camera cam;
	public GameObject joyStick;
	public Hellicopter_Rotation rotate;
	public GameObject arrow;
	public GameObject car_park;
	public GameObject destination,particles;
	public GameObject reference2;
	public GameObject success_message,MESSAGE3,message2;
	public GameObject[] controls;
	public GameObject police_car;
	public GameObject earning;
	public GameObject[] cars;
	public GameObject health_bar;
	public GameObject destination_main;
	public GameObject left_wing,right_wings;
	public GameObject gui,health_main;
	int lifeCount = 5;
	public float speed2;
	public bool c,d;
	/// <summary>
	/// Phase flags are set by triggers or coroutines and cleared by Update when their animation
	/// reaches its limit. More than one can be true at once, and each is handled in turn within the
	/// same frame.
	/// </summary>
	public bool one,two,check,stop,resume;
	/// <summary>
	/// Set by the loops3 trigger; drives a refill that also counts toward refuels.
	/// </summary>
	bool again;
	/// <summary>
	/// id picks which cars entry delay3 prepares. refuels counts completed refills since the scene
	/// loaded.
	/// </summary>
	int id,refuels;

	void Start ()
	{
		
		cam = GameObject.FindWithTag ("MainCamera").camera;
		// PlayerPrefs.GetInt returns 0 for a missing key, so cars[0] is chosen when no vehicle was
		// stored.
		id= PlayerPrefs.GetInt ("truckNo");



	}

	void Update ()
	{
		// Opening the wings widens the left wing and narrows the right one by 0.04 per frame.
		// Starting from 0, the left wing reaches 8 after 200 frames.
		if (one) {
			Debug.Log ("one="+one);
			left_wing.transform.localScale = new Vector3 (left_wing.transform.localScale.x + 0.04f, left_wing.transform.localScale.y, left_wing.transform.localScale.z);
			right_wings.transform.localScale = new Vector3 (right_wings.transform.localScale.x - 0.04f, right_wings.transform.localScale.y, right_wings.transform.localScale.z);
			// The limit is tested after the step, so the last frame can overshoot slightly, for
			// example 7.98 + 0.04 = 8.02.
			if (left_wing.transform.localScale.x >= 8.000f) {
				one = false;
			}
			left_wing.GetComponent<TweenRotation> ().enabled = true;
			right_wings.GetComponent<TweenRotation> ().enabled = true;
    }

		// Folding mirrors opening. When the left wing reaches 0 or below, its tween stops and the
		// phase ends; the right wing's tween is switched off on its own test.
		if (stop) {
			left_wing.transform.localScale = new Vector3 (left_wing.transform.localScale.x - 0.04f, left_wing.transform.localScale.y, left_wing.transform.localScale.z);
			right_wings.transform.localScale = new Vector3 (right_wings.transform.localScale.x + 0.04f, right_wings.transform.localScale.y, right_wings.transform.localScale.z);
			if (left_wing.transform.localScale.x <= 0.0000f) {
				left_wing.GetComponent<TweenRotation> ().enabled = false;
				stop=false;
			}
			if (right_wings.transform.localScale.x <= 0.0000f) {
				right_wings.GetComponent<TweenRotation> ().enabled = false;
			}
		
		
		}

		// Reopening after a stop uses the same 0.04 step. The phase ends once the left wing is
		// back at 8 or wider.
		if (resume) {
			left_wing.transform.localScale = new Vector3 (left_wing.transform.localScale.x + 0.04f, left_wing.transform.localScale.y, left_wing.transform.localScale.z);
			right_wings.transform.localScale = new Vector3 (right_wings.transform.localScale.x - 0.04f, right_wings.transform.localScale.y, right_wings.transform.localScale.z);
			if (left_wing.transform.localScale.x >= 8.0000f) {
				left_wing.GetComponent<TweenRotation> ().enabled = true;
				resume=false;
			}
			if (right_wings.transform.localScale.x >= -7.000f) {
				right_wings.GetComponent<TweenRotation> ().enabled = true;
			}
		
		}


		// First fill of the health bar at 0.038 per frame. From 0 it passes 1.67 after 44 frames
		// and is then set to exactly 1.68, so the drain always starts from the same width.
		if (two) {
			health_bar.transform.localScale = new Vector3 (health_bar.transform.localScale.x + 0.038f, health_bar.transform.localScale.y, health_bar.transform.localScale.z);
			if (health_bar.transform.localScale.x >= 1.670f) {
				two = false;
				health_bar.transform.localScale = new Vector3 (1.68f, health_bar.transform.localScale.y, health_bar.transform.localScale.z);
			}
		}
		// Drain at 0.0005 per frame: a full 1.68 bar empties in about 3360 frames. When empty, the
		// vehicle drops out of kinematic mode, loses its joystick and bar, folds its wings through
		// stop, and the police car is sent after it.
		if (check) {
			health_bar.transform.localScale = new Vector3 (health_bar.transform.localScale.x - 0.0005f, health_bar.transform.localScale.y, health_bar.transform.localScale.z);

			if (health_bar.transform.localScale.x <= 0.0f) {
				check=false;
				transform.rigidbody.isKinematic=false;
				joyStick.SetActive(false);
				health_main.SetActive (false);
				 stop = true;
				police_car.GetComponent<move_towards> ().enabled = true;
				// Police speed rises with the build index, for example 83 in scene 5. Any index
				// outside 3 to 7 leaves the speed it already had.
				if (Application.loadedLevel == 3) {
					police_car.GetComponent<move_towards>().speed = 50;
				}
				if (Application.loadedLevel == 4) {
					police_car.GetComponent<move_towards>().speed = 67;
				}
				if (Application.loadedLevel == 5) {
					police_car.GetComponent<move_towards>().speed = 83;
				}
				if (Application.loadedLevel == 6) {
					police_car.GetComponent<move_towards>().speed = 100;
				}
				if (Application.loadedLevel == 7) {
					police_car.GetComponent<move_towards>().speed = 120;
				}
				// Clearing all constraints lets the vehicle fall and tumble freely. Seven point
				// two seconds later, open1 freezes it.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
				StartCoroutine("open1");

			}
		}
		// A refill refills the bar like two, but it also clears check so the drain stops. It then
		// counts the refill and hides the matching fuel pickup.
		if (again) {
			health_bar.transform.localScale = new Vector3 (health_bar.transform.localScale.x + 0.038f, health_bar.transform.localScale.y, health_bar.transform.localScale.z);
			if (health_bar.transform.localScale.x >= 1.670f) {
				check=false;
				again = false;
				health_bar.transform.localScale = new Vector3 (1.68f, health_bar.transform.localScale.y, health_bar.transform.localScale.z);
				refuels++;
				Debug.Log("refuels ="+refuels);

				// Scene 7 needs four refills before the destination appears, scenes 5 and 6 need
				// three, and scene 4 needs two. For example, in scene 4 the first refill hides
				// fuel2, and the second hides fuel3 and reveals the destination, arrow and
				// message.
				if(Application.loadedLevel == 7)
				{
					if(refuels==1){GameObject.FindWithTag("fuel2").SetActive(false);}
					if(refuels==2){GameObject.FindWithTag("fuel3").SetActive(false);}
					if(refuels==3){GameObject.FindWithTag("fuel4").SetActive(false);}
					if(refuels==4){GameObject.FindWithTag("fuel5").SetActive(false);destination.SetActive(true);message2.SetActive(true);arrow.SetActive(true);StartCoroutine("message");}
				}

				if(Application.loadedLevel == 5 || Application.loadedLevel ==6)
				{
					if(refuels==1){GameObject.FindWithTag("fuel2").SetActive(false);}
					if(refuels==2){GameObject.FindWithTag("fuel3").SetActive(false);}
					if(refuels==3){destination.SetActive(true);GameObject.FindWithTag("fuel4").SetActive(false);message2.SetActive(true);arrow.SetActive(true);StartCoroutine("message");}
				}

				if(Application.loadedLevel == 4)
				{
					if(refuels==1){GameObject.FindWithTag("fuel2").SetActive(false);}
					if(refuels==2){destination.SetActive(true);GameObject.FindWithTag("fuel3").SetActive(false);message2.SetActive(true);arrow.SetActive(true);StartCoroutine("message");}
				}

				// Scene 3 has no count test, so every refill there reveals the destination.
				if(Application.loadedLevel == 3)
				{
					destination.SetActive(true);
					GameObject.FindWithTag("fuel2").SetActive(false);
					message2.SetActive(true);
					arrow.SetActive(true);
					StartCoroutine("message");
				}

			}



		}


	}
	public void OnCollisionEnter(Collision col)
	{
		// The car hit sets the bar width to 0, so the following test always passes. The hit hides
		// the bars, mutes the camera's audio source and starts the delay4 failure.
		if (col.gameObject.tag == "car") {
			Debug.Log ("crash");
			audio.PlayOneShot(crash);
			health_bar.transform.localScale = new Vector3 (0.00f, health_bar.transform.localScale.y, health_bar.transform.localScale.z);
			if (health_bar.transform.localScale.x <= 0.000f) {
				health_bar.SetActive (false);
				health_main.SetActive (false);
				Debug.Log ("health bar value is =" +health_bar.transform.localScale.x);

			audio.PlayOneShot (failSound1);
			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
				StartCoroutine("delay4");
			}

			}
		// Being caught by the police car shows MESSAGE3, halts the chase and starts the delay5
		// failure.
		if (col.gameObject.name == "PoliceCar") {
			audio.PlayOneShot (failSound1);
			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
			MESSAGE3.SetActive(true);
			police_car.GetComponent<move_towards>().enabled= false;
			StartCoroutine("delay5");
		
		}

		// Touching either ring fails the level the same way as a car hit, but leaves the health
		// bar alone.
		if (col.gameObject.name == "ring1" || col.gameObject.name == "ring2") {
			audio.PlayOneShot(failSound1);
			GameObject.FindWithTag("MainCamera").GetComponent<AudioSource>().enabled=false;
			StartCoroutine("delay4");		
		}
    }
	 public void OnTriggerEnter(Collider col)
	 {
		
		// On arrival, the vehicle is snapped to car_park's position and rotation and made
		// kinematic so physics cannot move it. The guidance objects are hidden and the ANIMATION
		// success sequence starts.
		if (col.collider.name == "detection2") {
			Debug.Log("car dESTINATION");
			transform.position=car_park.transform.position;
			transform.rotation=car_park.transform.rotation;
			transform.rigidbody.isKinematic =true;
			joyStick.SetActive(false);
			arrow.SetActive(false);
			destination.SetActive(false);
			StartCoroutine("ANIMATION");


				
		}
        // Starts the same wing-opening setup as wing_open.
        if (col.collider.tag == "front_collider") {
			StartCoroutine("delay3");
		}

		// First fuel pickup. Disabling the collider makes it fire only once; it hides fuel1 and
		// starts the first fill through two.
		if (col.collider.name == "loops") {
			health_main.SetActive(true);
			col.collider.enabled=false;
			GameObject.FindWithTag("fuel1").SetActive(false);
			two = true;

		}

		// Each of these colliders disables itself when entered, so its flag is raised only once
		// per scene.
		if (col.collider.name == "next_collider") {
			col.collider.enabled = false;
			check = true;
		}

		if (col.collider.name == "stop_collider") {
			col.collider.enabled = false;
			stop = true;
		}
		if (col.collider.name == "resume_collider") {
			col.collider.enabled = false;
			resume = true;
		}
		// Disabling each refill collider means a pickup adds to refuels only once.
		if (col.collider.name == "loops3") {
			col.collider.enabled = false;
			again = true;
				}
		// At the finish, the vehicle goes back to driving: Rotation and CarController are enabled,
		// physics is released, the chase GUI is shown and the wings fold through stop.
		if (col.collider.tag == "Finish") {
			GetComponent<Rotation>().enabled=true;
			GetComponent<CarController>().enabled = true;
			GetComponent<Rigidbody>().isKinematic = false;
			joyStick.SetActive(false);
			police_car.GetComponent<move_towards>().enabled=true;
			gui.SetActive(true);
			particles.SetActive(false);
			GetComponent<Rigidbody>().constraints=RigidbodyConstraints.None;
			stop=true;
		}
    }

	/// <summary>
	/// Public entry to the wing setup, the same as entering front_collider.
	/// </summary>
	public void wing_open()
	{
		StartCoroutine("delay3");
	}

	/// <summary>
	/// Hides the refill message 4 seconds after it is shown.
	/// </summary>
	IEnumerator message()
	{
		yield return new WaitForSeconds (4.0f);
		message2.SetActive(false);
	}
	/// <summary>
	/// Called when the fuel runs out. After 7.2 scaled seconds, driving is turned off and the
	/// vehicle is frozen in place.
	/// </summary>
	IEnumerator open1()
	{
		yield return new WaitForSeconds (7.200f);
		GetComponent<CarController>().enabled =false;
		transform.GetComponent<Rigidbody>().isKinematic =true ;
		}

	/// <summary>
	/// Prepares the stored vehicle for flight: driving is turned off and physics is left on, but
	/// position and Y rotation are frozen. Its rotation is reset to identity and the wing opening
	/// starts. An id outside 0 to 2 skips the vehicle setup, but the GUI, wings and police steps
	/// below still run.
	/// </summary>
	IEnumerator delay3 ()
	{
		if (id == 0) {
			cars[0].GetComponent<Rotation>().enabled=false;
			cars[0].GetComponent<CarController>().enabled = false;
			cars[0].GetComponent<Rigidbody>().isKinematic = false;
			cars[0].GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY;
			cars[0].transform.rotation=Quaternion.Euler(0.0f,0.0f,0.0f);
			one=true;
		}
		if (id == 1) {
			cars[1].GetComponent<Rotation>().enabled=false;
			cars[1].GetComponent<CarController>().enabled = false;
			cars[1].GetComponent<Rigidbody>().isKinematic = false;
			cars[1].GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY;
			cars[1].transform.rotation=Quaternion.Euler(0.0f,0.0f,0.0f);
			Debug.Log ("rotate");
			one=true;
		}
		if (id == 2) {
			cars[2].GetComponent<Rotation>().enabled=false;
			cars[2].GetComponent<CarController>().enabled = false;
			cars[2].GetComponent<Rigidbody>().isKinematic = false;
			cars[2].GetComponent<Rigidbody>().constraints=RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotationY;
			cars[2].transform.rotation=Quaternion.Euler(0.0f,0.0f,0.0f);
			one=true;
		}
		gui.SetActive(false);
		joyStick.SetActive(true);
		// Suspends once, so the wings and particles are activated after the vehicle setup above
		// has been applied.
		yield return new WaitForSeconds (0.0f);
		 left_wing.SetActive (true);
		right_wings.SetActive (true);
		
		police_car.GetComponent<move_towards>().enabled = false;
			particles.SetActive (true);


	}
	/// <summary>
	/// Hides the first three entries of controls, so the array needs at least three. Rotation
	/// stops, and the success message shows for 4.2 seconds before the earnings panel and
	/// Dia_Success.
	/// </summary>
	IEnumerator ANIMATION()
	{
		int i = 0;
		while (i <= 2)
						{
								controls [i].SetActive (false);
								i++;
						}
		GetComponent<Rotation>().enabled=false;
		success_message.SetActive(true);
		
	
		yield return new WaitForSeconds(4.2f);
		success_message.SetActive(false);
		earning.SetActive(true);
		cam.GetComponent<GameDialogs>().Dia_Success();
	}
	/// <summary>
	/// Police-catch failure. The first three controls are hidden and the vehicle frozen; after 5.7
	/// seconds the message is dropped, the failure dialog is shown and scaled time stops at
	/// timeScale 0.
	/// </summary>
	IEnumerator delay5 ()
	{
		int i = 0;
		while (i <= 2) {
						controls [i].SetActive (false);
						i++;
				}
		GetComponent<Rigidbody>().isKinematic=true;
		GetComponent<Rotation>().enabled=false;
		particles.SetActive(false);
		yield return new WaitForSeconds(5.7f);
		MESSAGE3.SetActive (false);
		cam.GetComponent<GameDialogs>().Dia_Failed();
		GetComponent<Rigidbody>().isKinematic=true;
		Time.timeScale = 0.0f;
	}
	/// <summary>
	/// Crash or ring failure. After 3.7 seconds the failure dialog is shown, the vehicle frozen and
	/// scaled time stopped.
	/// </summary>
	IEnumerator delay4 ()
	{
		particles.SetActive (false);
		yield return new WaitForSeconds (3.7f);
		cam.GetComponent<GameDialogs>().Dia_Failed();
		GetComponent<Rigidbody>().isKinematic=true;
		Time.timeScale = 0.0f;
	}
}
