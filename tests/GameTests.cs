/*
 * Runs the game through a Host that takes one text command at a time (click, wait, enter, hit,
 * swipe, drag, send, key) and answers it, and checks the results in static fields, PlayerPrefs and
 * the captured console. The assembly attribute keeps tests from running at once, because
 * Console.SetOut and the Engine statics are shared by the whole process. The helpers build on each
 * other: Game loads level 1, Run also presses the lift's Start, Lay forces the next door's state
 * and passes an End trigger, and Die repeats a Death hit on three new doors.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Drives the levels that example/ builds with its commands. The game keeps its state in statics,
/// so each test starts from the menu with clean PlayerPrefs and no hard mode.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Receives all console writes of one test, including the stub's [sound] and [anim] lines,
	/// which tests search with Contains.
	/// </summary>
	readonly StringWriter output = new StringWriter ();
	readonly Host host;

	public GameTests ()
	{
		// Replaced in each constructor, so a test's output holds only what was written during that
		// test.
		Console.SetOut (output);
		// DeleteAll also saves at once, so the prefs file under local application data is
		// rewritten empty as well.
		PlayerPrefs.DeleteAll ();
		HardModButton.isHard = 0;
		GooglePlayConnection.state = GPConnectionState.STATE_DISCONNECTED;
		// Built after the resets above, so the scene it starts from sees cleared prefs, no hard
		// mode and no Play Games connection.
		host = new Host (7);
	}

	/// <summary>
	/// Runs the commands in order and fails at the first answer that starts with "error", giving
	/// the command and the answer as the message; tests that expect an error call host.Run directly
	/// instead.
	/// </summary>
	void Do (params string[] commands)
	{
		foreach (string command in commands) {
			string answer = host.Run (command);
			Assert.False (answer.StartsWith ("error"), command + ": " + answer);
		}
	}

	static GameObject Find (string name) { return Host.Find (name); }
	static Movement Hero { get { return Movement.mov; } }

	/// <summary>Loads the game level, with a held gift and the first door of one state.</summary>
	void Game (int gift = 0, DoorCTRL.DoorState? first = null)
	{
		// Stored before Play is clicked. The 0.3 s wait is the smallest the menu test shows to be
		// enough: level 1 is loaded after 0.3 s, not after 0.2.
		PlayerPrefs.SetInt ("Gift", gift);
		Do ("click Play", "wait 0.3");
		if (first.HasValue) {
			NextDoors (first.Value);
		}
	}

	/// <summary>Starts the run from the lift.</summary>
	void Run (int gift = 0, DoorCTRL.DoorState first = DoorCTRL.DoorState.swipeUp)
	{
		Game (gift, first);
		// One second is needed: at 0.9 s the lift test still finds the hero disabled and no
		// Interface.
		Do ("click Start", "wait 1");
	}

	static void NextDoors (DoorCTRL.DoorState state)
	{
		// Joins both door arrays, keeps the first door of the wanted state and makes it the only
		// choice, so the next laid door has that state. If no door matches, doors becomes empty.
		InstCTRL.inst.doors = InstCTRL.inst.doors.Concat (InstCTRL.inst.doors_2).Where (d => d.GetComponent<DoorCTRL> ().doorState == state).Take (1).ToArray ();
	}

	/// <summary>Passes the first piece's end trigger and answers the new door.</summary>
	DoorCTRL Lay (DoorCTRL.DoorState state)
	{
		NextDoors (state);
		Do ("enter End");
		// Returns the DoorCTRL on the last object in Engine.Objects that has one.
		return Engine.Objects.Last (g => g.GetComponent<DoorCTRL> () != null).GetComponent<DoorCTRL> ();
	}

	/// <summary>
	/// An id command picks one object where several share a name, such as the Death child of each
	/// door.
	/// </summary>
	string Id (Component c) { return "#" + c.gameObject.GetInstanceID (); }

	void Die ()
	{
		for (int i = 0; i < 3; i++) {
			// Each hit targets the Death child of a newly laid click door by id, so the three hits
			// land on three different doors.
			Do ("hit " + Id (Lay (DoorCTRL.DoorState.click).transform.Find ("Death")));
		}
	}

	[Fact]
	public void MenuPlayLoadsTheGameAfterItsClip ()
	{
		Do ("click Play", "wait 0.2");
		// At 0.2 s the menu's clip is still playing; the level changes between 0.2 and 0.3 s.
		Assert.Equal (0, Application.loadedLevel);
		Do ("wait 0.1");
		Assert.Equal (1, Application.loadedLevel);
	}

	[Fact]
	public void HardModeTogglesAndSpeedsTheRunUp ()
	{
		Do ("click Hard");
		Assert.Equal (2.5f, HardModButton.isHard);
		Assert.Equal (Color.red, Find ("Hard").renderer.material.color);
		Do ("click Hard");
		Assert.Equal (0, HardModButton.isHard);
		Assert.Equal (Color.green, Find ("Hard").renderer.material.color);
		// The third click turns hard mode on again before the run, where it gives a top speed of
		// 16.5 and a step of 0.55, against 12 and 0.23 for the cup gift.
		Do ("click Hard");
		Run ();
		Assert.Equal (16.5f, Hero.maxSpeed);
		Assert.Equal (0.55f, Hero.deltaSpeed, 4);
	}

	[Fact]
	public void SoundButtonSwitchesMusicAndSteps ()
	{
		Do ("click Sound");
		Assert.False (Find ("Music").audio.enabled || Find ("Steps").audio.enabled);
		Do ("click Sound");
		Assert.True (Find ("Music").audio.enabled && Find ("Steps").audio.enabled);
	}

	[Fact]
	public void ExitSchedulesOneReminderAndQuits ()
	{
		// Two clicks still give a single reminder, and quitting comes only after 1.4 s in all: not
		// at 1.2 s.
		Do ("click Exit", "click Exit", "wait 1.2");
		var reminder = Assert.Single (SA_Singleton<AndroidNotificationManager>.instance.scheduled);
		Assert.Equal (3600, reminder.seconds);
		Assert.False (Engine.quit);
		Do ("wait 0.2");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void PlayGamesConnectsShowsAchievementsAndTheAvatar ()
	{
		Do ("click Play Games");
		Assert.Equal (GPConnectionState.STATE_CONNECTED, GooglePlayConnection.state);
		Assert.Contains ("achievements shown", output.ToString ());
		// Assert.Same shows that the avatar's texture object itself reaches the material; the
		// stub's material copy keeps the texture reference.
		Assert.Same (SA_Singleton<GooglePlayManager>.instance.player.icon, Find ("Avatar").renderer.material.mainTexture);
	}

	[Fact]
	public void MenuPanels ()
	{
		Do ("click Credits");
		Assert.True (Find ("Credits panel").activeInHierarchy);
		// While the Credits panel is open the Play button cannot be clicked, so the host answers
		// with an error.
		Assert.StartsWith ("error", host.Run ("click Play"));
		Do ("send Buttons OffCredits", "click Gifts", "click Tip", "wait 0.5");
		Assert.False (GameObject.Find ("Credits panel") || GameObject.Find ("Logo") || GameObject.Find ("Tip"));
		Assert.True (Find ("Gifts panel").activeInHierarchy);
		Assert.True (Find ("Play").collider.enabled);
		Do ("click Back", "wait 0.1");
		Assert.True (Find ("Logo").activeInHierarchy);
	}

	[Fact]
	public void AdsAndAnalyticsStartInTheMenu ()
	{
		Do ("click Ads");
		string said = output.ToString ();
		Assert.Contains ("[analytics] started", said);
		Assert.Contains ("[push] device registered", said);
		Assert.Contains ("[ads] ad shown", said);
	}

	[Fact]
	public void TheLiftStartsTheRun ()
	{
		Game ();
		Do ("click Start", "wait 0.9");
		Assert.False (Hero.enabled || GameObject.Find ("Interface"));
		Do ("wait 0.1");
		Assert.True (Hero.enabled && Find ("Interface") && Find ("FootSteps"));
		Assert.Contains ("[anim] Player: Idle", output.ToString ());
	}

	[Fact]
	public void TheHeroRunsFasterWithEachPieceUpToTheTop ()
	{
		Run ();
		float z = Hero.transform.position.z;
		Do ("wait 1");
		// One second of running moves the hero 10 units along z, which is the starting speed;
		// precision 1 allows for the frame steps.
		Assert.Equal (z + 10, Hero.transform.position.z, 1);
		for (int i = 0; i < 20; i++) {
			Do ("enter End");
		}
		Assert.Equal (14.2f, Hero.speed, 3);
	}

	[Fact]
	public void PassingAnEndLaysTheNextPieceOfTheSetTheDoorsChoose ()
	{
		Run ();
		DoorCTRL door = Lay (DoorCTRL.DoorState.swipeUp);
		Assert.Equal (1, door.number);
		Assert.Contains (door.renderer.material.color, InstCTRL.wallsColors);
		Assert.Equal (door.transform.parent.renderer.material.color, door.renderer.material.color);
		InstCTRL.curOpenedDoors = 35;
		// 35 opened doors switch the laid pieces to the second set and 80 to the third, seen in
		// the clone names ending " 2(Clone)" and " 3(Clone)".
		Assert.EndsWith (" 2(Clone)", Lay (DoorCTRL.DoorState.swipeUp).transform.parent.name);
		InstCTRL.curOpenedDoors = 80;
		Assert.EndsWith (" 3(Clone)", Lay (DoorCTRL.DoorState.swipeUp).transform.parent.name);
		InstCTRL.curOpenedDoors = 0;
		// With the count back at 0, six copies of the fifth piece of the second set fill the first
		// set, so the next piece is that one whatever index is drawn.
		InstCTRL.inst.coridors = Enumerable.Repeat (InstCTRL.inst.coridors_2 [4], 6).ToArray ();
		Lay (DoorCTRL.DoorState.swipeUp);
		Do ("enter Left 2(Clone)/End");
		// 270 degrees about y, read back through eulerAngles, which gives angles in 0 to 360.
		Assert.Equal (270, Engine.Objects.Last (g => g.name == "Left 2(Clone)").transform.rotation.eulerAngles.y, 3);
	}

	[Fact]
	public void DoorsOpenBySwipeDragTapBothLeavesAndLatchOnce ()
	{
		Run ();
		DoorCTRL second = Lay (DoorCTRL.DoorState.swipeUp);
		// A tap above the middle, then a swipe up from the middle.
		foreach (TouchPhase phase in new [] { TouchPhase.Began, TouchPhase.Ended }) {
			Input.touches = new [] { new Touch { position = new Vector2 (540, 1800), phase = phase } };
			// One Engine.Step per phase, so the game sees Began and Ended on separate frames;
			// after this tap and the swipe below, score is 1.
			Engine.Step ();
		}
		Do ("swipe up");
		Assert.Equal (1, InstCTRL.score);
		Assert.True (second.enabled);
		Do ("swipe up", "swipe up");
		Assert.False (second.enabled);
		Do ("drag " + Id (Lay (DoorCTRL.DoorState.swipeLeft)) + " right");
		Do ("click " + Id (Lay (DoorCTRL.DoorState.click)));
		DoorCTRL twice = Lay (DoorCTRL.DoorState.twice);
		Do ("click " + Id (twice.transform.Find ("Door_1")), "click " + Id (twice.transform.Find ("Door_2")));
		Assert.False (twice.transform.Find ("Death").gameObject.activeSelf);
		DoorCTRL latch = Lay (DoorCTRL.DoorState.zadvijka);
		Do ("click " + Id (latch), "drag " + Id (latch) + " left");
		// Score 5 counts the two swipe-up doors, the left drag, the click and the double door; the
		// latch adds nothing after a click and a drag.
		Assert.Equal (5, InstCTRL.score);
		Do ("click " + Id (latch));
		// The latch counts only on its third action, a second click.
		Assert.Equal (6, InstCTRL.score);
		Assert.Equal ("6", Find ("Interface/Score").GetComponent<Text> ().text);
	}

	[Fact]
	public void AHitCostsHealthCrushesTheDoorAndPassesSwipesOn ()
	{
		Run ();
		DoorCTRL second = Lay (DoorCTRL.DoorState.swipeUp);
		Do ("hit Death");
		Assert.Equal (60, Hero.health);
		Assert.Contains ("Crush", output.ToString ());
		// The bar's x scale follows health: 60 gives 0.6.
		Assert.Equal (0.6f, Find ("Health").transform.localScale.x, 3);
		Do ("swipe up");
		// After the crush, a single swipe goes on to the second door and opens it.
		Assert.False (second.enabled);
	}

	[Fact]
	public void DeathKeepsTheBestScoresAndOffersTheAd ()
	{
		Run ();
		Do ("swipe up");
		Die ();
		Assert.Equal (Movement.PlayerState.death, Movement.playerState);
		Assert.Equal (1, PlayerPrefs.GetInt ("BestScore"));
		Assert.Equal (1, PlayerPrefs.GetInt ("BestScoreMan"));
		Assert.Equal ("1", Find ("Death screen/Score").GetComponent<Text> ().text);
		Assert.True (Find ("Ad offer").activeInHierarchy);
	}

	[Fact]
	public void TheAdRevivesTheHeroOnce ()
	{
		Run ();
		Die ();
		Hero.speed = 19;
		// Speed and height are pushed away from normal so the revive's reset to speed 13, height 1
		// and health 45 shows.
		Hero.transform.position += Vector3.up * 2;
		Do ("click Ad offer", "wait 0.5");
		Assert.Equal (Movement.PlayerState.alive, Movement.playerState);
		Assert.Equal (45, Hero.health);
		Assert.Equal (1, Hero.transform.position.y, 3);
		Assert.Equal (13, Hero.speed, 3);
		Assert.True (Find ("Interface").activeInHierarchy);
		// The revive undoes any slowdown of time during death.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void EscapePausesResumesAndReloads ()
	{
		Run ();
		Do ("key escape");
		Assert.True (InstCTRL.pause && Find ("Pause menu").activeInHierarchy);
		Assert.Equal (0, Time.timeScale);
		Do ("send Menu ResumeGame");
		Assert.False (InstCTRL.pause || GameObject.Find ("Pause menu"));
		Do ("key escape", "key escape");
		// Run counts as play 1 and the reload made by the second Escape counts as play 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("CurTimesPlay"));
		Assert.True (Find ("Lift/Panel/Start").collider.enabled);
	}

	[Fact]
	public void ATurnPutsTheHeroOnItsHeading ()
	{
		Run ();
		InstCTRL.curOpenedDoors = 35;
		InstCTRL.inst.coridors_2 = Enumerable.Repeat (InstCTRL.inst.coridors_2 [4], 6).ToArray ();
		Lay (DoorCTRL.DoorState.swipeUp);
		Do ("enter Left 2(Clone)/Turner");
		// The turner puts the whole velocity on -x at the hero's own speed, with none left on z.
		Assert.Equal (-Hero.speed, Hero.rigidbody.velocity.x, 3);
		Assert.Equal (0, Hero.rigidbody.velocity.z, 3);
	}

	[Fact]
	public void TheTutorialStopsTheHeroOnTheFirstPlays ()
	{
		Run ();
		Do ("enter Tutorial");
		Assert.False (Hero.enabled);
		Assert.True (Find ("Tutorial hint").activeInHierarchy);
		Do ("send Tutorial SetDone");
		Assert.True (Hero.enabled);
		// With the count raised to 4 before the reload, the next run's Tutorial trigger no longer
		// stops the hero.
		PlayerPrefs.SetInt ("CurTimesPlay", 4);
		Do ("key escape", "key escape", "click Start", "wait 1", "enter Tutorial");
		Assert.True (Hero.enabled);
	}

	[Fact]
	public void TheLiftAtTheEndRidesUpToTheComics ()
	{
		Run ();
		Do ("enter Lift end");
		Assert.Equal (Movement.PlayerState.end, Movement.playerState);
		Assert.True (Hero.rigidbody.isKinematic);
		Do ("click Lift button", "wait 2.9");
		Assert.Contains ("[anim] Player: LiftMove", output.ToString ());
		// During the ride the lift button answers with an error, so it can be pressed only once.
		Assert.StartsWith ("error", host.Run ("click Lift button"));
		Do ("wait 0.1");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void Md5SumGivesTheKnownDigest ()
	{
		// The well-known MD5 digest of "abc", as lowercase hex.
		Assert.Equal ("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum ("abc"));
	}

	[Fact]
	public void TheHorseTakesLessDamageAndSoundsLikeAHorse ()
	{
		Run ((int)GiftHelper.GiftState.horse);
		Do ("hit Death");
		// 74 health after one hit, against 60 without a gift.
		Assert.Equal (74, Hero.health);
		Assert.Contains ("horse bum", output.ToString ());
	}

	[Fact]
	public void TheCupSetsItsOwnSpeeds ()
	{
		Run ((int)GiftHelper.GiftState.cup);
		Assert.Equal (12, Hero.maxSpeed);
		Assert.Equal (0.23f, Hero.deltaSpeed, 4);
	}

	[Fact]
	public void TheKnifeOpensALatchByTap ()
	{
		Run ((int)GiftHelper.GiftState.knife, DoorCTRL.DoorState.zadvijka);
		Do ("click Door zadvijka(Clone)");
		Assert.Contains ("[anim] Player: Knife", output.ToString ());
		Assert.Contains ("might", output.ToString ());
		Do ("click Door zadvijka(Clone)");
		// With the knife a latch opens on the second tap, where it needs three actions without it.
		Assert.Equal (1, InstCTRL.score);
	}

	[Fact]
	public void LightningSwitchesTheWallsShader ()
	{
		Run ((int)GiftHelper.GiftState.lightning);
		// The stub's Shader.Find keeps the requested name, so the name read here is the one the
		// game asked for.
		Assert.Equal ("Diffuse", Lay (DoorCTRL.DoorState.swipeUp).renderer.material.shader.name);
	}

	[Fact]
	public void TheBoomboxPlaysLouderMusic ()
	{
		Run ((int)GiftHelper.GiftState.boombox);
		Assert.StartsWith ("boombox", Find ("SoundCTRL/Music").audio.clip.name);
		Assert.Equal (0.65f, Find ("SoundCTRL/Music").audio.volume);
	}

	[Fact]
	public void TheCameraTurnsToTheGiftsAngle ()
	{
		Run ((int)GiftHelper.GiftState.knife);
		Do ("wait 0.1");
		// Assert.Equal goes through Quaternion.Equals, which in the stub compares by dot product
		// within 1e-6, so tiny float differences still pass.
		Assert.Equal (Quaternion.Euler (20, 0, 0), Find ("Main Camera").transform.localRotation);
	}

	[Fact]
	public void AHitSlowsTheHeroDownToItsStartSpeedAtMost ()
	{
		Run ();
		for (int i = 0; i < 7; i++) {
			Do ("enter End");
		}
		Do ("hit Death");
		// Seven pieces, then a hit, leave a speed of 10.3; the next hit cannot push it below the
		// starting 10.
		Assert.Equal (10.3f, Hero.speed, 3);
		Lay (DoorCTRL.DoorState.swipeUp);
		Do ("hit " + Id (Engine.Objects.Last (g => g.name == "Death").transform));
		Assert.Equal (10, Hero.speed, 3);
	}

	[Fact]
	public void ASecondDeathOffersNoAd ()
	{
		Run ();
		Die ();
		Do ("click Ad offer", "wait 0.5");
		// Revived from near starting speed, the hero runs at 10, where a speed of 19 gave 13.
		Assert.Equal (10, Hero.speed, 3);
		Die ();
		Assert.Equal (Movement.PlayerState.death, Movement.playerState);
		Assert.False (GameObject.Find ("Ad offer"));
	}

	[Fact]
	public void EscapeDoesNothingOnceTheHeroIsDead ()
	{
		Run ();
		Die ();
		Do ("key escape");
		Assert.False (InstCTRL.pause || GameObject.Find ("Pause menu"));
	}

	[Fact]
	public void ADoubleDoorWithAnOpenLeafDoesHalfDamage ()
	{
		Run (0, DoorCTRL.DoorState.twice);
		Do ("click Door_1", "hit Death");
		// With one leaf already open the hit costs 20 health, half the 40 of a full hit that
		// leaves 60.
		Assert.Equal (80, Hero.health);
	}
}
