/*
 * Runs the main menu: caches and shows a Chartboost interstitial, then initializes Google Mobile
 * Ads and requests a banner and interstitial. Each frame, a left click is resolved by raycasting
 * from the pointer and matching the hit collider's name or object reference. The Android back key
 * shows an interstitial and the exit dialog, and the "no" button undoes that.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;
public class mainmenu : MonoBehaviour {

	private Ray ray;
	private RaycastHit hit;
	public GameObject dialogexit;
	public GameObject fb;
	public GameObject exit;
	public GameObject play;
	public GameObject moreapps;
	public GameObject yes;
	public GameObject no;
	public static bool ads = false;

	void Awake() {
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
	}

	void Start () 
	{
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		MobileAds.Initialize(AdNetworkID_Android.appId);	
		GoogleMobileAdsDemoScript.RequestBanner();
		GoogleMobileAdsDemoScript.RequestInterstitial();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetKeyUp(KeyCode.Escape) && Application.platform == RuntimePlatform.Android) {
			GoogleMobileAdsDemoScript.ShowInterstitial ();
			dialogexit.SetActive (true);
			fb.SetActive (false);
			play.SetActive (false);
			moreapps.SetActive (false);
		}
		ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		// Raycast is evaluated before the click test, so it runs every frame; hit is only read
		// after a click.
		if(Physics.Raycast(ray,out hit)&&Input.GetMouseButtonDown(0))
		{
			Debug.Log(hit.collider.name);
			if(hit.collider.name=="play")
			{
				Application.LoadLevel(2);
			}
			if(hit.collider.name=="moreapps" || hit.collider.gameObject==moreapps)
			{
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				AdNetwork.moreAppsLink();
			}
			if(hit.collider.name=="feedback")
			{
				hit.collider.gameObject.GetComponent<SpriteRenderer>().color=Color.gray;
				StartCoroutine(changecolor(hit.collider.gameObject));
				AdNetwork.SendFeedbackMail();
			}
			if(hit.collider.name=="exit")
			{
			}
			// Compared by reference, so these match whatever the dialog buttons are named.
			if(hit.collider.gameObject==yes)
			{
				Application.Quit();
			}
			if(hit.collider.gameObject==no)
			{
				Debug.Log("quit");
				dialogexit.SetActive (false);
				fb.SetActive (true);
				play.SetActive (true);
				moreapps.SetActive (true);
				// A fresh interstitial is requested because the back key displayed the previous
				// one.
				GoogleMobileAdsDemoScript.RequestInterstitial();
			}
		}
	}

	IEnumerator changecolor(GameObject gob)
	{
		// Resets the gray press tint after 0.2 seconds.
		yield return new WaitForSeconds (0.2f);
		gob.GetComponent<SpriteRenderer> ().color = Color.white;
	}
}
