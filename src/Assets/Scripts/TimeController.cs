/*
 * Counts levelTime down each frame unless the static pause flag is set, and at zero opens this
 * object's GameDialogs time's-up dialog once.
 */
using UnityEngine;

// On the MainCamera: the level clock.
public class TimeController : MonoBehaviour {

	public static bool isGamePaused;
	public float levelTime = 300f;
	float timeLeft;

	void Start () {
		isGamePaused = false;
		timeLeft = levelTime;
	}

	void Update () {
		if (!isGamePaused && timeLeft > 0) {
			timeLeft -= Time.deltaTime;
			if (timeLeft <= 0) {
				GetComponent<GameDialogs> ().Dia_TimesUp ();
			}
		}
	}

	public void timerecorded11 () {
		// Whole seconds used so far, truncated: 300 with 212.6 left gives 87.
		PlayerPrefs.SetInt ("TimeRecorded", (int)(levelTime - timeLeft));
	}
}
