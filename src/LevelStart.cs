/*
 * Shows MD when the level starts, then after six seconds hides it and turns on play: the pause
 * object's collider, the camera's TimeController, the pizza walker and four CharterScript
 * characters, each set to its animation.
 */
using UnityEngine;
using System.Collections;

public class LevelStart : MonoBehaviour {

	public GameObject MD;
	public GameObject LSB;
	public GameObject Loading;

	public GameObject pizzaWalkChar;

	public Camera cam;
	private RaycastHit hit;
	private Ray ray;
    public GameObject personwalk;
    public GameObject person2;
    public GameObject bull1;
	public GameObject bull2;

	// Use this for initialization
	void Start () {
		MD.SetActive (true);		
		// Starting the coroutine by its string name lets StopCoroutine("levelStart") cancel it.
		StartCoroutine ("levelStart");
		}

			

	// Update is called once per frame
	void Update () {
	
		ray = cam.ScreenPointToRay(Input.mousePosition);
		if (Input.GetMouseButtonDown(0)) 
		{
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.collider.gameObject == LSB)
				{

				}
			}
		}		
	}

	IEnumerator levelStart()
	{
		// WaitForSeconds counts scaled time, so with Time.timeScale at zero this wait never ends.
		yield return new WaitForSeconds (6);
		MD.SetActive (false);
		// FindWithTag returns null when no active object has the tag, so each tagged object must
		// exist by now.
		GameObject.FindWithTag("pause").GetComponent<BoxCollider>().enabled = true;
		GameObject.FindWithTag ("MainCamera").GetComponent<TimeController> ().enabled = true;
		pizzaWalkChar.SetActive (true);
        // SendMessageUpwards reaches the camera and its parents, and by default logs an error if
        // none has SetTar.
        GameObject.FindWithTag("MainCamera").SendMessageUpwards("SetTar");
        personwalk.GetComponent<CharterScript>().enabled = true;
        person2.GetComponent<CharterScript>().enabled = true;
        bull1.GetComponent<CharterScript>().enabled = true;
        // CrossFade blends into the clip over the default 0.3 seconds, not an instant switch.
        bull1.animation.CrossFade("run");
		bull2.GetComponent<CharterScript>().enabled = true;
		bull2.animation.CrossFade("run");
        personwalk.animation.CrossFade("run");
        person2.animation.CrossFade("walkboy2");
    }
}
