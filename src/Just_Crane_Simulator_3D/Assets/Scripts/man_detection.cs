/*
 * When the trigger meets a collider named "detection", it stops the character tagged "Player" and
 * shows an alert. After four seconds it hides the character's group and hands control back to the
 * vehicle. The driving controls, camera and pause button appear, the police car starts chasing,
 * and the chosen truck's Rotation is enabled.
 */
using UnityEngine;
using System.Collections;

public class man_detection : MonoBehaviour {
    public GameObject destination, alert, user_btn;
    public GameDialogs controls;
    public GameObject[] cars;
    public float id;
    public GameObject police_Car;

    // Use this for initialization
    void Start () {
        id = PlayerPrefs.GetInt("truckNo");
    }
    void Update()
    {
    }

	public void OnTriggerEnter(Collider col)
	{

		if (col.collider.name == "detection") {
            Debug.Log("car");
            destination.SetActive(false);
            GameObject.FindWithTag("Player").GetComponent<Animation>().Play("Idle_Combat_Base");
            GameObject.FindWithTag("Player").GetComponent<hoMove>().Pause();
          
            alert.SetActive(true);

            StartCoroutine("delay");

		

		}

	}
    IEnumerator delay()
    {
        // The parent's first child is hidden at once, before the wait, and the whole parent group
        // is hidden only after it.
        GameObject.FindWithTag("Player").transform.parent.GetChild(0).gameObject.SetActive(false);
        yield return new WaitForSeconds(4.0f);

        alert.SetActive(false);

        GameObject.FindWithTag("Player").transform.parent.gameObject.SetActive(false);
        controls.gearpad.SetActive(true);
        controls.breakpad.SetActive(true);

        controls.racepad.SetActive(true);
        user_btn.SetActive(true);
        controls.CAMERA.SetActive(true);
        controls.btn_Paused.SetActive(true);
        police_Car.GetComponent<move_towards>().enabled = true;
        // id comes from "truckNo"; values other than 0, 1 or 2 enable no Rotation.
        if (id==0)
        {
            cars[0].GetComponent<Rotation>().enabled=true;

        }
        if (id==1)
        {
            cars[1].GetComponent<Rotation>().enabled = true;

        }
        if (id == 2)
        {
            cars[2].GetComponent<Rotation>().enabled = true;

        }

    }
}
