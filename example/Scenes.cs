// Plays Unity's part: builds the menu's and a stage's objects, as Unity would load those scenes, and plays frames.
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Seconds of game time per frame. Waits here and in the tests are multiples of it: 6.5 seconds
	/// is 26 frames.
	/// </summary>
	public const float Step = 0.25f;
	public static mainmenu menu;
	public static GameObject feedback, destination;
	public static LevelStart level;
	public static CollisionDetection player;
	public static GameDialogs dialogs;

	/// <summary>
	/// Plays one run from start to end. The last line reads the two text meshes that the player's
	/// component writes to.
	/// </summary>
	static void Main ()
	{
		Menu ();
		Tap (menu.play);
		Stage (3);
		Play (6.5f);
		Hit (level.personwalk);
		Play (3.5f);
		Hit (destination);
		Debug.Log ("People hit: " + player.tmperson.text + ", cash: " + player.tmCash.text);
	}

	public static void Play (float seconds)
	{
		// Stops early once a frame reports Quit. A length that is not a multiple of Step rounds
		// up: Play(0.1f) still runs one frame, and Play(0) runs none.
		for (float t = 0; t < seconds && Application.Frame (Step); t += Step) {
		}
	}

	public static void Tap (GameObject target)
	{
		(Input.mousePosition, Input.buttonDown) = (target.transform.position, 0);
		// Frame resets Input afterwards, so a tap lasts exactly one frame. The target's world
		// position stands in for the screen point, and the stubbed raycast tests that point
		// directly.
		Application.Frame (Step);
	}

	// As Unity's CharacterController does.
	public static void Hit (GameObject target) => player.gameObject.SendMessage ("OnControllerColliderHit", new ControllerColliderHit { collider = target.GetComponent<Collider> () });

	/// <summary>
	/// Every thing gets a box collider so taps and hits can find it. At the default unit scale its
	/// hit box spans x±0.5, so buttons two apart never overlap.
	/// </summary>
	public static GameObject Thing (string name, string tag = "Untagged", float x = 0)
	{
		var g = new GameObject (name) { tag = tag };
		g.transform.position = new (x, 0, 0);
		g.AddComponent<BoxCollider> ();
		return g;
	}

	/// <summary>
	/// Starts inactive and has no collider, so a raycast never returns it even after it is
	/// activated.
	/// </summary>
	static GameObject Hidden (string name) => new (name) { activeSelf = false };
	/// <summary>
	/// Carries a SpriteRenderer, whose colour the tests read after a tap.
	/// </summary>
	static GameObject Button (string name, float x) => Thing (name, "Untagged", x).AddComponent<SpriteRenderer> ().gameObject;

	// Each load starts afresh, as a new run of the game would.
	static GameObject Load (int index)
	{
		(Application.quit, Time.timeScale) = (false, 1);
		// Clearing the scene drops the previous load's objects. Their coroutines stop at the next
		// frame's resume.
		Application.LoadLevel (index);
		var camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera> ();
		return camera;
	}

	public static void Menu ()
	{
		// Adding mainmenu runs its Awake before any field below is set. Its Start waits for the
		// first frame, when all fields are assigned.
		menu = Load (0).AddComponent<mainmenu> ();
		menu.play = Button ("play", 0);
		menu.moreapps = Button ("moreapps", 2);
		feedback = Button ("feedback", 4);
		menu.fb = Button ("fb", 6);
		menu.dialogexit = Hidden ("dialogexit");
		menu.yes = Button ("yes", 8);
		menu.no = Button ("no", 10);
		// One frame runs every enabled script's Start.
		Play (Step);
	}

	public static void Stage (int index)
	{
		// The camera exists before LevelStart is made, so Camera.main finds it for level.cam.
		var camera = Load (index);
		dialogs = camera.AddComponent<GameDialogs> ();
		dialogs.successDialog = Hidden ("success");
		dialogs.failedDialog = Hidden ("failed");
		camera.AddComponent<JoystickEvent> ();
		// Starts disabled; the tests expect it enabled once the intro ends.
		camera.AddComponent<TimeController> ().enabled = false;
		camera.AddComponent<CameraFollow> ();
		// Tagged pause but its collider is off, so taps pass through it. A test deactivates it to
		// run the intro without it.
		Thing ("pause", "pause").GetComponent<BoxCollider> ().enabled = false;
		Thing ("ground", "ground");
		destination = Thing ("destination");
		// Made without Thing, so it has no collider and taps never land on it. Contacts reach it
		// only through Hit.
		player = new GameObject ("player") { tag = "Player" }.AddComponent<CollisionDetection> ();
		player.gameObject.AddComponent<Animation> ();
		player.controls = new GameObject ("controls");
		player.joystickobj = new GameObject ("joystick");
		player.playerCube = new GameObject ("playerCube");
		player.tmCash = new GameObject ("cash").AddComponent<TextMesh> ();
		player.tmperson = new GameObject ("persons").AddComponent<TextMesh> ();
		level = new GameObject ("level").AddComponent<LevelStart> ();
		level.cam = Camera.main;
		level.MD = new GameObject ("MD");
		level.pizzaWalkChar = Hidden ("pizzaWalkChar");
		// One object serves as both player.person and level.personwalk, so one Hit on it is seen
		// through both.
		player.person = level.personwalk = Walker ("personwalk", "person");
		level.person2 = Walker ("person2", "person");
		player.bull1 = level.bull1 = Walker ("bull1", "fail");
		player.bull2 = level.bull2 = Walker ("bull2", "fail");
		Play (Step);
	}

	static GameObject Walker (string name, string tag)
	{
		var g = Thing (name, tag);
		// Walkers start with this component disabled.
		g.AddComponent<CharterScript> ().enabled = false;
		g.AddComponent<Animation> ();
		g.AddComponent<Rigidbody> ();
		return g;
	}
}
