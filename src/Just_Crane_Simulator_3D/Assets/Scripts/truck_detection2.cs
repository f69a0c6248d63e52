/*
 * Parks the truck at the second bay. A collider named "truckparking2" is hidden, the front and
 * back parts snap to their parked poses and freeze, and the controllers and driving controls are
 * switched off. What follows depends on the scene index: scenes 5 to 7 show sale2 for three
 * seconds, and scenes 6 and 7 also show health2 and fuel_btn2.
 */
using UnityEngine;
using System.Collections;

public class truck_detection2 : MonoBehaviour
{

    public GameObject truck_parking;
    public Transform truck_par_obj;
    public bool p;
    public GameObject position;
    public GameObject[] controls;
    public GameObject crane_arrow;
    public GameObject crane;
    public GameObject crane_parkingfirst;
    public bool check11;
    public bool check12;
    public GameObject back_truck;
    public GameObject front_truck_parked, back_truck_parked;
    public GameObject front_truck_park2, back_truck_park2;
    public GameObject health2;
    public GameObject fuel_btn2;
    public GameObject pos2;
    public GameObject sale2;
    bool cc;



    	// Use this for initialization
	void Start () {

    }

    // Update is called once per frame
    void Update () {

	}

    public void OnTriggerEnter(Collider col)
    {

      
            // Fires only while p is false. Hiding the marker below stops the same collider from
            // triggering again.
            if (col.collider.name == "truckparking2" && p == false)
          {
            Debug.Log("truck parking1");
            col.collider.gameObject.SetActive(false);
            rigidbody.isKinematic = true;
            transform.position = front_truck_parked.transform.position;
            transform.rotation = front_truck_parked.transform.rotation;

            back_truck.transform.position = back_truck_parked.transform.position;

            back_truck.transform.rotation = back_truck_parked.transform.rotation;

            back_truck.GetComponent<Rigidbody>().isKinematic = true;

            back_truck.GetComponent<CarController>().enabled = false;

            check11 = false;

            GameObject.FindWithTag("truck").GetComponent<Rotation>().enabled = false;
            GameObject.FindWithTag("truck").GetComponent<CarController>().enabled = false;
            for (int i = 0; i <= controls.Length - 1; i++)
            {
                controls[i].SetActive(false);
            }

            StartCoroutine("delay");

		}
	
	}
    IEnumerator delay()
    {
        // In scene 5 only sale2 appears and then disappears. In scene 4 the coroutine just waits
        // three seconds and shows nothing.
        if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7)
        {
            sale2.SetActive(true);
        }
        yield return new WaitForSeconds(3.0f);

        // health2 and fuel_btn2 appear as sale2 disappears, so they stay on after the coroutine
        // ends.
        if (Application.loadedLevel == 6 || Application.loadedLevel == 7)
        {
           
            health2.SetActive(true);
            fuel_btn2.SetActive(true);
        }
        if (Application.loadedLevel == 5 || Application.loadedLevel == 6 || Application.loadedLevel == 7)
        {
            sale2.SetActive(false);
        }


    }
}
