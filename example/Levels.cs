/*
 * Builds each level in code by build index: 0 is the menu, 1 is the game, and any other index
 * leaves the freshly cleared scene empty. Small helpers make named, optionally parented and
 * inactive objects, and add a collider and click sound, a blank material, placeholder clips and
 * animations. Scripts are wired by assigning their public fields right after AddComponent. Because
 * Engine.LoadLevel sets loading while Build runs, no Awake or OnEnable runs until the whole level
 * exists, so every field is in place when scripts wake. Corridor, door, gift and health templates
 * are marked as prefabs, which keeps them out of the scene, and are handed to InstCTRL.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's levels, built in code as its scenes would hold them: 0 the menu, 1 the game and 2
/// the comics (empty). Art is blank and clips are short.
/// </summary>
public static class Levels
{
	public static void Build (int level)
	{
		if (level == 0) {
			Menu ();
		} else if (level == 1) {
			Game ();
		}
	}

	static void Menu ()
	{
		var buttons = Obj ("Buttons");
		// MenuCTRL is added before its buttons exist; its colls are filled at the end, once all of
		// them have been built.
		var menu = buttons.AddComponent<MenuCTRL> ();
		var play = Button ("Play", buttons);
		// 1 is the build index that Build maps to Game.
		play.AddComponent<ButtonPlay> ().curLevel = 1;
		Anim (play, "PlayPress", 0.3f);
		var hard = Button ("Hard", buttons);
		Paint (hard);
		hard.AddComponent<HardModButton> ().hardMat = new Material (Shader.Find ("Standard")) { name = "hard" };
		var sound = Button ("Sound", buttons).AddComponent<Sound_button> ();
		sound.palochka = Obj ("Stick", sound.gameObject, false);
		sound.mainSound = Sound (Obj ("Music"), "menu music");
		sound.footStep = Sound (Obj ("Steps"), "step");
		Button ("Exit", buttons).AddComponent<ButtonExit> ();
		Button ("Achievements", buttons).AddComponent<Achivments> ();
		var playGames = Button ("Play Games", buttons).AddComponent<PlayService> ();
		playGames.avatar = Obj ("Avatar", playGames.gameObject);
		Paint (playGames.avatar);
		Button ("Ads", buttons).AddComponent<UnityAds> ();
		Obj ("Analytics").AddComponent<UnityAnalyticsIntegration> ();
		Obj ("Shop").AddComponent<ShopCTRL> ();
		// The credits panel starts inactive, and the same object is given to both MenuCTRL and
		// Panel_activation.
		menu.creditsInter = Obj ("Credits panel", null, false);
		Button ("Credits", buttons).AddComponent<Panel_activation> ().panel = menu.creditsInter;
		var gifts = Button ("Gifts", buttons);
		Anim (gifts, "GiftsPress", 0.3f);
		var toggle = gifts.AddComponent<OnAndOff> ();
		toggle.on = new [] { Obj ("Gifts panel", null, false) };
		toggle.off = new [] { Obj ("Logo") };
		// Back shares toggle's two arrays in swapped roles: Gifts shows the gifts panel and hides
		// the logo, and Back shows the logo and hides the panel.
		var back = Button ("Back", toggle.on [0]).AddComponent<OnAndOff> ();
		back.on = toggle.off;
		back.off = toggle.on;
		// Tip has no parent, so it is not a child of Buttons and stays out of MenuCTRL's colls.
		Button ("Tip", null).AddComponent<ButtonOff> ();
		// Enumerating a Transform yields only its direct children, the nine buttons, each of which
		// got a Collider from Button; grandchildren such as Stick and Avatar are left out.
		menu.colls = buttons.transform.Cast<Transform> ().Select (c => c.gameObject.collider).ToArray ();
	}

	static void Game ()
	{
		// Built first, but its Awake only runs after the whole level is built, by which time the
		// fields set further down are filled.
		var inst = Obj ("InstCTRL").AddComponent<InstCTRL> ();

		var player = Obj ("Player");
		// Host finds the player by the name "Player", so the name must stay as it is.
		player.tag = "Player";
		player.transform.position = new Vector3 (0, 1, 0);
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Collider> ();
		// Both collider kinds, so Host's enter command can hand either kind to a trigger.
		player.AddComponent<Collider2D> ();
		// Idle becomes the default clip; Lift, LiftMove and Reborn are looked up by name below,
		// and First throws if a name is missing.
		Anim (player, "Idle", 0.5f, "Death", "Bum", "Reborn", "Lift", "LiftMove", "Knife", "Drel");
		Sound (player, "death music");
		var movement = player.AddComponent<Movement> ();
		// Eight angles, one for each GiftState after none.
		player.AddComponent<GiftHelper> ().angleCamX = new [] { 5f, 10, 15, 20, 25, 30, 35, 40 };
		var events = player.AddComponent<AnimationEvent2> ();
		events.sound = Clip ("reborn whoosh");
		events.sound2 = Clip ("lift ding");
		var camera = Obj ("Main Camera", player);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		camera.AddComponent<Cam_rotate_parant> ();

		var steps = Obj ("FootSteps", null, false);
		// A null clip name gives an AudioSource with no clip; FootSteps' source is later read
		// through steps.audio.
		Sound (steps, null);
		var step = steps.AddComponent<FoodStep> ();
		step.stepSound = Clip ("step");
		step.stepDelay = 0.35f;

		var soundObj = Obj ("SoundCTRL");
		Sound (soundObj, null);
		var sounds = soundObj.AddComponent<SoundCTRL> ();
		sounds.stepSource = steps.audio;
		sounds.musicSource = Sound (Obj ("Music", soundObj), "main music");
		sounds.manStep = Clip ("man step");
		sounds.cartStep = Clip ("cart step");
		sounds.horseStep = Clip ("horse step");
		sounds.manBum = Clip ("man bum");
		sounds.cartBum = Clip ("cart bum");
		sounds.horseBum = Clip ("horse bum");
		sounds.magic = Clip ("magic");
		sounds.mainMusic = Clip ("main music");
		sounds.boomboxMusic = new [] { Clip ("boombox 1"), Clip ("boombox 2") };
		sounds.might = new [] { Clip ("might 1"), Clip ("might 2") };

		var ui = Obj ("Interface");
		Obj ("Health", Obj ("Image", ui));
		ui.AddComponent<InterfaceCTRL> ().scoreText = Obj ("Score", ui).AddComponent<Text> ();

		var deathScreen = Obj ("Death screen", null, false);
		// A second object named Score. It sits under the inactive death screen, so finding "Score"
		// by name returns the interface one; use the path "Death screen/Score" for this one.
		var shown = Obj ("Score", deathScreen);
		shown.AddComponent<Text> ();
		shown.AddComponent<ShowScore> ();
		var offer = Button ("Ad offer", deathScreen);
		offer.AddComponent<Reklama> ();

		movement.speed = 10;
		movement.maxSpeed = 14;
		movement.deltaSpeed = 0.3f;
		movement.deathInterface = deathScreen;
		movement.reklama = offer;
		movement.gameInterface = ui;
		movement.liftAnim = player.animation.clips.First (c => c.name == "Lift");
		movement.liftMoveAnim = player.animation.clips.First (c => c.name == "LiftMove");
		movement.reborn = player.animation.clips.First (c => c.name == "Reborn");
		movement.footSteep = steps;

		var pause = Obj ("Pause menu");
		Obj ("Resume", pause);
		Obj ("Menu").AddComponent<Menu> ().pauseMenu = pause;

		// Inactive while the level loads, so the scripts under it stay asleep through the wake
		// pass and only wake when something activates the object.
		var startObjs = Obj ("Start objects", null, false);
		var lift = Obj ("Lift");
		Anim (lift, "LiftOpen", 1);
		Sound (lift, "lift");
		lift.AddComponent<AnimationEvent> ();
		var panel = Obj ("Panel", lift);
		Paint (panel);
		panel.AddComponent<Color_changer> ().color = new Color (0.9f, 0.8f, 0.2f);
		var start = Button ("Start", panel);
		var liftStart = start.AddComponent<Button_lift_start> ();
		liftStart.gameInterface = ui;
		liftStart.footStep = steps;
		liftStart.gameStartObjs = startObjs;
		// A second MenuCTRL whose only collider is the lift's Start button.
		panel.AddComponent<MenuCTRL> ().colls = new [] { start.collider };

		// The first set holds one straight piece; the second and third get six pieces each from
		// Set.
		inst.coridors = new [] { Corridor ("Corridor", CoridorCreator.CreateState.none, 0) };
		inst.coridors_2 = Set (" 2");
		inst.coridors_3 = Set (" 3");
		// One door template per DoorState value, in the enum's order; the same array is assigned
		// to all three fields, so the three sets share their doors.
		inst.doors = inst.doors_2 = inst.doors_3 = System.Enum.GetValues (typeof (DoorCTRL.DoorState)).Cast<DoorCTRL.DoorState> ().Select (Door).ToArray ();
		inst.colors = new [] { new Color (0.8f, 0.2f, 0.2f), new Color (0.2f, 0.6f, 0.8f), new Color (0.3f, 0.8f, 0.3f), new Color (0.9f, 0.9f, 0.9f) };
		// Paint returns its object, so the calls nest; Prefab takes the box out of the scene.
		inst.gift = Prefab (Paint (Obj ("Gift box")));
		var life = Paint (Obj ("Health point"));
		life.AddComponent<LifeTile> ();
		life.AddComponent<DestroyTimer> ();
		inst.healthPoint = Prefab (life);
		inst.gameInterface = ui;

		var creator = Obj ("Level creator", startObjs);
		creator.AddComponent<Level_creator> ().curDoors = 1;
		Button ("Counter", startObjs).AddComponent<Counter> ();
		var tutorial = Button ("Tutorial", startObjs);
		var hint = Obj ("Tutorial hint", tutorial);
		Anim (hint, "Hint", 1);
		tutorial.AddComponent<Tutorial> ().tutorialObject = hint;
		var skip = Obj ("Tutorial skip", startObjs);
		// Only a 2D collider, so Host's enter command reaches it but click fails, since Collidable
		// requires a 3D one.
		skip.AddComponent<Collider2D> ();
		var messanger = skip.AddComponent<Messanger> ();
		messanger.recipient = tutorial;
		messanger.message = "SetDone";

		var lamp = Button ("Lamp", startObjs);
		Anim (lamp, "Blink", 0.5f);
		lamp.AddComponent<Trig_animation> ();
		Paint (Obj ("Walls", startObjs)).AddComponent<Color_switcher_2> ();

		var liftEnd = Button ("Lift end", null);
		// Placed 500 units along z from the player's start at (0, 1, 0).
		liftEnd.transform.position = new Vector3 (0, 1, 500);
		liftEnd.AddComponent<LiftEnd> ();
		var liftButton = Paint (Button ("Lift button", liftEnd));
		liftButton.AddComponent<Button_lift> ();
		var switcher = liftButton.AddComponent<MaterialSwitcher> ();
		switcher._render = liftButton.renderer;
		switcher.matNew = new Material (Shader.Find ("Standard")) { name = "lit" };
	}

	/// <summary>Straight pieces at 0 to 3, the left turn at 4 and the right turn at 5.</summary>
	static GameObject[] Set (string suffix)
	{
		var straight = Corridor ("Corridor" + suffix, CoridorCreator.CreateState.none, 0);
		// The same straight template fills slots 0 to 3.
		return new [] { straight, straight, straight, straight,
			Corridor ("Left" + suffix, CoridorCreator.CreateState.left, -90),
			Corridor ("Right" + suffix, CoridorCreator.CreateState.right, 90)
		};
	}

	static GameObject Corridor (string name, CoridorCreator.CreateState state, float turn)
	{
		var piece = Paint (Obj (name));
		piece.AddComponent<ColorChanger> ().mats = new [] { piece.renderer };
		var end = Button ("End", piece);
		// The End trigger sits 11 units forward inside the piece.
		end.transform.localPosition = new Vector3 (0, 1, 11);
		end.AddComponent<CoridorCreator> ().createState = state;
		Button ("Destroy", piece).AddComponent<DestroyTrigger> ();
		if (turn != 0) {
			var turner = Button ("Turner", piece);
			// The turn decides the side: -90 puts the turner at x = -13.2, rotated -90 degrees; 90
			// puts it at x = 13.2, rotated 90 degrees.
			turner.transform.localPosition = new Vector3 (turn / 90 * 13.2f, 1, 13.4f);
			turner.transform.localRotation = Quaternion.Euler (0, turn, 0);
			turner.AddComponent<Turner> ();
		}
		return Prefab (piece);
	}

	static GameObject Door (DoorCTRL.DoorState state)
	{
		var door = Paint (Button ("Door " + state, null));
		var ctrl = door.AddComponent<DoorCTRL> ();
		ctrl.doorState = state;
		// Anim adds the first clip name first, so clips[1] is "Crush".
		ctrl.crushAnim = Anim (door, "Open", 0.5f, "Crush").clips [1];
		door.AddComponent<ColorChanger> ().mats = new [] { door.renderer };
		var changer = door.AddComponent<Material_changer> ();
		changer._render = door.renderer;
		changer._material = new Material (Shader.Find ("Standard")) { name = "door of the third set" };
		var death = Button ("Death", door).AddComponent<Death> ();
		death.damage = 40;
		// Twice doors get two leaf children that share the door's single Death.
		if (state == DoorCTRL.DoorState.twice) {
			foreach (string leaf in new [] { "Door_1", "Door_2" }) {
				var helper = Button (leaf, door).AddComponent<Door_helper> ();
				helper._death = death;
				helper._animCrush = Anim (helper.gameObject, "Leaf open", 0.5f, "Leaf crush").clips [1];
			}
		} else if (state == DoorCTRL.DoorState.zadvijka) {
			// Latch doors get an animated child with its own clip.
			ctrl.animatedGO = Obj ("Latch", door);
			Anim (ctrl.animatedGO, "Latch open", 0.3f);
		}
		return Prefab (door);
	}

	static GameObject Prefab (GameObject go)
	{
		Engine.MakePrefab (go);
		return go;
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject (name);
		if (parent != null) {
			go.transform.parent = parent.transform;
			// Setting the parent keeps the world position, so the local position is zeroed
			// afterwards to put the child at its parent's origin.
			go.transform.localPosition = Vector3.zero;
		}
		// During a load Engine.Activated does nothing, so building objects inactive wakes nothing
		// early.
		go.SetActive (active);
		return go;
	}

	/// <summary>A clickable object, with a collider and a click sound.</summary>
	static GameObject Button (string name, GameObject parent)
	{
		var go = Obj (name, parent);
		go.AddComponent<Collider> ();
		Sound (go, "click");
		return go;
	}

	static GameObject Paint (GameObject go)
	{
		go.AddComponent<Renderer> ().material = new Material (Shader.Find ("Standard")) { name = "blank" };
		return go;
	}

	static AudioClip Clip (string name)
	{
		return name == null ? null : new AudioClip { name = name };
	}

	static AudioSource Sound (GameObject go, string clip)
	{
		var source = go.AddComponent<AudioSource> ();
		source.clip = Clip (clip);
		return source;
	}

	/// <summary>An Animation whose default clip is the first, with the other clips beside it.</summary>
	static Animation Anim (GameObject go, string clip, float length, params string[] more)
	{
		var anim = go.AddComponent<Animation> ();
		foreach (string name in new [] { clip }.Concat (more)) {
			// All clips of one Animation share the same length.
			anim.AddClip (new AnimationClip { length = length }, name);
		}
		anim.clip = anim.clips [0];
		return anim;
	}
}
