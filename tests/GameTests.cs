/*
 * Drives the scripts through the Scenes harness and checks what the stubs record: ad counters,
 * loaded level, opened URL, dialog flags, time scale and player prefs. Menu and Stage wipe the
 * previous objects, but static state such as PlayerPrefs, Chartboost.shown, Handheld.vibrations
 * and Time.time carries over, so tests that check a counter read a baseline first. Timings count
 * Step frames: Play(5.75f) is 23 frames, one short of six seconds.
 */
using ChartboostSDK;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Scenes;
using static Xunit.Assert;

// One class, as the scripts share static state.
public class GameTests
{
	static InterstitialAd Interstitial => GoogleMobileAdsDemoScript.interstitial;

	/// <summary>
	/// keyUp holds for one frame only, since Frame resets it.
	/// </summary>
	static void Escape ()
	{
		Input.keyUp = KeyCode.Escape;
		Play (Step);
	}

	[Fact]
	public void MenuOpensWithAds ()
	{
		int shown = Chartboost.shown;
		Menu ();
		Equal (shown + 1, Chartboost.shown);
		True (MobileAds.appId == AdNetworkID_Android.appId && GoogleMobileAdsDemoScript.bannerView.loaded && Interstitial.IsLoaded ());
	}

	[Fact]
	public void PlayLoadsLevel2 ()
	{
		Menu ();
		Tap (menu.play);
		Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void MoreAppsAndFeedbackFlashGrayAndOpenTheirPages ()
	{
		Menu ();
		foreach (var (button, url) in new [] { (menu.moreapps, "https:"), (feedback, "mailto:") }) {
			Tap (button);
			True (button.GetComponent<SpriteRenderer> ().color == Color.gray && Application.url.StartsWith (url));
			Play (Step);
			Same (Color.white, button.GetComponent<SpriteRenderer> ().color);
		}
	}

	[Fact]
	public void BackKeyAsksToExitOnAndroid ()
	{
		Menu ();
		// On iPhone the back key leaves the exit dialog closed, as the next check shows.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Escape ();
		Application.platform = RuntimePlatform.Android;
		False (menu.dialogexit.activeSelf);
		// Captured before the back key, so the later inequality shows that tapping no requested a
		// fresh interstitial.
		var ad = Interstitial;
		Escape ();
		True (ad.shown && menu.dialogexit.activeSelf && !menu.play.activeSelf);
		Tap (menu.no);
		True (!menu.dialogexit.activeSelf && menu.play.activeSelf && Interstitial != ad);
		Tap (menu.yes);
		True (Application.quit);
	}

	[Fact]
	public void IntroStartsTheStageAfterSixSeconds ()
	{
		Stage (3);
		var camera = Camera.main.transform;
		// The player starts at the origin, so the captured offset is (0, 5, 0). Following the
		// player to x 3 then puts the camera at (3, 5, 0).
		camera.position = new (0, 5, 0);
		// 23 frames stay inside the six-second intro; the next 0.5 seconds cross it.
		Play (5.75f);
		True (level.MD.activeSelf);
		Play (0.5f);
		True (!level.MD.activeSelf && level.pizzaWalkChar.activeSelf && camera.GetComponent<TimeController> ().enabled && level.bull2.GetComponent<CharterScript> ().enabled);
		Equal (("run", "walkboy2"), (level.personwalk.animation.playing, level.person2.animation.playing));
		player.transform.position = new (3, 0, 0);
		Play (Step);
		Equal (new Vector3 (3, 5, 0), camera.position);
	}

	[Fact]
	public void IntroStopsWithoutAPauseButton ()
	{
		Stage (3);
		GameObject.FindWithTag ("pause").SetActive (false);
		Play (6.5f);
		False (level.MD.activeSelf || level.pizzaWalkChar.activeSelf);
	}

	[Fact]
	public void DestinationPaysOncePerStageLoad ()
	{
		// Read before the stage loads, since PlayerPrefs outlive loads. One load pays 100 however
		// often the destination is hit.
		int cash = PlayerPrefs.GetInt ("myCash") + 100;
		Stage (3);
		Hit (destination);
		Hit (destination);
		Equal (cash + "", player.tmCash.text);
		True (Time.timeScale == 0 && dialogs.successDialog.activeSelf && !player.controls.activeSelf);
		// A fresh load allows one more payout.
		Stage (3);
		Hit (destination);
		Equal (cash + 100, PlayerPrefs.GetInt ("myCash"));
	}

	[Fact]
	public void HittingAPersonCountsOnceInThreeSeconds ()
	{
		Stage (4);
		var person = level.personwalk;
		Hit (person);
		False (player.joystickobj.activeSelf || person.GetComponent<BoxCollider> ().enabled);
		Equal ((new Vector3 (20000, 20000, 20000), "attack", "attack1", 2.2f), (person.GetComponent<Rigidbody> ().force, person.animation.playing, player.animation.playing, player.animation ["attack1"].speed));
		Play (1);
		// Hit one second after the first, inside the three-second window, so the tally stays 1.
		Hit (level.person2);
		Play (1.75f);
		Equal (("1", "idle", false), (player.tmperson.text, player.animation.playing, player.joystickobj.activeSelf));
		// At 3.25 seconds after the first hit the joystick is back and the person is still
		// present.
		Play (0.5f);
		True (player.joystickobj.activeSelf && person.activeInHierarchy);
		// By 4.25 seconds the person is gone, and no success dialog has appeared on stage 4.
		Play (1);
		False (person.activeInHierarchy || dialogs.successDialog.activeSelf);
	}

	[Fact]
	public void StageEndsThreeSecondsAfterItsTarget ()
	{
		Stage (3);
		Hit (level.personwalk);
		// 2.75 seconds is one frame short of three.
		Play (2.75f);
		False (dialogs.successDialog.activeSelf);
		Play (0.5f);
		True (dialogs.successDialog.activeSelf && Time.timeScale == 0);
		// Setting timeScale back to 1 shows that later frames do not force it to zero again.
		Time.timeScale = 1;
		Play (Step);
		Equal (1, Time.timeScale);
	}

	[Fact]
	public void ContactsVibrateButOnTheGroundAndFailing ()
	{
		Stage (3);
		int vibrations = Handheld.vibrations;
		Hit (GameObject.FindWithTag ("ground"));
		// A wd2-tagged object with a Rigidbody, whose force the hit adds to.
		var wall = Thing ("wd2", "wd2").AddComponent<Rigidbody> ();
		Hit (wall.gameObject);
		Equal ((new Vector3 (10, 10, 10), vibrations + 1), (wall.force, Handheld.vibrations));
		Hit (level.bull1);
		True (dialogs.failedDialog.activeSelf && Time.timeScale == 0 && !player.controls.activeSelf);
	}

	[Fact]
	public void BullsLeaveAfter23Seconds ()
	{
		Stage (3);
		// 22.75 seconds is one frame before 23.
		Play (22.75f);
		True (level.bull1.activeInHierarchy);
		Play (0.5f);
		False (level.bull1.activeInHierarchy || level.bull2.activeInHierarchy);
	}
}
