/*
 * Turns text commands into simulated player input for the game and reports the shared game state
 * after each one. The constructor registers Levels.Build as the level builder, resets the static
 * quit flag and time scale, and loads level 0; all later input goes through Run. Run splits a line
 * into words, and Command maps the verb to mouse messages, touches, a key press or trigger and
 * collision messages, each followed by one or more Engine steps. Find resolves the object a
 * command names. Any exception from a command or from a game script is turned into an error line,
 * followed by the same status line a successful command gets.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Unity's part: builds the levels, steps the frames and hands the game the player's taps,
/// swipes, keys and contacts, one typed command at a time.
/// </summary>
public class Host
{
	/// <summary>
	/// Offset in pixels from the screen center that Direction gives for drag and swipe, so both
	/// gestures always span 200 pixels.
	/// </summary>
	const float swipeLength = 200;

	public Host (int? seed = null)
	{
		if (seed.HasValue) {
			UnityEngine.Random.seed = seed.Value;
		}
		// Must be assigned before LoadLevel, because Engine.LoadLevel calls buildLevel directly
		// and would otherwise have nothing to build.
		Engine.buildLevel = Levels.Build;
		// Engine.quit and Time.timeScale are static, so a game that quit or was paused by a
		// previous Host would otherwise stop this one from advancing.
		Engine.quit = false;
		Time.timeScale = 1;
		Engine.LoadLevel (0);
	}

	/// <summary>Runs one command and answers with the status line, or the error and the status line.</summary>
	public string Run (string line)
	{
		// The split runs outside the try, so an all-blank line throws out of Run itself; Program
		// skips such lines before calling.
		string[] words = line.Trim ().Split (new [] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			string shown = Command (words [0], words.Skip (1).ToArray ());
			return (shown != null ? shown + "\n" : string.Empty) + Status ();
		} catch (Exception e) {
			return "error: " + e.Message + "\n" + Status ();
		}
	}

	string Command (string verb, string[] args)
	{
		Vector3 center = new Vector3 (Screen.width / 2, Screen.height / 2, 0);
		switch (verb) {
		case "click":
			// Like OnMouseDown in Unity, a click needs an enabled 3D Collider; a press and a
			// release each step one frame, so a click costs two frames.
			GameObject clicked = Collidable (Find (Join (args, 0)));
			Input.mousePosition = center;
			Press (clicked, true);
			Press (clicked, false);
			break;
		case "drag":
			// The last word is the direction and is dropped from the name: "drag Lift button up"
			// finds "Lift button".
			GameObject dragged = Collidable (Find (Join (args, 1)));
			Input.mousePosition = center;
			Press (dragged, true);
			Input.mousePosition = center + Direction (args.Last ());
			// The button stays held at the moved position for one frame, so Update sees the drag
			// before the release.
			Input.mouseButtonHeld = true;
			Frame ();
			Press (dragged, false);
			break;
		case "swipe":
			Vector2 end = center + Direction (args [0]);
			// Three frames, one per phase: Began at the center, then Moved and Ended at the end
			// point. The touches are emptied afterwards so later frames see no finger.
			foreach (var touch in new [] { ((Vector2)center, TouchPhase.Began), (end, TouchPhase.Moved), (end, TouchPhase.Ended) }) {
				Input.touches = new [] { new Touch { fingerId = 0, position = touch.Item1, phase = touch.Item2 } };
				Frame ();
			}
			Input.touches = new Touch[0];
			break;
		case "key":
			if (args [0] != "escape") {
				throw new ArgumentException ("only the escape key is known");
			}
			Input.keysDown.Add (KeyCode.Escape);
			Frame ();
			break;
		case "enter":
			GameObject trigger = Find (Join (args, 0));
			GameObject player = Player ();
			// A trigger may carry a 3D collider, a 2D one or both; each enabled kind gets its own
			// message, carrying the player's collider of the same kind.
			bool solid = trigger.collider != null && trigger.collider.enabled;
			bool flat = trigger.GetComponent<Collider2D> () != null && trigger.GetComponent<Collider2D> ().enabled;
			if (!solid && !flat) {
				throw new InvalidOperationException (trigger.name + " has no enabled trigger");
			}
			if (solid) {
				trigger.SendMessage ("OnTriggerEnter", player.collider, SendMessageOptions.DontRequireReceiver);
			}
			if (flat) {
				trigger.SendMessage ("OnTriggerEnter2D", player.GetComponent<Collider2D> (), SendMessageOptions.DontRequireReceiver);
			}
			Frame ();
			break;
		case "hit":
			Collidable (Find (Join (args, 0))).SendMessage ("OnCollisionEnter", new Collision { transform = Player ().transform }, SendMessageOptions.DontRequireReceiver);
			Frame ();
			break;
		case "send":
			// The last word is the method name; the default RequireReceiver option makes a method
			// no script has throw.
			Find (Join (args, 1)).SendMessage (args.Last ());
			Frame ();
			break;
		case "wait":
			// Seconds become frames: "wait 1" gives 1 / 0.02 = 50 frames, and "wait 0.001" rounds
			// to 0 and is raised to 1. The loop ends early once a script sets Engine.quit.
			int frames = Math.Max (1, (int)Math.Round (float.Parse (args [0], CultureInfo.InvariantCulture) / Engine.frameTime));
			for (int i = 0; i < frames && !Engine.quit; i++) {
				Frame ();
			}
			break;
		case "show":
			// The listing is taken before the frame, so it shows the objects as they were when the
			// command arrived.
			string list = Show ();
			Frame ();
			return list;
		default:
			throw new ArgumentException ("unknown command " + verb);
		}
		return null;
	}

	static string Join (string[] args, int dropped)
	{
		// Drops the last dropped words: ["Door", "twice", "up"] with 1 dropped gives "Door twice".
		return string.Join (" ", args.Take (args.Length - dropped));
	}

	static Vector3 Direction (string word)
	{
		switch (word) {
		case "up":
			return new Vector3 (0, swipeLength, 0);
		case "down":
			return new Vector3 (0, -swipeLength, 0);
		case "left":
			return new Vector3 (-swipeLength, 0, 0);
		case "right":
			return new Vector3 (swipeLength, 0, 0);
		}
		throw new ArgumentException ("no direction " + word);
	}

	/// <summary>A mouse press or release on the object, then a frame.</summary>
	static void Press (GameObject go, bool down)
	{
		Input.mouseButtonHeld = down;
		go.SendMessage (down ? "OnMouseDown" : "OnMouseUp", null, SendMessageOptions.DontRequireReceiver);
		Frame ();
	}

	static void Frame ()
	{
		Engine.Step ();
		// Cleared after the step, so a key counts as pressed for exactly one frame.
		Input.keysDown.Clear ();
	}

	static GameObject Collidable (GameObject go)
	{
		var c = go.GetComponent<Collider> ();
		if (c == null || !c.enabled) {
			throw new InvalidOperationException (go.name + " has no enabled collider");
		}
		return go;
	}

	static GameObject Player ()
	{
		return GameObject.Find ("Player") ?? throw new InvalidOperationException ("no Player in this level");
	}

	static string Path (GameObject go)
	{
		Transform parent = go.transform.parent;
		// Builds the full name from the root down, for example "Lift/Panel/Start".
		return parent == null ? go.name : Path (parent.gameObject) + "/" + go.name;
	}

	/// <summary>The first active object of that name, path or end of path, or #number.</summary>
	public static GameObject Find (string name)
	{
		// The tests are tried on each active object in scene order, and the first object passing
		// any of them wins, so an earlier object matching only by path end beats a later one with
		// the exact name. "#12" matches instance id 12.
		GameObject found = Engine.Objects.Where (g => g.activeInHierarchy).FirstOrDefault (g => name == "#" + g.GetInstanceID () || g.name == name || Path (g) == name || Path (g).EndsWith ("/" + name));
		return found ?? throw new ArgumentException ("no active object " + name);
	}

	string Show ()
	{
		var text = new StringBuilder ();
		foreach (var go in Engine.Objects.Where (g => g.activeInHierarchy)) {
			DoorCTRL door = go.GetComponent<DoorCTRL> ();
			text.Append ("#" + go.GetInstanceID () + " " + Path (go));
			// Door rows end in, for example, "[twice door 3]", or in "[twice door 3, done]" once
			// the DoorCTRL is disabled.
			text.AppendLine (door == null ? string.Empty : " [" + door.doorState + " door " + door.number + (door.enabled ? "]" : ", done]"));
		}
		return text.ToString ().TrimEnd ();
	}

	public string Status ()
	{
		// Outside the game level there is no Movement, and the stub's bool operator also treats a
		// destroyed one as absent, so the hero's fields print as "-".
		Movement hero = Movement.mov;
		return string.Format (CultureInfo.InvariantCulture,
			"level {0} | score {1} | best {2} | health {3} | speed {4} | state {5} | doors {6} | pause {7} | timeScale {8}",
			Application.loadedLevel, InstCTRL.score, PlayerPrefs.GetInt ("BestScore"), hero ? hero.health + string.Empty : "-",
			hero ? hero.speed.ToString ("0.##", CultureInfo.InvariantCulture) : "-", hero ? Movement.playerState + string.Empty : "-",
			InstCTRL.curOpenedDoors, InstCTRL.pause, Time.timeScale);
	}
}
