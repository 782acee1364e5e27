// The player's part, in place of the Unity player: builds the five scenes in code, runs the loop
// in game time on the engine stand-in and reads typed commands, one a line.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Player {
	/// <summary>
	/// Length of one step in seconds; "wait 2" runs Math.Round(2 / 0.02) = 100 steps, and after
	/// step n Time.time reads n * 0.02.
	/// </summary>
	const float step = 0.02f;
	static int steps;
	static string scene;
	/// <summary>
	/// Maps each clickable name of the loaded scene to its object and the script that handles it;
	/// Load replaces the map on every scene change, so names from an unloaded scene are refused.
	/// </summary>
	static Dictionary<string, (GameObject button, MonoBehaviour target)> buttons;
	/// <summary>
	/// Object's == treats destroyed objects as null, so once the Main scene is unloaded camera
	/// tests as null again and Show drops the camera and music lines.
	/// </summary>
	static GameObject camera;
	static AudioSource music;

	public static void Main () {
		// These statics outlive a run, so resetting the step count and the quit flag lets Main run
		// again in the same process, as the tests do.
		steps = 0;
		Application.quit = false;
		Time.deltaTime = step;
		// Index 0 of this order is Menu, so the LoadScene(0) call below requests the Menu scene.
		SceneManager.build = new[] { "Menu", "Main", "HowToUseIt", "Credits", "Info" };
		// LoadScene only records the request; the Load call right after it builds the scene and
		// sends Awake and Start.
		SceneManager.LoadScene (0);
		Load ();
		// Prints screen 0 before any command is read.
		Show ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Command (line.Trim ());
			if (Application.quit) {
				// A quitting command returns before Show, so its Quit line is the last thing
				// printed.
				return;
			}
			Show ();
		}
	}

	// A button's name clicks it and "key NAME" holds that key, each for one step; "wait N" runs N seconds.
	static void Command (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		// The step count is rounded: "wait 13.5" runs 675 steps. The loop stops early once a
		// script calls Application.Quit, and a zero or negative time runs no step.
		if (words.Length == 2 && words[0] == "wait" && float.TryParse (words[1], out float seconds)) {
			for (int i = 0; i < Math.Round (seconds / step) && !Application.quit; i++) {
				Step ();
			}
		} else if (words.Length == 2 && words[0] == "key" && Enum.TryParse (words[1], out KeyCode key)) {
			Input.held = key;
			Step ();
			Input.held = null;
		} else if (buttons.TryGetValue (line, out var clicked) && clicked.button.activeInHierarchy) {
			clicked.target.Send (line);
			Step ();
		} else {
			// Unknown words, bad numbers and hidden buttons all end here, and no step runs.
			Console.WriteLine ("Refused: no " + line + " on this screen");
		}
	}

	static void Step () {
		// Time advances first, so Invoke calls due at the new time run in this step. At step 1
		// Time.time is 0.02.
		Time.time = ++steps * step;
		Send ("FixedUpdate");
		MonoBehaviour.RunInvokes ();
		Send ("Update");
		Input.before = Input.held;
		// A scene asked for during this step is swapped in at its end, so the next Show prints the
		// new scene.
		Load ();
	}

	static void Send (string message) {
		// ToList takes a snapshot of the behaviours, so objects created while messages run are
		// left out of the current pass.
		foreach (MonoBehaviour behaviour in GameObject.scene.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ()) {
			behaviour.Send (message);
		}
	}

	// Replaces the loaded scene with the one asked for, if any.
	static void Load () {
		if (SceneManager.requested == null) {
			return;
		}
		scene = SceneManager.requested;
		SceneManager.requested = null;
		foreach (GameObject o in GameObject.scene) {
			// Marking the objects destroyed makes stale references compare equal to null, and
			// RunInvokes drops calls queued on them.
			o.destroyed = true;
			o.components.ForEach (c => c.destroyed = true);
		}
		GameObject.scene.Clear ();
		buttons = new Dictionary<string, (GameObject, MonoBehaviour)> ();
		Build ();
		// Every new object gets Awake before any of them gets Start.
		Send ("Awake");
		Send ("Start");
	}

	static void Build () {
		if (scene == "Menu") {
			GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
			foreach (string name in new[] { "StartGame", "StartTreMin", "StartDieciMin", "StartTrentaMin", "GoHowToUseIt", "GoCredits", "GoRallaNex", "GoBack" }) {
				Button (name, manager, null);
			}
		} else if (scene == "HowToUseIt") {
			HowToUseItScript howToUseIt = new GameObject ("HowToUseIt").AddComponent<HowToUseItScript> ();
			howToUseIt.howToUseItTxt = new GameObject ("Text").AddComponent<Text> ();
			Button ("BackHome", howToUseIt, null);
			Button ("GoRallaNex", howToUseIt, null);
		} else if (scene == "Credits") {
			Credits credits = new GameObject ("Credits").AddComponent<Credits> ();
			credits.howToUseItTxt = new GameObject ("Text").AddComponent<Text> ();
			Button ("BackHome", credits, null);
			Button ("GoPrivacy", credits, null);
		} else if (scene == "Info") {
			InfoSript info = new GameObject ("Info").AddComponent<InfoSript> ();
			Button ("BackHome", info, null);
			Button ("GoRallaNex", info, null);
			Button ("GoPrivacy", info, null);
		} else if (scene == "Main") {
			GameObject eye = new GameObject ("Occhio");
			eye.tag = "Occhio";
			camera = new GameObject ("Camera");
			camera.transform.position = new Vector3 (0f, 0f, -18f);
			Move move = camera.AddComponent<Move> ();
			move.occhio = eye;
			move.canvasTotale = new GameObject ("Canvas");
			// The texts hang under the canvas object, so hiding the canvas hides them along with
			// the two buttons parented to it.
			foreach (string name in new[] { "TestoIniziale", "TestoVelocity", "TestoSecondi", "TestoDistanza" }) {
				GameObject text = new GameObject (name);
				text.transform.parent = move.canvasTotale.transform;
				text.AddComponent<Text> ();
			}
			move.bottoneAvanti = Button ("BottoneAvanti", move, move.canvasTotale);
			move.bottoneIndietro = Button ("BottoneIndietro", move, move.canvasTotale);
			music = new GameObject ("MusicManager").AddComponent<AudioSource> ();
			music.gameObject.AddComponent<MusicManagerScript> ().ajnaMusic = new AudioClip ();
		}
	}

	static GameObject Button (string name, MonoBehaviour target, GameObject canvas) {
		GameObject button = new GameObject (name);
		button.transform.parent = canvas?.transform;
		// A second button with the same name replaces the first in the map. A null canvas leaves
		// the button at the root.
		buttons[name] = (button, target);
		return button;
	}

	// Prints what the screen shows: the visible texts and buttons, the camera, the music and the sleep timeout.
	static void Show () {
		Console.WriteLine ("== " + scene);
		foreach (GameObject o in GameObject.scene.Where (o => o.activeInHierarchy)) {
			Text text = o.GetComponent<Text> ();
			// Fully transparent and empty texts are skipped. When rich text is on, tags are
			// stripped, so "<b>Hi</b>" prints as "Hi".
			if (text != null && text.color.a > 0f && text.text != "") {
				Console.WriteLine (text.supportRichText ? Regex.Replace (text.text, "<[^>]*>", "") : text.text);
			}
		}
		Console.WriteLine ("Buttons: " + string.Join (" ", buttons.Where (b => b.Value.button.activeInHierarchy).Select (b => b.Key)));
		if (camera != null) {
			Vector3 p = camera.transform.position;
			// The "0.###" format keeps at most three decimals, so -17.5880 prints as -17.588.
			Console.WriteLine ("Camera: (" + p.x.ToString ("0.###") + ", " + p.y.ToString ("0.###") + ", " + p.z.ToString ("0.###") + ")");
			Console.WriteLine ("Music: " + (music.isPlaying ? "playing at volume " + music.volume.ToString ("0.##") : "silent"));
		}
		Console.WriteLine ("Sleep timeout: " + (Screen.sleepTimeout == SleepTimeout.NeverSleep ? "never sleep" : "system setting"));
	}
}
