/*
 * Runs a two-choice excavator selection screen. exnumber is 1 or 2 and clicks on named colliders
 * change it. Every frame, Update shows the matching models and price and saves exnumber - 1 as
 * "choice". Choice 2 costs 5000 from "Cash" and can be selected once "redtruckstatus" is 1, while
 * choice 1 is always selectable. Selecting loads the next scene index, and Escape loads the
 * previous one.
 */
using UnityEngine;

public class excavatorselectionscript : MonoBehaviour {
	Ray ray;
	RaycastHit hit;
	int exnumber;
	public TextMesh price;
	public TextMesh cash;
	public GameObject red;
	public GameObject yellow;
	public GameObject buy;
	public GameObject cashdialog;
	public GameObject Okbutton;
	public GameObject yelowbusbar;
	public GameObject whitebusbar;
	// Use this for initialization
	void Start () {
		exnumber = 1;
		Debug.Log (PlayerPrefs.GetInt ("Cash"));
		cash.text = PlayerPrefs.GetInt ("Cash")+"$";
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel (Application.loadedLevel - 1);		
		
		}
		PlayerPrefs.SetInt ("choice", exnumber-1);
		if (exnumber == 1) {
			buy.SetActive (false);
			yellow.SetActive (true);
			yelowbusbar.SetActive (true);
			whitebusbar.SetActive (false);
			red.SetActive (false);
			price.text = "0$";
		}
		if (exnumber == 2) {
			yellow.SetActive (false);
			yelowbusbar.SetActive (false);
			red.SetActive (true);
			whitebusbar.SetActive (true);
			price.text = "5000$";
			if (PlayerPrefs.GetInt ("redtruckstatus") == 0) {
				buy.SetActive(true);
			}
		}
		ray = Camera.main.ScreenPointToRay (Input.mousePosition);	
		if (Physics.Raycast (ray, out hit) && Input.GetMouseButtonDown (0)) {
			Debug.Log(hit.collider.name);
			// The "left" collider moves to choice 2 and "right" moves back to 1. Both stop at the
			// ends rather than wrapping.
			if(hit.collider.name=="left"){
				Debug.Log("left click");
				if(exnumber<2){
					exnumber++;
				}
			}
			if(hit.collider.name=="right"){
				cashdialog.SetActive(false);
				if(exnumber>1){
					Debug.Log("left click");
					exnumber--;
				}
			}
			if(hit.collider.name=="select"){
				cashdialog.SetActive(false);
				if(exnumber>1){
					if(exnumber==2&&PlayerPrefs.GetInt("redtruckstatus")==1){
						Application.LoadLevel (Application.loadedLevel + 1);
					}
					
				}else{
					Application.LoadLevel (Application.loadedLevel + 1);
				}

			}
			if(hit.collider.name=="okbutton"){
				Debug.Log("clickitok");
				cashdialog.SetActive(false);
			}
			if(hit.collider.name=="buy"){
				if(exnumber>1){
					if(exnumber==2){
						if(PlayerPrefs.GetInt("redtruckstatus")==0){
							// With too little cash the purchase is skipped and cashdialog is
							// shown; "right", "select" and "okbutton" clicks hide it again.
							if(PlayerPrefs.GetInt("Cash")>=5000){
								PlayerPrefs.SetInt("redtruckstatus",1);
								PlayerPrefs.SetInt("Cash",PlayerPrefs.GetInt("Cash")-5000);
								cash.text = PlayerPrefs.GetInt ("Cash")+"$";
							}else{
								cashdialog.SetActive(true);
							}
						}
					}
					
				}
				
			}
		
		}

}
}
