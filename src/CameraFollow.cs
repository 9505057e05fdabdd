/*
 * Keeps the camera at a fixed offset from the Player-tagged object, captured when SetTar runs.
 * Before that the camera stays put.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

	private Transform target;
	private Vector3 offset;

	// Sent when the intro ends.
	void SetTar ()
	{
		target = GameObject.FindWithTag ("Player").transform;
		offset = transform.position - target.position;
	}

	void Update ()
	{
		if (target != null) {
			transform.position = target.position + offset;
		}
	}
}
