/*
 * Once civilians is deactivated, waits two seconds, sends "target5" to the main camera and hides
 * the Player.
 */
using UnityEngine;
using System.Collections;

public class stop : MonoBehaviour {

    public GameObject civilians;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        if (!civilians.activeSelf)
        {
            StartCoroutine ("Delay");
            // Disabling stops Update, so Delay starts only once, while the coroutine keeps
            // running.
            enabled = false;
               
        }
	}
    IEnumerator Delay()
    {
        yield return new WaitForSeconds(2);

        GameObject.FindWithTag("MainCamera").SendMessageUpwards("target5");

        GameObject.FindWithTag("Player").SetActive(false);
    }
}
