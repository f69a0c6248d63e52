/*
 * Shows the vehicle picked on the selection screen and wires the controls to it. Only the
 * selected_player entry whose index equals the saved "truckNo" is activated, both joysticks drive
 * its transform, and after two seconds the time scale is set back to 1.
 */
using UnityEngine;

public class helli_run : MonoBehaviour {
	public GameObject[] selected_player;
	public EasyJoystick playerJoyStick;
	public EasyJoystick playerJoyStick2;
	private int other;



	
	// Use this for initialization
	void Start () {

		Invoke ("RestTimeScale", 2.0f);
		for (int i=0; i<selected_player.Length; i++) {
			if(i == PlayerPrefs.GetInt("truckNo"))
			{
				selected_player[i].SetActive(true);
				playerJoyStick.XAxisTransform=selected_player[i].transform;
				playerJoyStick.YAxisTransform=playerJoyStick.XAxisTransform;
				playerJoyStick2.YAxisTransform=selected_player[i].transform;
				playerJoyStick2.XAxisTransform=selected_player[i].transform;
			}
			else
			{
				selected_player[i].SetActive(false);
			}

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void RestTimeScale () {
		Time.timeScale = 1;
	}
}
