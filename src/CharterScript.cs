/*
 * An empty component; only its enabled flag is set and checked.
 */
using UnityEngine;

public class CharterScript : MonoBehaviour {
}
