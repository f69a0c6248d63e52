/*
 * Cycles the camera through six views, one step per call to CAMERA. CAMERA only raises a static
 * flag chosen by nextView; Update consumes that flag on its next frame, acts on it and advances
 * nextView. The order is view1, view2, view3, a truck-specific camera target, the interior view,
 * then leaving the interior view and wrapping to 0. id selects which of three trucks the target
 * and interior steps apply to.
 */
using UnityEngine;
public class CAMERA_ANGLES : MonoBehaviour {


	public bool ispressed;
	public float id;
	public GameObject internal_view1;
	public GameObject internal_view2;
	public GameObject internal_view3;
	public GameObject inner_view;
	public GameObject[] cars;
	int nextView;
	bool check;
	public GameObject doctor2;
	// Use this for initialization
	void Start () {
		// GetInt yields 0 when the key is absent, so the first truck is the default.
		id = PlayerPrefs.GetInt("truckNo");

	}

	/// <summary>
	/// Static, so these flags are shared by every instance, while nextView and id belong to each
	/// instance.
	/// </summary>
	static bool view1;
	static bool view2;
	static bool view3;
	static bool view4;
	static bool view5;
	static bool view6;


	// Update is called once per frame
	void Update () {
	
		if (view1) {
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("view1");
			view1 = false;
			nextView++;
		}
		if (view2) {
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("view2");
			view2 = false;
			nextView++;
		}
		
		if (view3) {
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("view3");
			view3 = false;
			nextView++;
		}
		
		// Example: with id 1 this sends ChangeTarget0; an id outside 0 to 2 sends nothing, but
		// nextView still advances.
		if (view4) {
			if(id == 0){
			GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
		} 
			if(id == 1){
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");
			} 
			if(id == 2){
				GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");
			}
			view4 = false;
			nextView++;
		}
		
		// The rotation script is swapped to Rotation3 only while that truck's CarController is
		// enabled.
		if (view5) {
			
			if(id == 0){
				internal_view1.SetActive (true);
				inner_view.SetActive(true);
				if(cars[0].GetComponent<CarController>().enabled)
				{
					cars[0].GetComponent<Rotation>().enabled = false;
					cars[0].GetComponent<Rotation3>().enabled = true;
				}
			} 
			if(id == 1){
				internal_view2.SetActive (true);
				inner_view.SetActive(true);
				if(cars[1].GetComponent<CarController>().enabled)
				{
					cars[1].GetComponent<Rotation>().enabled = false;
					cars[1].GetComponent<Rotation3>().enabled = true;
				}
			} 
			if(id == 2){
				internal_view3.SetActive (true);
				inner_view.SetActive(true);
				if(cars[2].GetComponent<CarController>().enabled)
				{
					cars[2].GetComponent<Rotation>().enabled = false;
					cars[2].GetComponent<Rotation3>().enabled = true;
				}
			}
			view5 = false;
			nextView++;
		}
		
		
		
		// Undoes the interior view; nextView is not incremented here, and the check below resets
		// it because view6 is only raised when nextView is 5.
		if (view6) {

			if(id == 0){
				internal_view1.SetActive (false);
				inner_view.SetActive(false);
				if(cars[0].GetComponent<CarController>().enabled)
				{
					cars[0].GetComponent<Rotation>().enabled = true;
					cars[0].GetComponent<Rotation3>().enabled = false;
				}
			} 
			if(id == 1){
				internal_view2.SetActive (false);
				inner_view.SetActive(false);
				if(cars[1].GetComponent<CarController>().enabled)
				{
					cars[1].GetComponent<Rotation>().enabled = true;
					cars[1].GetComponent<Rotation3>().enabled = false;
				}
			} 
			if(id == 2){
				internal_view3.SetActive (false);
				inner_view.SetActive(false);
				if(cars[2].GetComponent<CarController>().enabled)
				{
					cars[2].GetComponent<Rotation>().enabled = true;
					cars[2].GetComponent<Rotation3>().enabled = false;
				}
			}
			view6 = false;

			if(nextView==5)
			{
				nextView=0;
			}
		}


	}

	
	public void CAMERA()
	{
		Debug.Log (nextView);
		
		// Each call raises one flag, which Update handles on the following frame.
		if (nextView == 0) {
			
			view1 = true;
		} 
		if (nextView == 1) {
			
			view2 = true;
		} 
		
		if (nextView == 2) {
			
			view3 = true;
		} 

		if (nextView == 3) {
			
			view4 = true;
		} 

		if (nextView == 4) {
			
			view5 = true;
		} 

		if (nextView == 5) {
			
			view6 = true;
		} 

	}

}
