using UnityEngine;
using UnityEngine.UI;
using System.Collections;
public class Button : MonoBehaviour {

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
	float speed = 0.01425929f;
	bool c;
	public GameObject controls;
	public GameObject[] controls1;
	public GameObject oil_particles;
	public float speed1 = 0.98f;
	bool check1;
	bool p;
	bool q;
	public float speed3 =0.55f;
	bool s;
	int i;
	bool stop;
	bool stopm1;
	int v;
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
	bool b;
	bool d;
	bool one;
	public GameObject earning;
	public GameObject sale1;
	public GameObject sale2;
	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

		if ((Application.loadedLevel == 3)||(Application.loadedLevel ==  6)||(Application.loadedLevel == 7)) {




			if(c){
				
				speed = speed + 0.001f;
				
				health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed, 1f, 38.79047f);
				Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x);
				
				if(health.GetComponent<RectTransform>().transform.localScale.x >= 0.97f )
				{
					Debug.Log(health.GetComponent<RectTransform>().transform.localScale.x );
					helathMain.SetActive(false);
					oil_particles.SetActive(false);
					fuel_btn.SetActive(false);
					c = false;
					StartCoroutine("continue1");
					
				}
			}
		}

		if (Application.loadedLevel == 4) {
			if(p){
				
				speed1 = speed1 - 0.001f;
				
				health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
				{
					helathMain.SetActive(false);
					fuel_btn.SetActive(false);
					p = false;
					StartCoroutine("continue1");
				}
			}
		}


		if (Application.loadedLevel == 5) {
			if(q){

				if(!stop){

					speed1 = speed1 - 0.0009f;
				}
				
				health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.55f )
				{
					q = false;
					fuel_btn.SetActive(false);
					stop = true;
					i++;
					StartCoroutine("Wait");
				}
			}
		}


		if(s){
			
			speed1 = speed1 - 0.001f;
			
			health.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
			
			
			if(health.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
			{
				helathMain.SetActive(false);
				fuel_btn.SetActive(false);
				s = false;
				StartCoroutine("continue1");
			}
		}


		if (Application.loadedLevel == 6) {
			if(p){
				
				speed1 = speed1 - 0.001f;
				
				healthB2.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
				{
					healthMain2.SetActive(false);
					fuel_btn2.SetActive(false);
					p = false;
					StartCoroutine("levelcomp");
				}
			}
		}



		if (Application.loadedLevel == 7) {
			if(b){
				
				if(!stopm1){
					
					speed1 = speed1 - 0.0009f;
				}
				
				healthB2.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
				
				if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.55f )
				{
					fuel_btn2.SetActive(false);
					v++;
					StartCoroutine("Wait1");
					stopm1 = true;
					b = false;
				}
			}
		}


		if(d){
			
			speed1 = speed1 - 0.001f;
			
			healthB2.GetComponent<RectTransform>().transform.localScale =  new Vector3 (speed1, 1f, 38.79047f);
			
			
			if(healthB2.GetComponent<RectTransform>().transform.localScale.x <= 0.1f )
			{
				healthMain2.SetActive(false);
				fuel_btn2.SetActive(false);
				d = false;
				StartCoroutine("continue3");
			}
		}
	}
	IEnumerator continue3()
	{

		earning.SetActive(true);
		yield return new WaitForSeconds(4f);
		GameObject.FindWithTag("MainCamera").GetComponent<GameDialogs>().Dia_Success() ;
		Time.timeScale = 0;
	}
	public void OnPress(){
		c = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
		oil_particles.SetActive (true);
	}
	public void OnPress2(){
		p = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
	}
	public void OnPress3(){
		if (i == 0) {
						q = true;
				}
		if (i == 1) {
			s = true;
			
		}
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");

	}
	public void OnPress4(){
		p = true;
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
	}
	


	public void OnPress5(){
		if (v == 0) {
			b = true;
		}
		if (v == 1) {
			d = true;
			
		}
		GameObject.FindWithTag ("MainCamera").SendMessageUpwards ("ChangeTarget0");
	}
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

	IEnumerator continue1()
	{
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

		yield return new WaitForSeconds(5f);   


		Debug.Log ("else");
		fuel_filled.SetActive(false);
		if ((Application.loadedLevel == 6)||(Application.loadedLevel == 7)){
			move_Ahead.SetActive(false);
		}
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
