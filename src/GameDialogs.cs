/*
 * Shows the mission, pause and end-of-level dialogs. Other scripts call Dia_Success or Dia_Failed;
 * each call shows its panel, hides the vehicle controls through DisableVehControls, sets
 * TimeController.isGamePaused and records the time. Success also raises stored progress in
 * PlayerPrefs. The button handlers reload scenes or resume play.
 */
using UnityEngine;

public class GameDialogs : MonoBehaviour {

	public GameObject success;
	public GameObject failed;
	public GameObject timesup;
	public GameObject gameover;
	public GameObject paused;
	public GameObject missiondialog;
	public GameObject allBG;
	public GameObject gearpad;
	public GameObject breakpad;
	public GameObject racepad;
	public GameObject user_btn;
	public GameObject timebg;
	public GameObject btn_Paused;
	AudioClip levelcomplete;
	AudioClip levelfail;
	public GameObject lifel;
	public GameObject fuel_filled,CAMERA,map,joy_stick;
	public GameObject[] arrow;
	public GameObject[] cars;
	/// <summary>
	/// Holds the stored vehicle number from truckNo and picks which cars entry Btn_Resume inspects.
	/// </summary>
	public float id;


	static public float Score = 0;
	void Start () {
		MoPubAds.hideBanner ();
		id=PlayerPrefs.GetInt ("truckNo");
		// Failure and success paths set timeScale to 0. Because that value is global and survives
		// scene loads, it is reset here.
		Time.timeScale = 1;
		// The level opens on the mission dialog with the controls hidden; Play dismisses it.
		missiondialog.SetActive(true);
		gearpad.SetActive(false);
		breakpad.SetActive(false);
		racepad.SetActive(false);
		btn_Paused.SetActive(false);
		CAMERA.SetActive (false);
		map.SetActive (false);
		user_btn.SetActive (false);
		joy_stick.SetActive (false);
		levelcomplete = Resources.Load<AudioClip> ("complete");
		levelfail = Resources.Load<AudioClip> ("fail");
	}
	// Update is called once per frame
	void Update () {
		
	}
	public void ShowAdd()
	{
		btn_Paused.SetActive(false);
	}
	public void Dia_Success()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		TimeController .isGamePaused= true;
		if(Application.platform == RuntimePlatform.Android)
		{
			
			Debug.Log("*** Chartboost Interstitial() Called  ");

		}
		audio.PlayOneShot (levelcomplete);
		success.SetActive(true);
		allBG.SetActive(true);
		// Stops scaled time at the success screen.
		Time.timeScale=0f;
		DisableVehControls(false);
		ShowAdd ();
		// Raises LevelOpen to the build index minus one whenever it is below the current index.
		// For example, a stored 2 in scene 5 becomes 4.
		if (PlayerPrefs.GetInt ("LevelOpen") < Application.loadedLevel) {
						PlayerPrefs.SetInt ("LevelOpen", Application.loadedLevel - 1);
				}
		// Cash is raised to at least (index - 2) * 1000 and is never lowered. For example, scene 5
		// gives 3000.
		if (PlayerPrefs.GetInt ("Cash") < (Application.loadedLevel-2)*1000) {
			PlayerPrefs.SetInt ("Cash",(Application.loadedLevel-2)*1000);

		}
		Debug.Log (PlayerPrefs.GetInt ("PocketMoney"));

		// Only scenes 3 to 6 add 100 to PocketMoney on each success.
		if (Application.loadedLevel == 3 ||
			Application.loadedLevel ==4 ||
				Application.loadedLevel == 5 ||
			Application.loadedLevel ==6) {
			PlayerPrefs.SetInt ("PocketMoney",PlayerPrefs.GetInt("PocketMoney")+100);
				}
		Debug.Log (PlayerPrefs.GetInt ("PocketMoney"));


		// ============================ Time Record =============================== //
		
		GetComponent<TimeController> ().timerecorded11 ();
	}
	/// <summary>
	/// Unlike Dia_Success, this does not change timeScale; the Detection3 failure coroutines set it
	/// to 0 after calling it.
	/// </summary>
	public void Dia_Failed()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		TimeController .isGamePaused= true;
		audio.PlayOneShot (levelfail);
		failed.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls (false);
		ShowAdd ();
		GetComponent<TimeController> ().timerecorded11 ();
	}
	/// <summary>
	/// Showing the pause panel hides the vehicle controls, and hiding it restores them.
	/// </summary>
	public void Dia_Paused(bool show)
	{
		paused.SetActive(show);
		allBG.SetActive(show);
		DisableVehControls (!show);
	}
	public void Dia_GameOver()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		TimeController .isGamePaused= true;
		gameover.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls (false);
		ShowAdd ();
	}
	public void Dia_TimesUp()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		if(Application.platform == RuntimePlatform.Android)
		{
			
			Debug.Log("*** Chartboost Interstitial() Called  ");
			
		}
		Time.timeScale=0f;
		audio.PlayOneShot (levelfail);
		TimeController .isGamePaused= true;
		timesup.SetActive(true);
		allBG.SetActive(true);
		DisableVehControls (false);
		ShowAdd ();
		GetComponent<TimeController> ().timerecorded11 ();
	}
	/// <summary>
	/// true shows and false hides all nine control objects together.
	/// </summary>
	public void DisableVehControls(bool active)
	{

		gearpad.SetActive(active);
		breakpad.SetActive(active);
		racepad.SetActive(active);
		CAMERA.SetActive (active);
		timebg.SetActive (active);
		lifel.SetActive (active);
		user_btn.SetActive (active);
		map.SetActive (active);
		joy_stick.SetActive (active);
	}
	public void Btn_Main()
	{
		Debug.Log ("Main Clicked");
		Application.LoadLevel(0);
	}
	public void Btn_Restart()
	{
		MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
		// GamePlayAd flips between 0 and 1 on every restart.
		if (PlayerPrefs.GetInt ("GamePlayAd") == 0) {
			Debug.Log("Showing admob int gameplay");
				PlayerPrefs.SetInt("GamePlayAd",1);
		} else {
			PlayerPrefs.SetInt("GamePlayAd",0);
				}
		Application.LoadLevel(Application.loadedLevel);
	}
	public void Btn_Next()
	{
		Application.LoadLevel(Application.loadedLevel+1);
	}
	/// <summary>
	/// Closes the pause panel and restores controls. The joystick is then shown only while the
	/// stored vehicle's CarController is off, which is the flight phase, and time resumes.
	/// </summary>
	public void Btn_Resume()
	{
		MoPubAds.hideBanner ();
		Dia_Paused(false);
		btn_Paused.SetActive(true);
		if (id == 0) {
		if(cars[0].GetComponent<CarController>().enabled ==true)
		{
			joy_stick.SetActive(false);
		}
		else
		{
			joy_stick.SetActive(true);
		}
	
				}
		if (id == 1) {
			if(cars[1].GetComponent<CarController>().enabled ==true)
			{
				joy_stick.SetActive(false);
			}
			else
			{
				joy_stick.SetActive(true);
			}
	}
		if (id == 2) {
			if(cars[2].GetComponent<CarController>().enabled ==true)
			{
				joy_stick.SetActive(false);
			}
			else
			{
				joy_stick.SetActive(true);
			}
	}
	
		TimeController .isGamePaused= false;
		Time.timeScale=1;
		}

	/// <summary>
	/// Leaves the mission dialog and starts the Player-tagged object walking through its animation
	/// and hoMove.
	/// </summary>
	public void Play()
	{
		missiondialog.SetActive (false);
		timebg.SetActive(true);
		map.SetActive (true);
		GameObject.FindWithTag ("Player").GetComponent<Animation> ().Play ("Move_Walk225");
		GameObject.FindWithTag ("Player").GetComponent<hoMove> ().enabled = true;
		TimeController .isGamePaused= false;
	}
}
