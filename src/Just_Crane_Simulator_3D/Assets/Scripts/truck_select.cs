/*
 * Shows the truck picked by "truckNo" and toggles its interior view. Start activates the matching
 * car entry and sends the main camera ChangeTarget, ChangeTarget0 or ChangeTarget1 for that index.
 * OnButtonPressed alternately turns the truck's own internal view and the shared inner_view on and
 * off.
 */
using UnityEngine;

public class truck_select : MonoBehaviour
{
    public GameObject[] car;
    public float id;
    public Transform target;
    public bool ispressed;
    public GameObject internal_view1, internal_view2, internal_view3, inner_view;

    // Use this for initialization
    void Start()
    {
        // Stored as a float and compared with 0, 1 and 2. Any other index activates no car and
        // sends no message.
        id = PlayerPrefs.GetInt("truckNo");

        if (id == 0)
        {
            car[0].SetActive(true);

            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");

        }
        if (id == 1)
        {
            car[1].SetActive(true);

            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget0");

        }
        if (id == 2)
        {
            car[2].SetActive(true);

            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget1");

        }


    }
    public void OnButtonPressed()
    {
        // ispressed flips on every press even if id matches no view. With index 0, the first press
        // shows internal_view1 and inner_view, and the second hides both.
        if (ispressed == false)
        {
            if (id == 0)
            {
                internal_view1.SetActive(true);
                inner_view.SetActive(true);
            }
            if (id == 1)
            {
                internal_view2.SetActive(true);
                inner_view.SetActive(true);
            }
            if (id == 2)
            {
                internal_view3.SetActive(true);
                inner_view.SetActive(true);
            }
            ispressed = true;
        }
        else if (ispressed == true)
        {
            if (id == 0)
            {
                internal_view1.SetActive(false);
                inner_view.SetActive(false);
            }
            if (id == 1)
            {
                internal_view2.SetActive(false);
                inner_view.SetActive(false);
            }
            if (id == 2)
            {
                internal_view3.SetActive(false);
                inner_view.SetActive(false);
            }
            ispressed = false;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
