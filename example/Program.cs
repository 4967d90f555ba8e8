// The host's part, which Unity plays in the built game: it builds the two scenes, clicks the buttons,
// moves the mouse, presses keys, runs the frames and prints what the screen would show. One command a
// line from standard input: wait SECONDS, click BUTTON, hold BUTTON SECONDS, key KEY, mouse X.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Builders register each clickable object of the current scene in buttons, Execute turns a command
/// into clicks, key presses, mouse moves and frames, and Show reads the live objects back into
/// text.
/// </summary>
public static class Program {

	public static string scene;
	/// <summary>
	/// Set by the quitting handler; Main stops reading once it is true, and Start clears it.
	/// </summary>
	public static bool quit;
	/// <summary>
	/// Keyed by the object's name, so command names match GameObject names; Begin clears it
	/// whenever a scene is built, so only the current scene's buttons can be clicked.
	/// </summary>
	static readonly Dictionary<string, (GameObject button, Action onClick)> buttons = new Dictionary<string, (GameObject, Action)> ();

	static Program () {
		Application.quitting += () => quit = true;
	}

	public static void Main () {
		Start ();
		Console.Write (Show ());
		string line;
		// Blank lines are skipped without a frame or a screen; end of input or a quit request ends
		// the loop.
		while (!quit && (line = Console.ReadLine ()) != null) {
			if (line.Trim () != "") {
				Console.WriteLine ("> " + line.Trim ());
				Execute (line);
				Console.Write (Show ());
			}
		}
	}

	// Starts the game as a built game starts, on its first scene.
	public static void Start () {
		// These statics outlive a scene, so each start resets them; 512 is a mouse x at which the
		// camera tests see no scrolling.
		quit = false;
		Time.timeScale = 1;
		AudioListener.pause = false;
		Input.mousePosition = new Vector3 (512, 0, 0);
		// Builders must be registered before LoadScene, which builds a scene by looking its name
		// up among them.
		Engine.scenes ["Menu"] = BuildMenu;
		Engine.scenes ["Game"] = BuildGame;
		SceneManager.LoadScene ("Menu");
	}

	public static void Execute (string line) {
		// Words are split on single spaces and rest is everything after the command word, so
		// "click Scroll Right" names the button "Scroll Right"; a missing or non-numeric number
		// makes float.Parse throw.
		string[] words = line.Trim ().Split (' ');
		string rest = string.Join (" ", words, 1, words.Length - 1);
		switch (words [0]) {
		case "wait":
			Hold (null, Number (rest));
			break;
		case "click":
			Click (rest);
			Engine.RunFrame ();
			break;
		case "hold":
			// The last word is the duration and the words between are the button: "hold Scroll
			// Left Fast 2" clicks "Scroll Left Fast" before each of 100 frames.
			Hold (string.Join (" ", words, 1, words.Length - 2), Number (words [words.Length - 1]));
			break;
		case "key":
			Engine.Press (rest);
			Engine.RunFrame ();
			break;
		case "mouse":
			Input.mousePosition = new Vector3 (Number (rest), 0, 0);
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	// Runs frames for that long, clicking the button (if any) before each.
	static void Hold (string button, float seconds) {
		// One frame per 0.02 s, the frame length at timeScale 1, rounded: 1 s gives 50 frames, 0.5
		// gives 25; the count ignores timeScale, so while paused the frames still run but game
		// time doesn't advance.
		for (int i = 0; i < Math.Round (seconds / 0.02); i++) {
			if (button != null) {
				Click (button);
			}
			Engine.RunFrame ();
		}
	}

	// A button whose object is hidden can't be clicked.
	static void Click (string name) {
		// A missing name and an inactive object both just print; a click command still runs its
		// frame afterwards.
		if (buttons.TryGetValue (name, out var b) && b.button.activeInHierarchy) {
			b.onClick ();
		} else {
			Console.WriteLine ("no button to click: " + name);
		}
	}

	public static void BuildMenu () {
		Begin ("Menu");
		new GameObject ("Main Camera").AddComponent<Move> ();
		LevelManager levels = Managers ();
		Button (new GameObject ("Play"), () => levels.LoadLevel ("Game"));
		Button (new GameObject ("Quit"), levels.QuitRequest);
		GameObject title = new GameObject ("Title Minion");
		title.AddComponent<Animator> ();
		title.AddComponent<WalkAnimation> ();
	}

	public static void BuildGame () {
		Begin ("Game");
		GameObject camera = Make ("Main Camera", 6.92f, 0);
		ScrollButtons scroll = camera.AddComponent<ScrollButtons> ();
		camera.AddComponent<ScrollMousePosition> ();
		GameObject friendly = Make ("Friendly Tower", 0, 2.4f);
		Tower (friendly, "FrontTowerFriendly").AddComponent<TowerFriendlyHealthSystem> ().text = Label (friendly);
		GameObject evil = Make ("Enemy Tower", 28, 2.4f);
		Tower (evil, "FrontTowerEvil").AddComponent<TowerEvilHealthSystem> ().text = Label (evil);

		PauseMechanic pause = new GameObject ("Pause Mechanic").AddComponent<PauseMechanic> ();
		ShowOnPause ("Paused");
		Button (ShowOnPause ("Resume"), pause.resumeButton);
		LevelManager levels = Managers ();
		Button (ShowOnPause ("Main Menu"), () => levels.LoadLevel ("Menu"));
		Button (new GameObject ("Pause"), pause.pauseButton);

		// The player's Back is one unit left of it (dx -1) and the enemy's one unit right, so each
		// Back trails its minion as it walks toward the other side's tower.
		GameObject player = Minion ("PlayerMinion", "FrontFriendly", "BackFriendly", -1);
		PlayerMinionMovement walk = player.AddComponent<PlayerMinionMovement> ();
		walk.vel = 100;
		walk.maxVel = 5;
		player.AddComponent<PlayerHealthSystem> ().text = Label (player);
		GameObject enemy = Minion ("EnemyMinion", "FrontEvil", "BackEvil", 1);
		enemy.AddComponent<Rotation> ();
		EnemyMinionMovement march = enemy.AddComponent<EnemyMinionMovement> ();
		march.vel = 100;
		march.maxVel = 5;
		enemy.AddComponent<EnemyHealthSystem> ().text = Label (enemy);

		GameObject spawn = new GameObject ("Spawn");
		MinionSpawnerPlayer spawner = spawn.AddComponent<MinionSpawnerPlayer> ();
		// The Spawn object is at once the spawner, the button that calls delaySpawn and the owner
		// of the cool-down label.
		spawner.MinionToSpawn = player;
		spawner.coolDown = Label (spawn);
		Button (spawn, spawner.delaySpawn);
		new GameObject ("Enemy Spawner").AddComponent<MinionSpawnerEnemy> ().EnemyMinionToSpawn = enemy;

		Button (new GameObject ("Scroll Right"), scroll.ScrollR);
		Button (new GameObject ("Scroll Left"), scroll.ScrollL);
		Button (new GameObject ("Scroll Right Fast"), scroll.ScrollRFast);
		Button (new GameObject ("Scroll Left Fast"), scroll.ScrollLFast);
	}

	static void Begin (string name) {
		scene = name;
		buttons.Clear ();
	}

	static void Button (GameObject button, Action onClick) {
		buttons [button.name] = (button, onClick);
	}

	static GameObject Make (string name, float x, float y) {
		GameObject g = new GameObject (name);
		g.transform.position = new Vector3 (x, y, 0);
		return g;
	}

	static GameObject Child (GameObject parent, string name, float dx) {
		GameObject g = new GameObject (name);
		g.transform.SetParent (parent.transform);
		// Set after SetParent so the child sits dx along x from its parent: a minion at x 0 with
		// dx -1 puts its Back at x -1.
		g.transform.position = parent.transform.position + new Vector3 (dx, 0, 0);
		return g;
	}

	static Text Label (GameObject parent) {
		return Child (parent, "Label", 0).AddComponent<Text> ();
	}

	static GameObject ShowOnPause (string name) {
		GameObject g = new GameObject (name);
		g.tag = "ShowOnPause";
		return g;
	}

	// The object with LevelManager and Sounds, and the sound buttons.
	static LevelManager Managers () {
		GameObject g = new GameObject ("Level Manager");
		Sounds sounds = g.AddComponent<Sounds> ();
		Button (new GameObject ("Sound On"), sounds.SoundOn);
		Button (new GameObject ("Sound Off"), sounds.SoundOff);
		return g.AddComponent<LevelManager> ();
	}

	static GameObject Tower (GameObject tower, string tag) {
		tower.tag = tag;
		// 2 wide and 4 high: a minion's 1-by-1 box at the same height overlaps it once their
		// centres are less than 1.5 apart on x, which puts the stopping points at 26.5 and 1.5.
		tower.AddComponent<BoxCollider2D> ().size = new Vector2 (2, 4);
		return tower;
	}

	// A prefab, kept inactive so that it runs nothing; its Back is one unit behind it.
	static GameObject Minion (string name, string front, string back, float dx) {
		GameObject m = Make (name, 0, 2.4f);
		m.tag = front;
		m.AddComponent<Rigidbody2D> ();
		// The minions' animator controller starts on Walk.
		m.AddComponent<Animator> ().SetBool ("Walk", true);
		m.AddComponent<BoxCollider2D> ();
		GameObject b = Child (m, "Back", dx);
		b.tag = back;
		b.AddComponent<BoxCollider2D> ();
		m.SetActive (false);
		return m;
	}

	// What the screen would show.
	public static string Show () {
		StringBuilder s = new StringBuilder ();
		GameObject camera = GameObject.Find ("Main Camera");
		s.Append (scene + " | timeScale " + F (Time.timeScale) + " | sound " + (AudioListener.pause ? "paused" : "on"));
		s.AppendLine (" | camera x " + F (camera.transform.position.x) + Turn (camera.transform.rotation));
		Text[] labels = UnityEngine.Object.FindObjectsOfType<Text> ();
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType<Transform> ()) {
			// A Text's own object has no Animator and no label child, so label objects are never
			// listed themselves.
			Text label = Array.Find (labels, l => l.transform.parent == t);
			Animator anim = t.GetComponent<Animator> ();
			if (label != null || anim != null) {
				s.Append ("  " + t.gameObject.name + " x " + F (t.position.x) + Turn (t.rotation));
				s.Append (label != null ? " \"" + label.text + "\"" : "");
				foreach (string flag in new[] { "Walk", "Attack", "Idle" }) {
					s.Append (anim != null && anim.GetBool (flag) ? " " + flag : "");
				}
				s.AppendLine ();
			}
		}
		if (scene == "Game") {
			string[] shown = Array.ConvertAll (GameObject.FindGameObjectsWithTag ("ShowOnPause"), g => g.name);
			s.AppendLine ("  pause items: " + (shown.Length > 0 ? string.Join (", ", shown) : "hidden"));
		}
		return s.ToString ();
	}

	static string Turn (Quaternion q) {
		// w near ±1 means no turn, or a full one; skipping it also avoids dividing by a sine near
		// zero.
		if (Math.Abs (q.w) > 0.99999f) {
			return "";
		}
		// half is the half angle, since w = cos(angle/2): AngleAxis(180, forward) has w about 0,
		// half π/2, and prints " rot 180 about (0, 0, 1)".
		double half = Math.Acos (q.w), sin = Math.Sin (half);
		return " rot " + F ((float)(half * 360 / Math.PI)) + " about (" + F ((float)(q.x / sin)) + ", " + F ((float)(q.y / sin)) + ", " + F ((float)(q.z / sin)) + ")";
	}

	static string F (float v) {
		return v.ToString ("0.##", CultureInfo.InvariantCulture);
	}
}
