// Stand-ins, not the real thing: for the Unity engine (Unity 4's API), and for the Chartboost and Google Mobile
// Ads SDKs (no ad network: an ad loads at once).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace UnityEngine
{
	public enum KeyCode { None, Escape }
	public enum RuntimePlatform { Android, IPhonePlayer }
	public class Color { public static readonly Color gray = new (), white = new (); }
	public struct Ray { public Vector3 origin; }
	public struct RaycastHit { public Collider collider; }
	public class ControllerColliderHit { public Collider collider; }
	public class WaitForSeconds { internal float due; public WaitForSeconds (float seconds) => due = Time.time + seconds; }
	public static class Time { public static float timeScale = 1, time; }
	public static class Handheld { public static int vibrations; public static void Vibrate () => vibrations++; }
	public static class Debug { public static void Log (object message) => Console.WriteLine (message); }

	public record struct Vector3 (float x, float y, float z)
	{
		public static Vector3 operator + (Vector3 a, Vector3 b) => new (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new (a.x - b.x, a.y - b.y, a.z - b.z);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new ();
		public static int GetInt (string key) => ints.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => ints [key] = value;
	}

	public static class Input
	{
		// Set before a frame, for that frame only.
		public static Vector3 mousePosition;
		public static int buttonDown = -1;
		public static KeyCode keyUp;
		public static bool GetMouseButtonDown (int button) => button == buttonDown;
		public static bool GetKeyUp (KeyCode key) => key == keyUp;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static RuntimePlatform platform;
		public static string url;
		public static bool quit;

		// Scenes are not written: who loads a level builds its objects.
		public static void LoadLevel (int index) { loadedLevel = index; GameObject.scene.Clear (); }
		public static void Quit () => quit = true;
		/// <summary>
		/// Only logs and records the URL, whereas Unity would open it.
		/// </summary>
		public static void OpenURL (string url) => Debug.Log ("OpenURL " + (Application.url = url));

		// The host's loop: plays one frame; false once Quit was called.
		public static bool Frame (float seconds)
		{
			Time.time += seconds * Time.timeScale;
			foreach (var b in GameObject.scene.ToList ().SelectMany (g => g.scripts))
				if (b.enabled && b.gameObject.activeInHierarchy) {
					if (!b.started)
						Object.Call (b, "Start");
					b.started = true;
					Object.Call (b, "Update");
				}
			MonoBehaviour.Resume ();
			GameObject.scene.RemoveAll (g => g.due <= Time.time);
			(Input.mousePosition, Input.buttonDown, Input.keyUp) = (default, -1, 0);
			return !quit;
		}
	}

	public class Object
	{
		internal static MethodInfo Method (object o, string name) => o.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);

		internal static void Call (object o, string name, object value = null)
		{
			var m = Method (o, name);
			m?.Invoke (o, m.GetParameters ().Length == 0 ? null : new [] { value });
		}

		// The first call's time stands.
		public static void Destroy (Object obj, float t)
		{
			if (obj is GameObject g && GameObject.scene.Contains (g))
				g.due ??= Time.time + t;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new ();
		List<Component> components = new ();
		public string name, tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal float? due;

		public GameObject (string name)
		{
			this.name = name;
			scene.Add (this);
			transform = AddComponent<Transform> ();
		}

		/// <summary>
		/// There is no parent chain here, unlike Unity: only the object's own flag and its presence
		/// in the scene count.
		/// </summary>
		public bool activeInHierarchy => activeSelf && scene.Contains (this);
		public Animation animation => GetComponent<Animation> ();
		internal List<MonoBehaviour> scripts => components.OfType<MonoBehaviour> ().ToList ();
		public void SetActive (bool value) => activeSelf = value;
		public T GetComponent<T> () where T : Component => (T) components.Find (c => c is T);
		/// <summary>
		/// An undefined tag gives null here, unlike Unity, which throws.
		/// </summary>
		public static GameObject FindWithTag (string tag) => scene.Find (g => g.tag == tag && g.activeInHierarchy);
		/// <summary>
		/// Reaches this object only, with no ancestors, unlike Unity.
		/// </summary>
		public void SendMessageUpwards (string methodName) => SendMessage (methodName);

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			Call (c, "Awake");
			return c;
		}

		/// <summary>
		/// Reaches inactive objects too and stays silent without a receiver, whereas Unity skips
		/// inactive objects and logs an error.
		/// </summary>
		public void SendMessage (string methodName, object value = null) => scripts.ForEach (b => Call (b, methodName, value));
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public string name => gameObject.name;
		public string tag => gameObject.tag;
		public Transform transform => gameObject.transform;
		public Animation animation => gameObject.animation;
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
	}

	public class Transform : Component { public Vector3 position, localScale = new (1, 1, 1); }
	public class Behaviour : Component { public bool enabled = true; }
	public class Collider : Behaviour { }
	public class BoxCollider : Collider { }
	public class TextMesh : Component { public string text; }
	public class SpriteRenderer : Component { public Color color = Color.white; }
	/// <summary>
	/// Only sums the force and nothing moves, unlike Unity.
	/// </summary>
	public class Rigidbody : Component { public Vector3 force; public void AddForce (float x, float y, float z) => force += new Vector3 (x, y, z); }
	public class AnimationState { public float speed = 1; }

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new ();
		public string playing;
		/// <summary>
		/// Records the clip name only; nothing plays or blends.
		/// </summary>
		public void Play (string clip) => playing = clip;
		public void CrossFade (string clip) => playing = clip;

		public AnimationState this [string clip] {
			get {
				// Any name yields a state here, whereas Unity gives null for a clip it lacks.
				states.TryAdd (clip, new ());
				return states [clip];
			}
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> ();
		/// <summary>
		/// The ray's origin is the screen point itself, with no projection, unlike Unity.
		/// </summary>
		public Ray ScreenPointToRay (Vector3 position) => new () { origin = position };
	}

	public static class Physics
	{
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			var p = ray.origin;
			// Hits the first active object in creation order that has an enabled collider and
			// whose localScale box holds the point in x and y. Direction and collider shape are
			// ignored, unlike Unity.
			hit.collider = GameObject.scene.Find (g => g.activeInHierarchy && g.GetComponent<Collider> ()?.enabled == true && Math.Abs (g.transform.position.x - p.x) * 2
				<= g.transform.localScale.x && Math.Abs (g.transform.position.y - p.y) * 2 <= g.transform.localScale.y)?.GetComponent<Collider> ();
			return hit.collider != null;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		static List<(MonoBehaviour owner, IEnumerator routine)> routines = new ();
		internal bool started;

		public void StartCoroutine (string methodName) => StartCoroutine ((IEnumerator) Method (this, methodName).Invoke (this, null));

		// Runs to its first yield; an exception is logged and ends it.
		public void StartCoroutine (IEnumerator routine)
		{
			try {
				if (routine.MoveNext ())
					routines.Add ((this, routine));
			} catch (Exception e) {
				Debug.Log (e.GetType ().Name + ": " + e.Message);
			}
		}

		// One whose object is inactive or destroyed stops.
		internal static void Resume ()
		{
			foreach (var r in routines.ToList ()) {
				bool live = r.owner.gameObject.activeInHierarchy;
				if (!live || !(r.routine.Current is WaitForSeconds wait) || wait.due <= Time.time) {
					routines.Remove (r);
					if (live)
						r.owner.StartCoroutine (r.routine);
				}
			}
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation { public static readonly CBLocation Default = new (); }

	public static class Chartboost
	{
		public static List<CBLocation> cached = new ();
		public static int shown;
		public static void cacheInterstitial (CBLocation location) => cached.Add (location);

		// Shows only what was cached there, and uses it up.
		public static void showInterstitial (CBLocation location)
		{
			if (cached.Remove (location))
				Debug.Log ("Chartboost interstitial shown " + ++shown);
		}
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest { }
	public static class MobileAds { public static string appId; public static void Initialize (string appId) => MobileAds.appId = appId; }

	public class BannerView
	{
		public bool loaded;
		public BannerView (string adUnitId) { }
		public void LoadAd (AdRequest request) => loaded = true;
	}

	public class InterstitialAd
	{
		bool loaded;
		public bool shown;
		public InterstitialAd (string adUnitId) { }
		public void LoadAd (AdRequest request) => loaded = true;
		public bool IsLoaded () => loaded;
		public void Show () => shown = loaded;
	}
}
