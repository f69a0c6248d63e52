/*
 * Drives a fuel gauge bar for the truck's fill and drain tasks, and what happens once a task
 * finishes. UI buttons call the OnPress methods, which only raise flags; Update then changes the
 * bar's x scale a little each frame, branching on the loaded scene index. At a threshold it hides
 * the task UI and starts a coroutine by name. Those coroutines either hand driving back to the
 * player or show earnings, open the success dialog and pause the game. speed holds the fill value,
 * and speed1 holds the drain value shared by every drain path.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Button : MonoBehaviour {

	/// <summary>
	/// OnButtonPressed toggles indices 0 and 1, so this needs at least two entries.
	/// </summary>
	public GameObject[] newcamera;
	public bool ispressed;
	public GameObject truck;
	public GameObject health;
	public GameObject helathMain;
	public GameObject fuel_filled;
	public GameObject fuel_btn;
	public GameObject healthMain2;
	public GameObject healthB2;
	public GameObject fuel_btn2;
	/// <summary>
	/// Starting x scale of the fill bar; it grows by 0.001 per frame while filling is set.
	/// </summary>
	float speed = 0.01425929f;
	bool filling;
	public GameObject controls;
	public GameObject[] controls1;
	public GameObject oil_particles;
	/// <summary>
	/// Drain value shared by all drain paths, so a second stage continues from wherever the first
	/// stage left the bar (about 0.55).
	/// </summary>
	public float speed1 = 0.98f;
	bool check1;
	bool draining;
	bool drainingFirst;
	public float speed3 =0.55f;
	bool drainingSecond;
	/// <summary>
	/// Goes from 0 to 1 when the first level-5 drain stage ends; OnPress3 reads it to choose which
	/// stage to start.
	/// </summary>
	int stagesDrained;
	bool stop;
	bool stop2;
	int stagesDrained2;
	public GameObject truck_park;
	public Transform truck_pos;

	public GameObject position;
	public GameObject move_Ahead;
	bool move;
	public GameObject oil_cmp;
	public GameObject start6;
	public GameObject start7;
	public GameObject pos2;
	public GameObject truck_park3;
	bool end;
	bool drainingFirst2;
	bool drainingSecond2;
	bool one;
	public GameObject earning;
	public GameObject sale1;
	public GameObject sale2;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		// Per-frame fill, so its duration depends on frame rate: from 0.01425929 at 0.001 per
		// frame, x reaches 0.97 after about 956 frames.
		if ((Application.loadedLevel == 3)||(Application.loadedLevel ==  6)||(Application.loadedLevel == 7)) {




			if(filling){
				
				speed = speed + 0.001f;
				
				// Only x shows the level; y stays 1 and z is held fixed.
				health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed, 1f, 38.79047f);
				Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x);
				
				if(health.GetComponent<RectTransform>().transform.localScale.x >= 0.97f )
				{
					Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x );
					helathMain.SetActive(false);
					oil_particles.SetActive(false);
					fuel_btn.SetActive(false);
					filling = false;
					// Started by name, so renaming continue1 breaks this call without a compile
					// error.
					StartCoroutine("continue1");
					
				}
			}
		}

		// From 0.98 at 0.001 per frame, x reaches 0.1 after about 880 frames.
		if (Application.loadedLevel == 4) {
			if(draining){
				
				speed1 = speed1 - 0.001f;
				
				health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
				{
					helathMain.SetActive(false);
					fuel_btn.SetActive(false);
					draining = false;
					StartCoroutine("continue1");
				}
			}
		}


		if (Application.loadedLevel == 5) {
			if(drainingFirst){

				if(!stop){

					speed1 = speed1 - 0.0009f;
				}
				
				health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				// At 0.0009 per frame, 0.98 reaches 0.55 after about 478 frames; the bar then
				// stays there while Wait hands control back to driving.
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.55f )
				{
					drainingFirst = false;
					fuel_btn.SetActive(false);
					stop = true;
					stagesDrained++;
					StartCoroutine("Wait");
				}
			}
		}


		// Not gated by scene index, so it runs whenever OnPress3 sets the flag; from about 0.55 to
		// 0.1 takes about 450 frames.
		if(drainingSecond){
			
			speed1 = speed1 - 0.001f;
			
			health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
			
			
			if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
			{
				helathMain.SetActive(false);
				fuel_btn.SetActive(false);
				drainingSecond = false;
				StartCoroutine("continue1");
			}
		}


		// Drains the second bar from speed1, which the fill above never changes, so it starts at
		// 0.98; this path ends in levelcomp rather than continue1.
		if (Application.loadedLevel == 6) {
			if(draining){
				
				speed1 = speed1 - 0.001f;
				
				healthB2.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
				{
					healthMain2.SetActive(false);
					fuel_btn2.SetActive(false);
					draining = false;
					StartCoroutine("levelcomp");
				}
			}
		}



		// Level-7 counterpart of the level-5 first stage, acting on the second bar and ending in
		// Wait1.
		if (Application.loadedLevel == 7) {
			if(drainingFirst2){
				
				if(!stop2){
					
					speed1 = speed1 - 0.0009f;
				}
				
				healthB2.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.55f )
				{
					fuel_btn2.SetActive(false);
					stagesDrained2++;
					StartCoroutine("Wait1");
					stop2 = true;
					drainingFirst2 = false;
				}
			}
		}


		// Second stage for the second bar; like drainingSecond, it is not gated by scene index.
		if(drainingSecond2){
			
			speed1 = speed1 - 0.001f;
			
			healthB2.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
			
			
			if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
			{
				healthMain2.SetActive(false);
				fuel_btn2.SetActive(false);
				drainingSecond2 = false;
				StartCoroutine("continue3");
			}
		}
	}
	/// <summary>
	/// Shows earnings, then waits 4 seconds before the success dialog; timeScale is set only after
	/// the wait because WaitForSeconds counts scaled time and would not finish at 0.
	/// </summary>
	IEnumerator continue3()
	{

		earning.SetActive(true);
		yield return new WaitForSeconds(4f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success() ;
		Time.timeScale = 0;
	}
	/// <summary>
	/// SendMessageUpwards delivers ChangeTarget0 to the main camera object and its parents.
	/// </summary>
	public void OnPress(){
		filling = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
		oil_particles.SetActive (true);
	}
	public void OnPress2(){
		draining = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
	}
	/// <summary>
	/// stagesDrained changes only in Update, so a single call sets at most one of the two stage
	/// flags.
	/// </summary>
	public void OnPress3(){
		if (stagesDrained == 0) {
						drainingFirst = true;
				}
		if (stagesDrained == 1) {
			drainingSecond = true;
			
		}
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");

	}
	public void OnPress4(){
		draining = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
	}
	


	public void OnPress5(){
		if (stagesDrained2 == 0) {
			drainingFirst2 = true;
		}
		if (stagesDrained2 == 1) {
			drainingSecond2 = true;
			
		}
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
	}
	/// <summary>
	/// Each call flips between the two extra cameras being on with Rotation3 driving the truck, and
	/// both off with Rotation restored.
	/// </summary>
	public void OnButtonPressed()
	{
		if (ispressed == false) {
			for(int i=0;i<=1;i++)
			{
				newcamera[i].gameObject.SetActive(true);
		
			}
			
			
			truck.GetComponent<Rotation>().enabled = false;
			truck.GetComponent<Rotation3>().enabled = true;
			ispressed = true;
		} 
		else if (ispressed == true)
		{
			for(int i=0;i<=1;i++)
			{
							newcamera[i].gameObject.SetActive(false);
				ispressed = false;
			}
			truck.GetComponent<Rotation>().enabled = true;
			truck.GetComponent<Rotation3>().enabled = false;
		}

	}

	/// <summary>
	/// Shared finish routine; what it shows and does depends on the loaded scene index.
	/// </summary>
	IEnumerator continue1()
	{
		// On level 7, move stops the prompt from being shown again by a later call.
		if ((Application.loadedLevel == 6)||(Application.loadedLevel == 7 && !move)){
			move_Ahead.SetActive(true);
			move = true;
		}

		if (Application.loadedLevel == 3) {
			if(!check1){
				fuel_filled.SetActive(true);
				check1 = true;
				Debug.Log ("if");
			}

				}

		// Five seconds of scaled game time.
		yield return new WaitForSeconds(5f);   


		Debug.Log ("else");
		fuel_filled.SetActive(false);
		if ((Application.loadedLevel == 6)||(Application.loadedLevel == 7)){
			move_Ahead.SetActive(false);
		}
		// Levels 6 and 7 make the truck bodies non-kinematic and re-enable controllers and
		// controls so the player can drive on.
		if ((Application.loadedLevel == 6)||(Application.loadedLevel == 7)){
			GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled = true;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled = true;
			GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled = true;

			for(int i= 0;i<=controls1.Length -1;i++)
			{
				controls1[i].SetActive(true);
			}

			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
			truck_park.SetActive(true);
			start6.SetActive(true);
			start7.SetActive(true);
			Debug.Log (Application.loadedLevel);
		}


		// Levels 3, 4 and 5 end here; earnings appear only on 4 and 5, then the success dialog
		// opens and time stops.
		if (Application.loadedLevel != 7) {
			if (Application.loadedLevel != 6) {
			Debug.Log("hello");
				if(Application.loadedLevel == 4 ||Application.loadedLevel == 5)
				{

					earning.SetActive(true);
				}
				GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success() ;
				Time.timeScale = 0;

			}
		}
		
	}


	/// <summary>
	/// Runs after the level-5 first stage; after 4 seconds it restores driving, sets enginePower to
	/// 50 and shows position.
	/// </summary>
	IEnumerator Wait()
	{
		yield return new WaitForSeconds(4f);

				GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic = false;
				GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled = true;
				GameObject.FindWithTag("truck").GetComponent<CarController>().enabled = true;
				GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic = false;
				GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled = true;
		
		for(int i= 0;i<=controls1.Length -1;i++)
		{
			controls1[i].SetActive(true);
		}
		
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
		truck_park.SetActive(true);
		GameObject.FindWithTag("truck").GetComponent<CarController>().enginePower = 50f;
		position.SetActive (true);
	}


	/// <summary>
	/// Level-7 counterpart of Wait; the one flag lets the body run once per instance.
	/// </summary>
	IEnumerator Wait1()
	{
		if(!one){
		yield return new WaitForSeconds(4f);
			
			GameObject.FindWithTag("truck_back").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled = true;
			GameObject.FindWithTag("truck").GetComponent<CarController>().enabled = true;
			GameObject.FindWithTag("truck").GetComponent<Rigidbody>().isKinematic = false;
			GameObject.FindWithTag("truck_back").GetComponent<CarController>().enabled = true;
			
			for(int i= 0;i<=controls1.Length -1;i++)
			{
				controls1[i].SetActive(true);
			}
			
			GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("SetTar2");
			GameObject.FindWithTag("truck").GetComponent<CarController>().enginePower = 50f;
			truck_park3.SetActive(true);
			one = true;
			position.SetActive (true);
		}
	}


	
	/// <summary>
	/// Level-6 ending: after 5 seconds it shows earnings, opens the success dialog and pauses.
	/// </summary>
	IEnumerator levelcomp()
	{
		if (!end) {
			end = true;
		}
		yield return new WaitForSeconds(5f);	
		earning.SetActive(true);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success() ;
		Time.timeScale = 0;
		
	}
}
