// Does the Unity player's part for the game's two scenes: builds them in code, runs their frames,
// and takes taps, swipes and contacts as typed commands.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program {
	const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
	const string Commands = "frames N, swipe X1 Y1 X2 Y2, click NAME, touch TAG, land";

	public static void Main(string[] args) {
		// Two arguments give the screen's width and height; any other count keeps 1080 by 1920. An
		// argument that is not a whole number makes int.Parse throw.
		Open(args.Length == 2 ? int.Parse(args[0]) : 1080, args.Length == 2 ? int.Parse(args[1]) : 1920);
		Console.WriteLine(Status());
		// Reads commands until end of input. Each reply is the status after the command, or an
		// error line.
		for (string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine(Run(line));
		}
	}

	// A fresh run on a screen of that size: nothing saved, scene 0 shown.
	public static void Open(int width, int height) {
		Screen.width = width;
		Screen.height = height;
		// Saved values are cleared and time unfrozen on every Open, so each run starts from the
		// same state whatever the previous one left. The tests call Open before every case.
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		// The scene names are their indices as strings, so LoadScene("1") resolves to index 1
		// through SceneManager.names.
		SceneManager.names = new[] { "0", "1" };
		Load(0);
	}

	// Does one command and tells what the scripts changed.
	public static string Run(string line) {
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Every word after the command is read as a float, and a word that does not parse becomes
		// NaN so numbers() rejects it. Example: "swipe 1 2 x 4" gives [1, 2, NaN, 4] and falls to
		// the default reply.
		float[] n = words.Skip(1).Select(w => float.TryParse(w, out float f) ? f : float.NaN).ToArray();
		bool numbers(int count) => n.Length == count && !n.Any(float.IsNaN);
		// Looked up before the switch, so touch and land act on the player of the scene the
		// command starts in.
		GameObject me = Tagged("main-character");
		switch (words.FirstOrDefault()) {
		case "frames" when numbers(1):
			// A count of 2.5 runs three frames, since i only has to stay below it. Zero or a
			// negative count runs none but still returns the status.
			for (int i = 0; i < n[0]; i++) Frame();
			break;
		case "swipe" when numbers(4):
			// A swipe spans two frames: press at the first point, release at the second. Frame
			// clears both flags after Update, so each is seen by exactly one Update.
			Input.mousePosition = new Vector3(n[0], n[1], 0);
			Input.buttonDown = true;
			Frame();
			Input.mousePosition = new Vector3(n[2], n[3], 0);
			Input.buttonUp = true;
			Frame();
			break;
		case "click" when words.Length == 2:
			// The handler is the first script, in scene order, on an active object that declares a
			// public parameterless method of that name.
			MonoBehaviour script = Scripts().FirstOrDefault(s => Handler(s, words[1]) != null);
			if (script == null) return $"no button here calls {words[1]}";
			// Invoked directly, so only this script gets the call. The frame that follows lets a
			// requested load or a Destroy take effect before the status is read.
			Handler(script, words[1]).Invoke(script, null);
			Frame();
			break;
		case "touch" when words.Length == 2:
			GameObject other = Tagged(words[1]);
			if (me == null || other == null) return $"no player and {words[1]} here to touch";
			// Both sides get OnTriggerEnter with the other's collider, so whichever script handles
			// the contact sees it.
			Send(me, "OnTriggerEnter", other.GetComponent<Collider>());
			Send(other, "OnTriggerEnter", me.GetComponent<Collider>());
			Frame();
			break;
		case "land" when words.Length == 1:
			if (me == null) return "no player here to land";
			// Sent with an empty argument list, so it matches a handler declared without
			// parameters.
			Send(me, "OnCollisionStay");
			Frame();
			break;
		default:
			return $"unknown command: {line}\ncommands: {Commands}";
		}
		return Status();
	}

	// Physics step while time runs, then Update, LateUpdate and OnGUI; destroyed objects leave
	// and a scene asked for loads.
	public static void Frame() {
		// FixedUpdate is skipped while timeScale is 0, so a paused game stands still. Update still
		// runs, so taps keep working.
		if (Time.timeScale > 0) Send("FixedUpdate");
		Send("Update");
		Input.buttonDown = Input.buttonUp = false;
		Send("LateUpdate");
		// Reset before OnGUI so the status shows only a label drawn this frame, and none when
		// nothing was drawn.
		GUI.label = null;
		Send("OnGUI");
		// Objects destroyed during a callback stay in the list until here, so they still get the
		// rest of this frame's messages.
		SceneManager.objects.RemoveAll(g => g.destroyed);
		// A load asked for this frame replaces the scene only after every callback of the old
		// scene has run.
		if (SceneManager.requested >= 0) Load(SceneManager.requested);
	}

	/// <summary>
	/// Inactive objects are searched too, unlike Scripts, which skips them.
	/// </summary>
	public static T Find<T>() where T : Component => SceneManager.objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

	static GameObject Tagged(string tag) => SceneManager.objects.FirstOrDefault(g => g.tag == tag);

	/// <summary>
	/// Returns a snapshot array, so objects created during a message do not receive that same
	/// message in that pass.
	/// </summary>
	static MonoBehaviour[] Scripts() => SceneManager.objects.Where(g => g.activeSelf).SelectMany(g => g.GetComponents<MonoBehaviour>()).ToArray();

	/// <summary>
	/// Because of DeclaredOnly and the empty parameter list, inherited methods and overloads with
	/// arguments never count as button handlers.
	/// </summary>
	static MethodInfo Handler(MonoBehaviour script, string name) => script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, Type.EmptyTypes);

	static void Send(string method) {
		foreach (MonoBehaviour script in Scripts()) Call(script, method);
	}

	static void Send(GameObject target, string method, params object[] args) {
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour>()) Call(script, method, args);
	}

	static void Call(MonoBehaviour script, string method, params object[] args) {
		// A script without the method is skipped silently. An exception inside a script surfaces
		// wrapped in a TargetInvocationException.
		script.GetType().GetMethod(method, Instance)?.Invoke(script, args);
	}

	// Drops the old scene, makes the new one and starts its scripts in the order they were made.
	static void Load(int index) {
		// Cleared first, so a load asked for during Start waits for the end of the next frame
		// instead of recursing here.
		SceneManager.requested = -1;
		SceneManager.objects.Clear();
		Application.loadedLevel = index;
		if (index == 0) Level();
		else LevelSelect();
		// An index loop because Start may add objects. Each added object is started later in this
		// same loop.
		for (int i = 0; i < SceneManager.objects.Count; i++) Send(SceneManager.objects[i], "Start");
	}

	static GameObject Make(string name, string tag = "Untagged") {
		GameObject g = new GameObject(name) { tag = tag };
		SceneManager.objects.Add(g);
		return g;
	}

	static GameObject UI(string name) {
		GameObject g = Make(name);
		g.AddComponent<RectTransform>();
		return g;
	}

	static void Level() {
		// cube and fincube share this one Material, so a colour set through either shows on both.
		Material material = new Material();
		// These three are made with new GameObject, not Make, so they stay out of the scene list.
		// They get no messages, and Tagged cannot find them; they can only be copied.
		GameObject cube = new GameObject("cube"), star = new GameObject("starcube") { tag = "Candy" }, fin = new GameObject("fincube") { tag = "Castle" };
		cube.AddComponent<Renderer>().sharedMaterial = material;
		fin.AddComponent<Renderer>().sharedMaterial = material;
		star.AddComponent<Collider>();
		fin.AddComponent<Collider>();
		star.AddComponent<startRotation>();

		zigzag path = Make("zigzag").AddComponent<zigzag>();
		path.cube = cube;
		path.starcube = star;
		path.fincube = fin;
		path.UiRoot = Make("UiRoot");
		path.startPosition = new Vector3(0, 0, 0);
		path.startRotation = Make("startRotation").transform;
		path.cubeSize = 1;
		path.directionTXFZ = path.directionTPFN = true;

		MenuLayout menu = path.UiRoot.AddComponent<MenuLayout>();
		menu.banner = UI("banner");
		menu.startButton = UI("startButton");

		// Run finds the player by this tag for touch and land.
		GameObject me = Make("player", "main-character");
		me.AddComponent<Collider>();
		me.AddComponent<Rigidbody>();
		me.AddComponent<Animator>();
		gamePlay play = me.AddComponent<gamePlay>();
		play.player = me.transform;
		play.runSpeed = 5;
		play.guistyle = new GUIStyle();
		play.banner = menu.banner;
		play.startButton = menu.startButton;
		play.restartButton = UI("restartButton");

		// touch Sea passes this collider to the player.
		Make("sea", "Sea").AddComponent<Collider>();
	}

	static void LevelSelect() {
		levelDesing select = Make("levelDesing").AddComponent<levelDesing>();
		select.levelList = UI("levelList");
		// 75 overlays for levels 2 to 76, so lockedList[i] covers level i + 2. Level 1 has no
		// overlay.
		select.lockedList = Enumerable.Range(2, 75).Select(level => UI("lock " + level)).ToArray();
		select.gameScene = 0;
	}

	public static string Status() {
		string status = $"scene {Application.loadedLevel}  timeScale {Time.timeScale}  thisLevel {PlayerPrefs.GetInt("thisLevel")}  maxLevel {PlayerPrefs.GetInt("maxLevel")}\n";
		levelDesing select = Find<levelDesing>();
		if (select != null) {
			string open = "";
			for (int level = 1, from = 0; level <= 77; level++) {
				// Level 1 is always open, and 77, past the overlays, always closed, so the last
				// open run is always written out. Example: overlays 2 and 3 hidden, 4 shown, gives
				// " 1-3".
				bool isOpen = level <= 76 && (level == 1 || !select.lockedList[level - 2].activeSelf);
				if (isOpen && from == 0) from = level;
				if (!isOpen && from > 0) {
					open += $" {from}-{level - 1}";
					from = 0;
				}
			}
			return status + $"levelList scale {select.levelList.transform.localScale}  open:{open}";
		}
		// Outside the level select this expects scene 0, where gamePlay and zigzag both exist.
		gamePlay play = Find<gamePlay>();
		zigzag path = Find<zigzag>();
		string shown(GameObject g) => g.activeSelf ? "shown" : "hidden";
		// The heading comes from the player's forward axis: 0 is +z and 90 is +x, since Degrees
		// takes x as the sine side.
		Vector3 facing = play.transform.rotation * new Vector3(0, 0, 1);
		Animator animator = play.GetComponent<Animator>();
		GameObject[] stars = SceneManager.objects.Where(g => g.tag == "Candy").ToArray();
		GameObject fin = Tagged("Castle");
		string spun = "";
		if (stars.Length > 0) {
			// Measures where the first star's x axis points in the x-y plane, that is, its turn
			// about the z axis.
			Vector3 side = stars[0].transform.rotation * new Vector3(1, 0, 0);
			spun = $"  first star spun {Degrees(side.y, side.x)}";
		}
		return status
			+ $"banner {play.banner.transform.position} {shown(play.banner)}  startButton {play.startButton.transform.position} {shown(play.startButton)}  restartButton {shown(play.restartButton)}  UiRoot scale {path.UiRoot.transform.localScale}\n"
			+ $"player {play.transform.position} heading {Degrees(facing.x, facing.z)}  swipeControl {play.swipeControl}  runSpeed {play.runSpeed}  candy {play.candy}  animation {animator.state}  runEnd {animator.GetBool("runEnd")}  isGrounded {play.isGrounded}  velocity {play.GetComponent<Rigidbody>().velocity}  label {GUI.label ?? "none"}\n"
			+ $"path {SceneManager.objects.Count(g => g.name == "cube(Clone)")} cubes {stars.Length} stars  finish {fin.transform.position}  colour {path.cube.GetComponent<Renderer>().sharedMaterial.color}{spun}";
	}

	// Whole degrees, 0 to 359, of the angle whose sine goes with y and cosine with x.
	static double Degrees(float y, float x) => (Math.Round(Math.Atan2(y, x) * 180 / Math.PI) + 360) % 360;
}
