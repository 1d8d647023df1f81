// The console host: it does the game engine's part. It builds the game's scene in code with blank
// placeholders for art, runs the frame loop at 60 frames a second of game time, and turns typed
// commands into input and into the trigger and collision messages that physics would send.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	/// <summary>
	/// The runner: Do moves it for land and fall and sends it the collision and trigger messages,
	/// and State reads its place and heading from it.
	/// </summary>
	public readonly GameObject player;
	/// <summary>
	/// Root of the windows; State lists its children as the windows, and Path stops at it so paths
	/// start with a window's name.
	/// </summary>
	readonly Transform ui;
	/// <summary>
	/// Height the runner starts at and is put back to by Land; fall drops it to -1, below this.
	/// </summary>
	const float groundY = 1;
	/// <summary>
	/// State as of the last report; Changes reports only lines that differ from it, and show
	/// empties it so the next report repeats every line.
	/// </summary>
	Dictionary<string, string> last = new Dictionary<string, string>();

	/// <summary>Builds the scene with settings kept in prefsPath and runs its first frame.</summary>
	public Host(string prefsPath)
	{
		// Set before any component is added, so every load or save of settings from here on uses
		// this file.
		PlayerPrefs.path = prefsPath;
		// Drops any earlier scene and resets time, input, the quit flag and the played-sound list,
		// so each Host starts from nothing.
		Engine.Clear();

		GameObject globals = new GameObject("Globals");
		// Globals is added before SoundController because SoundController's Awake reads
		// Globals.instance.snd.
		globals.AddComponent<Globals>().coins = new[] { "coin1", "coin2", "coin3" }.Select(n => new Material { name = n }).ToArray();
		// SoundController.Play looks clips up by name, so these are the only names that play; any
		// other name plays nothing.
		globals.AddComponent<SoundController>().clips = new[] { "fail", "jump", "slide", "coin", "bonus", "start", "Ambient" }.Select(n => new AudioClip { name = n }).ToArray();
		globals.AddComponent<Global>();
		globals.AddComponent<AdsnStuffs>();

		// Sections are picked with Random.Range(0, difficulty + 1), so at difficulty 0 only
		// Crossroads is laid and each ChangeDifficulty adds the next one; ResetGame also starts
		// with sections[0].
		new GameObject("Sections Generator").AddComponent<SectionsGenerator>().sections = new[] {
			Section("Crossroads", true, true, true, "Coin 0 10", "Coin 0 14", "Coin 0 18", "Pitfall 0 20", "Boost 0 24 1", "Boost 0 28 2", "Boost 0 32 3", "Boost 0 36 4", "Wall 2 30"),
			Section("Junction", false, true, true, "Coin 0 10", "Coin 0 14", "Coin 0 18", "Wall 0 44"),
			Section("Pits", true, false, false, "Coin 0 10", "Pitfall 0 14", "Coin 2 24", "Pitfall 0 26", "Wall -2 32") };

		player = new GameObject("Player");
		player.transform.position = new Vector3(0, groundY, 0);
		CharacterController runner = player.AddComponent<CharacterController>();
		player.AddComponent<Rigidbody>();
		player.AddComponent<SphereCollider>().center = new Vector3(0, 0, 0.85f);
		player.AddComponent<BoxCollider>();
		player.AddComponent<MobileControl>();
		new GameObject("Placeholder", new GameObject("Model", player.transform).transform);
		// Costume 1 to Costume 4, each with an Animator, made at top level; State leaves names
		// starting with Costume out of its effects line.
		runner.costumes = Enumerable.Range(1, 4).Select(i => Part<Animator>("Costume " + i, null).transform).ToArray();
		// The order sets the indexes: 0 is Sprint Boost and 4 is Fail effect.
		runner.boostShells = new[] { "Sprint Boost", "Magnet Boost", "Mega coin Boost", "Slow Boost", "Fail effect" }.Select(n => Part<Transform>(n, null)).ToArray();
		Part<ParticleSystem>("Sparks", runner.boostShells[0]);
		Part<ParticleSystem>("Trail", runner.boostShells[0]);

		new GameObject("Blob Shadow Projector").AddComponent<ShadowFollow>().what = runner;
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<CameraFollowing>();
		camera.AddComponent<DebugGyro>();

		GameObject root = new GameObject("UI Root");
		ui = root.transform;
		UIManager windows = root.AddComponent<UIManager>();
		// Each builder makes its window with no parent and returns its transform, in the order
		// MainScreen, game screen, Store, Options, Stats, Pause, Lose.
		windows.WindowTransform = new[] { MainScreen(), GameScreenWindow(), Store(), Options(), Stats(), Pause(), Lose() };
		windows.OpenWindow(UIManager.Window.MainScreen);
		// One frame right away runs Start on every running component, so the first command finds
		// the scene started.
		Engine.Frame();
	}

	/// <summary>
	/// Makes a named object under parent and gives back its T; for Transform it returns the
	/// object's own transform rather than adding one, e.g. Part&lt;Transform&gt;("Bonus",
	/// game.transform) gives a bare child to position.
	/// </summary>
	static T Part<T>(string name, Transform parent) where T : Component, new()
	{
		GameObject g = new GameObject(name, parent, parent == null);
		return typeof(T) == typeof(Transform) ? (T)(Component)g.transform : g.AddComponent<T>();
	}

	/// <summary>
	/// The handler is only a method name: Click sends it with SendMessageUpwards from the button,
	/// so it reaches the window script on the parent object.
	/// </summary>
	static void Button(Transform window, string name, string handler)
	{
		Part<UIButton>(name, window).onClick.Add(new EventDelegate(handler));
	}

	/// <summary>A section prefab whose parts are "Name x z", or "Boost x z type", laid along its
	/// length; its crossing ("Center") is at 40.</summary>
	static Transform Section(string name, bool straight, bool right, bool left, params string[] parts)
	{
		Section section = Part<Section>(name, null);
		// Flags in order straight, right, left, matching GenStack's way 0, 1 and 2.
		section.ways = new[] { straight, right, left }.Select(open => new SidesClass { value = open }).ToArray();
		// GenStack lays the next section at Center's position and rotation, 40 along this one, and
		// Hit sends Center as OnTriggerStay.
		Part<BoxCollider>("Center", section.transform).transform.localPosition = new Vector3(0, 0, 40);
		foreach (string part in parts)
		{
			// Each part is split on single spaces: "Boost 0 24 1" gives a Boost at local (0, 1,
			// 24) of type 1, sprint. Every part gets a BoxCollider so Hit can find it; a word such
			// as Wall gets nothing more.
			string[] p = part.Split(' ');
			GameObject g = Part<BoxCollider>(p[0], section.transform).gameObject;
			g.transform.localPosition = new Vector3(Number(p[1]), 1, Number(p[2]));
			if (p[0] == "Coin") Part<Renderer>("Coin model", g.AddComponent<Coin>().transform);
			if (p[0] == "Pitfall") g.AddComponent<Pitfall>();
			if (p[0] == "Boost")
			{
				g.tag = "Boost";
				// Boost's Start destroys the pickup when that upgrade's level is 0.
				g.AddComponent<Boost>().type = int.Parse(p[3]);
			}
		}
		return section.transform;
	}

	static Transform MainScreen()
	{
		MainMenu menu = Part<MainMenu>("MainScreen", null);
		Button(menu.transform, "Start button", "StartButtonClicked");
		Button(menu.transform, "Store button", "StoreButtonCliched");
		Button(menu.transform, "Options button", "OptionsButtonCliched");
		Button(menu.transform, "Stats button", "StatsButtonCliched");
		menu.soundToggle = Part<UIToggle>("Sound toggle", menu.transform);
		// Set before its onChange handler is added, so this first value sends no
		// SoundToggleChanged; UIToggle only sends on a real change.
		menu.soundToggle.value = true;
		menu.soundToggle.onChange.Add(new EventDelegate("SoundToggleChanged"));
		Part<UILabel>("Sound label", menu.soundToggle.transform).text = "Sound\nON";
		return menu.transform;
	}

	static Transform GameScreenWindow()
	{
		GameScreen game = Part<GameScreen>("GameScreen", null);
		Button(game.transform, "Pause button", "PauseGame");
		Transform bonus = Part<Transform>("Bonus", game.transform);
		bonus.localPosition = new Vector3(0, 300, 0);
		game.bonusProgress = Part<UIProgressBar>("Bonus bar", bonus);
		game.coinCount = Part<UILabel>("Coin count", game.transform);
		// The flying coin icon is made at top level and kept as game.coinPrefab, not placed on the
		// game screen.
		MoveToPosition flight = Part<MoveToPosition>("Coin icon", null);
		flight.curSpeed = 1200;
		flight.scaleTo = Vector3.one;
		game.coinPrefab = flight.transform;
		flight.gameObject.AddComponent<UISprite>();
		game.abilitySprite = Part<UISprite>("Ability", game.transform);
		// Alpha 0.5 makes State mark this sprite (dim).
		game.abilitySprite.color = new Color(1, 1, 1, 0.5f);
		game.effect = Part<UISprite>("Ready effect", null).transform;
		TweenPosition marker = Part<TweenPosition>("Distance marker", game.transform);
		// Disabled so its Update does not move it; TweenPosition also disables itself once it
		// reaches the end.
		marker.enabled = false;
		game.distance = Part<UILabel>("Distance", marker.transform);
		// Each hint's spriteName is its own name, so State shows which is up. GenStack shows a
		// hint only for tutorial steps below this length of 4, so steps 1 to 3.
		game.tutorials = Enumerable.Range(0, 4).Select(i => Part<UISprite>("Tutorial " + i, null)).Select(hint => { hint.spriteName = hint.name; return hint.transform; }).ToArray();
		return game.transform;
	}

	static Transform Store()
	{
		StoreMenu store = Part<StoreMenu>("Store", null);
		Button(store.transform, "Back button", "BackButtonClick");
		store.itemsToggle = Part<UIToggle>("Items toggle", store.transform);
		// As with the sound toggle, set before the handler is added, so no ItemsToggleChanged is
		// sent.
		store.itemsToggle.value = true;
		store.itemsToggle.onChange.Add(new EventDelegate("ItemsToggleChanged"));
		store.costumesToggle = Part<UIToggle>("Costumes toggle", store.transform);
		store.coins = Part<UILabel>("Coins", store.transform);
		store.ItemScreen = Part<ItemsMenu>("Items panel", store.transform).transform;
		string[] names = { "Sprint", "Magnet", "Multi coin", "Mega coin", "Slow" };
		for (int i = 0; i < names.Length; i++)
		{
			UpgradeButton upgrade = Part<UpgradeButton>(names[i] + " upgrade", store.ItemScreen);
			// Types follow array order: Sprint 1, Magnet 2, Multi coin 3, Mega coin 4, Slow 5.
			upgrade.type = i + 1;
			// The button sits on the upgrade's own object, so SendMessageUpwards reaches its
			// UpgradeButton's UpgradeLevel.
			upgrade.gameObject.AddComponent<UIButton>().onClick.Add(new EventDelegate("UpgradeLevel"));
			upgrade.price = Part<UILabel>("Price", upgrade.transform);
			Part<UISprite>("Price coin", upgrade.price.transform);
			upgrade.description = Part<UILabel>("Description", upgrade.transform);
			upgrade.icon = Part<UISprite>("Icon", upgrade.transform);
			// Five toggles named 1 to 5; State puts them on one line keyed by the upgrade's path,
			// e.g. "1 on 2 off 3 off 4 off 5 off".
			upgrade.levels = Enumerable.Range(1, 5).Select(l => Part<UIToggle>(l.ToString(), upgrade.transform)).ToArray();
		}
		store.CostumeScreen = Part<Transform>("Costumes panel", store.transform);
		// Hidden at start; State skips every object not active in the hierarchy, so the panel and
		// its children stay out of reports.
		store.CostumeScreen.gameObject.SetActive(false);
		return store.transform;
	}

	static Transform Options()
	{
		OptionsMenu options = Part<OptionsMenu>("Options", null);
		Button(options.transform, "Back button", "BackButtonClick");
		return options.transform;
	}

	static Transform Stats()
	{
		StatsMenu stats = Part<StatsMenu>("Stats", null);
		Button(stats.transform, "Back button", "BackButtonClick");
		stats.runs = Part<UILabel>("Runs", stats.transform);
		stats.best_dist = Part<UILabel>("Best distance", stats.transform);
		stats.total_dist = Part<UILabel>("Total distance", stats.transform);
		stats.best_coins = Part<UILabel>("Best coins", stats.transform);
		stats.total_coins = Part<UILabel>("Total coins", stats.transform);
		return stats.transform;
	}

	static Transform Pause()
	{
		PauseScreen pause = Part<PauseScreen>("PauseMenu", null);
		Button(pause.transform, "Resume button", "ContinueButtonClick");
		Button(pause.transform, "Main button", "MenuButtonClick");
		return pause.transform;
	}

	static Transform Lose()
	{
		LoseScreen lose = Part<LoseScreen>("LoseMenu", null);
		lose.distance = Part<UILabel>("Distance", lose.transform);
		lose.coins = Part<UILabel>("Coins", lose.transform);
		lose.distance_record = Part<UISprite>("Distance record", lose.transform);
		lose.coins_record = Part<UISprite>("Coins record", lose.transform);
		// Disabled, so State leaves both record sprites out until something enables them.
		lose.distance_record.enabled = lose.coins_record.enabled = false;
		Button(lose.transform, "Main button", "MenuButtonClick");
		Button(lose.transform, "Restart button", "StartButtonClicked");
		Button(lose.transform, "Store button", "StoreButtonCliched");
		return lose.transform;
	}

	/// <summary>Carries out one command and tells what changed that a player would see.</summary>
	public string Do(string line)
	{
		// The first word is the command and the rest is kept whole, so names such as "Start
		// button" pass as one; a missing or non-numeric argument throws out of Do.
		string[] w = line.Trim().Split(' ');
		string rest = string.Join(" ", w.Skip(1));
		string note = "";
		switch (w[0])
		{
			case "wait":
				// Seconds become frames at 60 a second, rounded: wait 1.5 runs 90 frames. With
				// Time.timeScale at 0 the frames still run but game time stands still.
				Frames((int)System.Math.Round(Number(w[1]) * 60));
				break;
			case "press":
				// Frame clears Input.down at its end, so a press lasts one frame, seen by both
				// GetButton and GetButtonDown.
				Input.down.Add(rest);
				Frames(1);
				break;
			case "tilt":
				// Tilt stays for every later frame until the next tilt; Frame does not reset it.
				Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), 0);
				Frames(1);
				break;
			case "touch":
				// The phase is parsed ignoring case, as in "touch moved 100 200 30 0"; the delta
				// is used only when both DX and DY are given, and the touch is gone after the
				// frame.
				Input.touches = new[] { new Touch { phase = (TouchPhase)System.Enum.Parse(typeof(TouchPhase), w[1], true),
					position = new Vector2(Number(w[2]), Number(w[3])), deltaPosition = w.Length > 5 ? new Vector2(Number(w[4]), Number(w[5])) : new Vector2(0, 0) } };
				Frames(1);
				break;
			case "click":
				note = Click(rest);
				Frames(1);
				break;
			case "hit":
				note = Hit(rest);
				Frames(1);
				break;
			case "land":
				Land();
				break;
			case "leave":
				player.SendMessage("OnCollisionExit", new Collision());
				Frames(1);
				break;
			case "fall":
				Pitfall pit = Nearest<Pitfall>("Pitfall");
				// While the pit's collider is enabled the runner lands on it instead of falling.
				if (pit != null && pit.collider.enabled)
				{
					note = "the pitfall is bridged\n";
					Land();
					break;
				}
				// Otherwise y drops to -1 and one frame lets the game react.
				player.transform.position = new Vector3(player.transform.position.x, -1, player.transform.position.z);
				Frames(1);
				break;
			case "show":
				// No frame runs; the emptied last makes the report below list every line.
				last.Clear();
				break;
			default:
				// An unknown command runs no frame and reports no changes.
				return "commands: wait SECONDS, press BUTTON, tilt X Y, touch PHASE X Y [DX DY], click NAME, hit NAME, land, leave, fall, show\n";
		}
		return note + Changes();
	}

	/// <summary>
	/// Invariant culture, so "1.5" parses the same whatever the machine's locale.
	/// </summary>
	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	void Frames(int count)
	{
		// Stops early once Application.Quit has been called, leaving the rest of a wait unrun.
		for (int i = 0; i < count && !Application.quitRequested; i++) Engine.Frame();
	}

	void Land()
	{
		// y goes back to groundY before OnCollisionEnter, so the handler finds the runner on the
		// ground.
		player.transform.position = new Vector3(player.transform.position.x, groundY, player.transform.position.z);
		player.SendMessage("OnCollisionEnter", new Collision());
		Frames(1);
	}

	string Click(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null) return "nothing to click named " + name + "\n";
		UIToggle toggle = target.GetComponent<UIToggle>();
		UIButton button = target.GetComponent<UIButton>();
		// A toggle is flipped, which sends its onChange handlers; otherwise an enabled button
		// sends each onClick name upward from itself. An object with both acts only as a toggle,
		// one with neither does nothing.
		if (toggle != null) toggle.value = !toggle.value;
		else if (button != null && button.enabled)
			foreach (EventDelegate d in button.onClick) target.SendMessageUpwards(d.methodName);
		return "";
	}

	T Nearest<T>(string name) where T : Component
	{
		// Objects with this name, active in the hierarchy and holding a T, nearest to the runner
		// first; null when none. With Coins 4 and 12 away, the one 4 away is chosen.
		return Engine.Objects.Where(g => g.name == name && g.activeInHierarchy && g.GetComponent<T>() != null)
			.OrderBy(g => (g.transform.position - player.transform.position).magnitude).Select(g => g.GetComponent<T>()).FirstOrDefault();
	}

	/// <summary>The runner meets the nearest active object of that name, as its trigger would.</summary>
	string Hit(string name)
	{
		Collider target = Nearest<Collider>(name);
		if (target == null) return "nothing to hit named " + name + "\n";
		// Center gets OnTriggerStay and any other name OnTriggerEnter, with the found collider as
		// argument; the runner is not moved.
		player.SendMessage(name == "Center" ? "OnTriggerStay" : "OnTriggerEnter", target);
		return "";
	}

	/// <summary>What a player would see now, one line a thing.</summary>
	public Dictionary<string, string> State()
	{
		Dictionary<string, string> s = new Dictionary<string, string>();
		// Each child of ui, marked (hidden) when its own active flag is off.
		s["windows"] = string.Join(", ", Enumerable.Range(0, ui.childCount).Select(i => ui.GetChild(i)).Select(t => t.name + (t.gameObject.activeSelf ? "" : " (hidden)")));
		foreach (GameObject g in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			string path = Path(g.transform);
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			// Keys carry the kind and path of the object; inactive objects and disabled sprites
			// give no line.
			if (label != null) s["label " + path] = label.text.Replace("\n", " / ");
			if (sprite != null && sprite.enabled) s["sprite " + path] = sprite.spriteName + (sprite.alpha < 1 ? " (dim)" : "");
			if (g.GetComponent<UIProgressBar>() != null) s["bar " + path] = g.GetComponent<UIProgressBar>().value.ToString("0.00");
			if (g.GetComponent<UIToggle>() != null)
			{
				// Toggles under one parent share a line in creation order, e.g. "toggles Store:
				// Items toggle on Costumes toggle off".
				string key = "toggles " + Path(g.transform.parent);
				s[key] = (s.TryGetValue(key, out string before) ? before + " " : "") + g.name + (g.GetComponent<UIToggle>().value ? " on" : " off");
			}
		}
		CharacterController runner = CharacterController.instance;
		// Distance and heading are rounded to whole numbers and side shown to two decimals;
		// sliding appears only while crouched.
		s["run"] = "distance " + Mathf.RoundToInt(runner.distance) + ", speed " + runner.speed + ", coins " + runner.coinCount
			+ ", meter " + runner.bonusCount + "/" + runner.bonusTarget + ", heading " + Mathf.RoundToInt(player.transform.eulerAngles.y)
			+ ", at " + player.transform.position + ", side " + runner.model.localPosition.x.ToString("0.00") + (runner.crouched ? ", sliding" : "");
		s["effects"] = string.Join(", ", Enumerable.Range(0, runner.model.childCount).Select(i => runner.model.GetChild(i).name).Where(n => !n.StartsWith("Costume")));
		s["sound"] = "sounds " + (SoundController.SoundSwitch ? "on" : "off") + ", music " + (SoundController.MusicSwitch ? "on" : "off");
		s["ads"] = "interstitials loaded " + Global.myInstance.interstitialsLoaded + ", shown " + Global.myInstance.interstitialsShown
			+ (Global.myInstance.bannerTime == Time.time ? ", banner " + Global.myInstance.banner.width + "x" + Mathf.RoundToInt(Global.myInstance.banner.height) : "");
		// Text areas drawn in the latest frame's OnGUI; Frame empties the list before OnGUI runs.
		s["overlay"] = string.Join(" | ", GUI.areas);
		s["time"] = Time.timeScale == 0 ? "frozen" : "running";
		foreach (string key in new[] { "statistics", "upgradesLevels", "tutorial", "snd" })
			s["saved " + key] = PlayerPrefs.GetString(key, "-");
		return s;
	}

	string Path(Transform t)
	{
		// Names joined from the top down, stopping below ui or at a top-level object, e.g.
		// "Store/Items panel/Sprint upgrade/Price".
		return t.parent == null || t.parent == ui ? t.name : Path(t.parent) + "/" + t.name;
	}

	/// <summary>The lines of State that are new or changed since the last report.</summary>
	public string Changes()
	{
		Dictionary<string, string> now = State();
		// Clips played since the last report come first and are then cleared, so each is named
		// once.
		string report = AudioSource.played.Count > 0 ? "played: " + string.Join(", ", AudioSource.played) + "\n" : "";
		AudioSource.played.Clear();
		// Only lines that are new or differ from last; a line that has disappeared is not
		// reported.
		report += string.Concat(now.Where(p => !last.TryGetValue(p.Key, out string v) || v != p.Value).Select(p => p.Key + ": " + p.Value + "\n"));
		last = now;
		return report;
	}

	static void Main(string[] args)
	{
		// The prefs file is the first argument, else PlayerPrefs.txt in the working folder.
		Host host = new Host(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
		System.Console.Write(host.Changes());
		string line;
		// Reads commands until input ends or the game quits; blank lines are skipped.
		while (!Application.quitRequested && (line = System.Console.ReadLine()) != null)
			if (line.Trim() != "") System.Console.Write(host.Do(line));
	}
}
