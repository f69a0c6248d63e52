/*
 * Drives a scoop-and-dump cycle for the excavator. A click on the joystick object plays "Take
 * 001", toggles status and counts the scoop. While status is true, Update swings excavatorbody by
 * a growing per-frame angle, then swings it back as the angle shrinks. After the animation ends,
 * SwitchVehicle either hands control to the next vehicle, once Counter reaches this scene's scoop
 * count, or asks for another fill.
 */
using UnityEngine;
using System.Collections;

public class excavatormovement : MonoBehaviour
{

    public GameObject dumperArrow;
    bool status;
    bool isjoystickup;
    float yamount;
    RaycastHit hit;
    RaycastHit hit2;
    public Camera hcamera;
    Ray ray;
    public GameObject excavatorinsand;
    public GameObject sandindumper;
    public GameObject excavatorbody;
    public GameObject joystick;
    public GameObject sandpar;
    public Sprite joyForward;
    public Sprite joyReverse;
    public GameObject fillAgainTextMesh;
    Vector3 fillAgainTextMeshPos;
    public int howManyTimesPick;

    /// <summary>
    /// Indexed by the loaded scene index, so it covers scenes 0 to 17. Scenes 0 to 2 give 0 and the
    /// rest give 1.
    /// </summary>
    int[] pictimeCal = new int[18]{ 0,0,0,1,1,1,1,1,1,1,1,1,1,1,1,1,1,1};

    void Start()
    {
        if (sandpar != false)
        {
            sandpar.SetActive(false);
        }
        howManyTimesPick = pictimeCal[Application.loadedLevel];
        fillAgainTextMeshPos = fillAgainTextMesh.transform.localPosition;
        yamount = 0;
        isjoystickup = true;
        dumped = false;
    }
    int Counter;
    bool dumped;
    bool isJoyStickPressed;
    // Update is called once per frame
    void Update()
    {
        // yamount rises by 0.005 per frame and takes about 139 frames to pass 0.69 from 0. It is
        // also the rotation step, so the swing speeds up, and the return branch below retraces it
        // while yamount falls to zero.
        if (status == true && yamount <= 0.7f)
        {
            excavatorinsand.SetActive(true);
            yamount = yamount + .005f;

            if (yamount > .69)
            {
                // The dumper's sand grows by 0.5 in height only from the second scoop on, and only
                // once per scoop until SwitchVehicle clears dumped.
                if (Counter > 1 && !dumped)
                {
                    sandindumper.transform.localScale = new Vector3(sandindumper.transform.localScale.x, sandindumper.transform.localScale.y + .5f, sandindumper.transform.localScale.z);
                    dumped = true;
                }
                Debug.Log(yamount);
                status = false;
                excavatorinsand.SetActive(false);
                sandindumper.SetActive(true);
            }
            excavatorbody.transform.Rotate(0.0f, yamount, 0f);
        }

        if (status == false && yamount >= 0)
        {
            yamount = yamount - .005f;
            excavatorbody.transform.Rotate(0, -yamount, 0f);
        }
        ray = hcamera.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
        {
            // isJoyStickPressed blocks further clicks until SwitchVehicle runs after the
            // animation's length.
            if (hit.collider.gameObject == joystick && !isJoyStickPressed )
            {
                fillAgainTextMesh.transform.localPosition = fillAgainTextMeshPos;
                fillAgainTextMesh.SetActive(false);

                Debug.Log("new " + hit.collider.gameObject.name);
                status = !status;

                hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite = joyReverse;
                isjoystickup = !isjoystickup;
                isJoyStickPressed = true;
                animation.Play("Take 001");
                Counter++;
                StartCoroutine("SwitchVehicle", animation["Take 001"].length);
            }
        }
    }
    IEnumerator SwitchVehicle(float t)
    {
        yield return new WaitForSeconds(t);
        isJoyStickPressed = false;
        joystick.GetComponent<SpriteRenderer>().sprite = joyForward;
        if (Counter == howManyTimesPick) {
            dumperArrow.SetActive(true);

            joystick.SetActive(false);
            GameObject.FindWithTag("MainCamera").SendMessageUpwards("ChangeTarget");
            GameObject.FindWithTag("MainCamera").GetComponent<VehicleController>().ChangeCar();

            Debug.Log("Car Change");

            dumped = true;
        } else {
            fillAgainTextMesh.SetActive(true);
            dumped = false;
        }
    }
}
