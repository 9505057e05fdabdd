/*
 * Handles the player's collisions and level progress. Hitting a "person" disables its collider,
 * flings it away and raises the static levelcounter; joystickdelay hands control back three
 * seconds later. Update compares levelcounter with a target for each scene and, once it is met,
 * starts levelCom, which shows the success dialog. Reaching "destination" pays a one-time cash
 * reward, and touching "fail" shows the failure dialog. Start resets the static state each time a
 * scene loads.
 */
using UnityEngine;
using System.Collections;

public class CollisionDetection : MonoBehaviour
{
		/// <summary>
		/// Static, so it survives across instances. It makes repeated contact with the destination
		/// add cash only once.
		/// </summary>
		private static bool rewardPaid= false;
		/// <summary>
		/// levelCom reads this guard so that only the first of its many starts goes on to show the
		/// dialog.
		/// </summary>
		private static bool levelComStarted;

		public GameObject controls;
		public GameObject joystickobj;
		public GameObject playerCube;

		public  GameObject[] cashAnim;

		/// <summary>
		/// Counts the "person" hits in this scene. Scene 7, for example, completes when it reaches
		/// 5.
		/// </summary>
		public static int levelcounter;
		public TextMesh tmCash;
		public TextMesh tmperson;
		public GameObject person;
		public GameObject bull1;
		public GameObject bull2;

		/// <summary>
		/// Stays true from a "person" hit until joystickdelay ends, so continued contact counts as
		/// one hit.
		/// </summary>
		public bool countbool=false;


		// Use this for initialization
		void Start ()
		{
				rewardPaid = false;
				levelComStarted = false;
				playerCube.SetActive (false);
				levelcounter = 0;
				countbool = false;
				tmperson.text = levelcounter.ToString ();

		}
	
		// Update is called once per frame
		void Update ()
		{
				tmperson.text = levelcounter.ToString ();

				Destroy (bull1, 23f);
				Destroy (bull2, 23f);

				// Once the target is met, this condition holds every frame, so levelCom is started
				// again and again.
				if (Application.loadedLevel == 3 && levelcounter == 1) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 4 && levelcounter == 2) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 5 && levelcounter == 3) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 6 && levelcounter == 3) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 7 && levelcounter == 5) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 8 && levelcounter == 4) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 9 && levelcounter == 6) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 11 && levelcounter == 8) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 10 && levelcounter == 8) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 12 && levelcounter == 10) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 13 && levelcounter == 4) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 14 && levelcounter == 6) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 15 && levelcounter == 8) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 16 && levelcounter == 8) {
						StartCoroutine ("levelCom");
				} else if (Application.loadedLevel == 17 && levelcounter == 10) {
						StartCoroutine ("levelCom");
				}



		}

		void OnControllerColliderHit (ControllerColliderHit hit)
		{
				Debug.Log (hit.collider.name);

				// Any contact except the ground vibrates the device.
				if (hit.collider.tag != "ground") {
						Handheld.Vibrate ();//plyr collides
				}

				if (hit.collider.name == "destination") {
						Debug.Log (hit.collider.name);

						if (rewardPaid == false) {
								// GetInt returns 0 for a missing key, so the first reward stores
								// 100.
								PlayerPrefs.SetInt ("myCash", PlayerPrefs.GetInt ("myCash") + 100);
				
								tmCash.text = PlayerPrefs.GetInt ("myCash").ToString ();
								rewardPaid = true;
								// Setting the time scale to 0 freezes time-based motion while the
								// dialog is up.
								Time.timeScale = 0; 
						GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
								controls.SetActive (false); 
						}
			
						
				}

				if (hit.collider.tag == "person") {
						if (countbool == false) {
								levelcounter++;
								joystickobj.SetActive (false);
								hit.collider.gameObject.GetComponent<CharterScript> ().enabled = false; 
								// Turning off the collider stops this target from registering
								// further hits before it is destroyed four seconds later.
								hit.collider.gameObject.GetComponent<BoxCollider> ().enabled = false; 
								GameObject.FindWithTag ("MainCamera").GetComponent<JoystickEvent> ().enabled = false;
								hit.collider.gameObject.GetComponent<Rigidbody> ().AddForce (20000, 20000, 20000);
								hit.collider.gameObject.animation.Play ("attack");
								StartCoroutine ("joystickdelay");
								transform.gameObject.animation ["attack1"].speed = 2.2f;
								transform.gameObject.animation.Play ("attack1");
								Destroy (hit.collider.gameObject, 4f);
								countbool = true;
						}

				}


				if (hit.collider.tag == "wd1") {
						hit.collider.gameObject.GetComponent<Rigidbody> ().AddForce (10, 10, 10);
				}

				if (hit.collider.tag == "wd2") {
						hit.collider.gameObject.GetComponent<Rigidbody> ().AddForce (10, 10, 10);
				} 

				if (hit.collider.tag == "fail") {
			GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Failed ();
						Time.timeScale = 0;  
						controls.SetActive (false);
				}
		}

		IEnumerator levelCom ()
		{
				if (levelComStarted)
						yield break;
				levelComStarted = true;
				// WaitForSeconds runs on scaled time, so this wait stalls if the time scale is
				// already 0.
				yield return new WaitForSeconds (3);
				Time.timeScale = 0;
				GameObject.FindWithTag ("MainCamera").GetComponent<GameDialogs> ().Dia_Success ();
		}

		IEnumerator joystickdelay ()
		{
				// The character returns to idle after 1.3 seconds and input comes back 1.7 seconds
				// after that. Clearing countbool then lets the next person count.
				yield return new WaitForSeconds (1.3f);
				transform.gameObject.animation.Play ("idle");
				yield return new WaitForSeconds (1.7f);
				joystickobj.SetActive (true);
				GameObject.FindWithTag ("MainCamera").GetComponent<JoystickEvent> ().enabled = true;
				countbool = false;

		}
}
