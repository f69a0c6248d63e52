/*
 * Handles a parking sequence across four trigger zones. Each zone moves the vehicle to its
 * reference object's X and Z, keeping the vehicle's own height, copies the reference's rotation
 * and makes the vehicle kinematic. After 3 seconds, a coroutine hands the camera and control to
 * another vehicle through VehicleController, or for Parking3 shows the success dialog. A crash
 * sound plays once per contact.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent( typeof( Rigidbody ) )]
public class Detection4 : MonoBehaviour
{
	RaycastHit hit; 
	public GameObject parking0;
	public GameObject parkingRef0,parking1,parkingRef1;
	public GameObject parking;
	public GameObject parkingRef;
	public GameObject greenparking;
	public GameObject greenparkingRef;
	public GameObject rod1,rod2;
	/// <summary>
	/// _parked is set by Parking0 and Parking1 and blocks Parking1. parked is set by Parking2 and
	/// Parking3 and blocks Parking2.
	/// </summary>
	bool parked,_parked,__parked;
	Camera cam;
	AudioClip crash;
	public int lifeCount ;
	bool isCollided ;
	int life=150;
    
	void Start ()
	{
		cam = GameObject.FindWithTag ("MainCamera").camera;
		// Loaded by name from a Resources folder; Resources.Load returns null when no such asset
		// exists.
		crash = Resources.Load<AudioClip>("collides");

	}

	void Update ()
	{
	}

	/// <summary>
	/// Each Delay coroutine first pauses driving and rotation. After t seconds it messages the
	/// camera and its parents and calls a VehicleController switch: ChangeTarget with ChangeCar
	/// here, ChangeTarget0 with finalCar in Delay0, and ChangeTarget1 with SecondCar in Delay1.
	/// </summary>
	IEnumerator  Delay(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled=false;
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();


	}
	IEnumerator  Delay0(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled=false;
		yield return new WaitForSeconds(t);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().finalCar();


	}
	IEnumerator  Delay1(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled=false;
		yield return new WaitForSeconds(t);
		
		// Swaps which rod is active before control moves to the second car.
		rod1.SetActive (false);
		rod2.SetActive (true);
		GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
		GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().SecondCar();
		
		
	}
	IEnumerator  Delaygreen(float t)
	{
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled=false;
		// Marks the game paused as soon as the last spot is reached, then shows success after t
		// seconds.
		TimeController.isGamePaused=true;
	
		yield return new WaitForSeconds(t);
		cam.GetComponent<GameDialogs>().Dia_Success();
		GetComponent<CarController>().Pause(true);
		GetComponent<Rotation>().enabled=false;
		
	}
	void OnCollisionEnter( Collision col )
	{
		// Ground and parkref contacts are ignored. For any other contact, the sound plays once,
		// and isCollided blocks repeats until OnCollisionExit with a non-ground object clears it.
		// For example, pushing against one cone plays a single sound.
		if (col.collider.tag != "ground" && col.collider.tag!="parkref"&& !isCollided){
			audio.PlayOneShot(crash);
			
			Debug.Log("Bus Takra with Cone "+life);
			
			isCollided= true;
		}
	}
	void OnCollisionExit( Collision col )
	{
		if(col.collider.tag != "ground")
		{
			isCollided = false;
		}
	}
	void OnTriggerEnter(Collider col)
	{
       Debug.Log(col.collider.name);
		
		if(col.collider.name == "Parking0" && !__parked){
			rigidbody.isKinematic =true;
			transform .position=new Vector3 (parkingRef0.transform.position.x ,transform.position.y,parkingRef0.transform.position.z) ;
			transform.rotation=parkingRef0.transform.rotation;
			_parked= true;
			parking0.SetActive(true);
			parking1.SetActive(true);
			// StartCoroutine by name passes 3 as t, so the hand-off happens 3 scaled seconds
			// later.
			StartCoroutine("Delay0",3);
			}
		if(col.collider.name == "Parking1" && !_parked){
			rigidbody.isKinematic =true;
			transform .position=new Vector3 (parkingRef1.transform.position.x ,transform.position.y,parkingRef1.transform.position.z) ;
			transform.rotation=parkingRef1.transform.rotation;
			_parked= true;
			parking1.SetActive(true);
			parking.SetActive(true);
			StartCoroutine("Delay1",3);
		}
		if(col.collider.name == "Parking2" && !parked){
			rigidbody.isKinematic =true;
			transform .position=new Vector3 (parkingRef.transform.position.x ,transform.position.y,parkingRef.transform.position.z) ;
			transform.rotation=parkingRef.transform.rotation;
			parked= true;
			parking.SetActive(true);
			greenparking.SetActive(true);
			StartCoroutine("Delay",3);
			}
		// This zone has no flag test, so each entry restarts Delaygreen.
		if(col.collider.name == "Parking3"){
			rigidbody.isKinematic =true;
			transform .position=new Vector3 (greenparkingRef.transform.position.x ,transform.position.y,greenparkingRef.transform.position.z) ;
			transform.rotation=greenparkingRef.transform.rotation;
			parked= true;
			greenparking.SetActive(true);
			StartCoroutine("Delaygreen",3);
		}

	}
    
}
