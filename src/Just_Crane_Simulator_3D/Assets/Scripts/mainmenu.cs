/*
 * Runs the main menu: it loads ads, shows a banner, and handles clicks by raycasting from the
 * mouse and matching the hit collider by name or reference. The static isBackToMainMenu outlives
 * scene loads, so once play has been pressed, every later return here shows the end-of-game
 * interstitial in Start. On Android, the Escape key works with a native exit dialog created in
 * Start; on other platforms Escape does nothing here.
 */
using UnityEngine;
using System.Collections;

public class mainmenu : MonoBehaviour
{
    Ray ray;
    RaycastHit hit;
    public GameObject dialogexit;
    public GameObject fb;
    public GameObject exit;
    public GameObject play;
    public GameObject moreapps;
    public GameObject yes;
    public GameObject no;
    public GameObject PrivacyPolicy;

    AndroidJavaClass exitClass;
    AndroidJavaObject exitClassObject;
    bool Exitadd;
    public static bool isBackToMainMenu=false;
    // Use this for initialization
    void Awake() {
		// Ads are loaded in Awake, so they are requested before Start tries to show one.
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopLeft);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpEndId);
        MoPubAds.loadAd(MoPubAds._interstitialOnSelectionId);
        MoPubAds.loadAd(MoPubAds._interstitialOnGpExitId);
    }

    void Start()
    {  if(isBackToMainMenu){
                    MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
               }
		
        MoPubAds.showBanner();
        Exitadd=false;
        // exitClassObject is created only on Android, and Update uses it only on Android as well.
        if (Application.platform == RuntimePlatform.Android)
        {
            // Create class instance.
            exitClass = new AndroidJavaClass("com.unity.exitdialog.MainActivity");
            // Create object instance.
            exitClassObject = exitClass.CallStatic<AndroidJavaObject>("instance");
            // Call method of android studio.
            exitClassObject.Call("CreateExitDialog");

        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            if(Application.platform == RuntimePlatform.Android)
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
                // Each Escape shows the exit interstitial. The first press only arms Exitadd, and
                // the second opens the native exit dialog and disarms it, so the dialog appears on
                // every second press.
                if(Exitadd==false)
                {
                    Exitadd = true;

                }else if (Exitadd == true)
                {
                    Exitadd = false;
                    exitClassObject.Call("ShowExitDialog");

                }
                
                
                
            }



        }
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
        {
            Debug.Log(hit.collider.name);
            // play sets isBackToMainMenu before loading scene index 1, so the next visit to this
            // menu shows the interstitial.
            if (hit.collider.name == "play")
            {   
				isBackToMainMenu=true;
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color= Color.gray;
                Application.LoadLevel(1);
            }
            if (hit.collider.name == "moreapps" || hit.collider.gameObject == moreapps)
            {
                hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
               Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Publisher");

            }
            if (hit.collider.name == "PrivacyPolicy" || hit.collider.gameObject == PrivacyPolicy)
            {
                Application.OpenURL("http://privacy.example/");

            }
            if (hit.collider.name == "feedback")
            {
                hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;

            }
            // Replaces the menu with the exit dialog. The clicked button turns gray, and
            // changecolor sets it back to white after 0.2 seconds.
            if (hit.collider.name == "exit")
            {
                MoPubAds.showAd(MoPubAds._interstitialOnGpExitId);
                hit.collider.gameObject.GetComponent<SpriteRenderer>().color = Color.gray;
                StartCoroutine(changecolor(hit.collider.gameObject));
                dialogexit.SetActive(true);
                fb.SetActive(false);
                exit.SetActive(false);
                play.SetActive(false);
                moreapps.SetActive(false);
                



            }
            if(hit.collider.gameObject == yes)
            {
                Application.Quit();
                
            }
            // Restores the menu buttons hidden by the exit branch above.
            if(hit.collider.gameObject == no)
            {
                Debug.Log("quit");
                dialogexit.SetActive(false);
                fb.SetActive(true);
                exit.SetActive(true);
                play.SetActive(true);
                moreapps.SetActive(true);
            }
        }

    }
    IEnumerator changecolor(GameObject gob)
    {
        yield return new WaitForSeconds(.2f);
        gob.GetComponent<SpriteRenderer>().color = Color.white;

    }
}
