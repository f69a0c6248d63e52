/*
 * Parks the truck at the third bay. The first time this trigger meets a collider named
 * "truckparking3", the front and back parts snap to their parked poses and freeze. Their
 * controllers and the driving controls are then switched off. sale shows for five seconds,
 * followed by fuel_btn2.
 */
using UnityEngine;
using System.Collections;

public class truck_dec3 : MonoBehaviour {

    bool parked;
    public GameObject back_truck;
    public GameObject front_truck_parked, back_truck_parked;
    public GameObject[] controls;
    public GameObject fuel_btn2;
    public GameObject sale;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    public void OnTriggerEnter(Collider col)
    {
        if (col.collider.name == "truckparking3" && !parked)
        {
            Debug.Log("truck parking3");

        
          
            // Hiding the bay marker and setting parked both keep the parking from repeating.
            col.collider.gameObject.SetActive(false);

            // Made kinematic so physics cannot move the truck off the snapped pose.
            rigidbody.isKinematic=true;
           
            transform.position = front_truck_parked.transform.position;
            transform.rotation = front_truck_parked.transform.rotation;
           

            back_truck.transform.position = back_truck_parked.transform.position;

            back_truck.transform.rotation = back_truck_parked.transform.rotation;
          
            back_truck.GetComponent<Rigidbody>().isKinematic = true;

            back_truck.GetComponent<CarController >().enabled = false;
            // The tagged truck is looked up at run time rather than assigned in the inspector.
            GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled = false;
            GameObject.FindWithTag("truck").GetComponent<CarController>().enabled = false;
            for(int i = 0; i <= controls.Length-1; i++)
            {
                controls[i].SetActive(false);
            }
            StartCoroutine("dalay");
            parked = true;

        }

    }
    IEnumerator dalay()
    {
        sale.SetActive(true);

        yield return new WaitForSeconds(5.0f);
        sale.SetActive(false);
        fuel_btn2.SetActive(true);

    }
}
