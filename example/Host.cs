// The engine host's part, not game code: Unity would load these objects from scene files, which the
// project does not hold, so each scene is built here in code with the game's own components. The
// player's commands come one a line on standard input; what the player would see follows each.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	/// <summary>
	/// Path handed to JsonParsing.settings_url when the main menu is built. It is public and
	/// static, so it can be changed before a "level mainmenu" command to point the ad scripts at
	/// other settings.
	/// </summary>
	public static string settings = "ads/settings.json";
	/// <summary>
	/// Eight team names in one fixed order. Every flag, name and kit array below is built from this
	/// list with Select, so one index picks the matching name, flag and kit across all of them.
	/// </summary>
	static readonly string[] teams = { "Argentina", "Brazil", "England", "France", "Germany", "Italy", "Portugal", "Spain" };
	static readonly AudioClip click = new AudioClip { name = "click" };
	/// <summary>
	/// Textures are 1x1 and differ only by name, which is what Show prints for them.
	/// </summary>
	static readonly Texture2D normal = Tex ("normal"), selected = Tex ("selected");
	static readonly Texture2D[] onoff = { Tex ("sound on"), Tex ("sound off") };
	/// <summary>
	/// Counter that gives each Button its own 10-pixel-wide rectangle along x. It is never reset,
	/// so rectangles keep moving right across scenes and commands.
	/// </summary>
	static int slot;

	/// <summary>
	/// Registers a builder for each level name. Engine.Frame looks a pending level up here and
	/// reports a name with no entry as not loadable. Both tournament levels share one builder, and
	/// "Quit" loads an empty scene.
	/// </summary>
	static Host ()
	{
		Engine.Scenes ["splash"] = () => Make ("splash").AddComponent<splash> ();
		Engine.Scenes ["mainmenu"] = MainMenu;
		Engine.Scenes ["setting"] = Setting;
		Engine.Scenes ["shop_football"] = () => Teams (false, Status.Play_tounament);
		Engine.Scenes ["Quickplay"] = () => Teams (false, Status.Play_quick_match);
		Engine.Scenes ["tounament_1"] = Engine.Scenes ["tounament_2"] = () => Teams (true, Status.Play_tounament);
		Engine.Scenes ["LoadingScene5"] = () => Make ("video").AddComponent<Video> ();
		Engine.Scenes ["match"] = Match;
		Engine.Scenes ["Quit"] = () => { };
	}

	/// <summary>
	/// Prints the splash output first. Then, until input ends, it echoes each line after "&gt; "
	/// and prints what that line produced.
	/// </summary>
	static void Main ()
	{
		Console.WriteLine (Start ());
		string line;
		while ((line = Console.ReadLine ()) != null)
			Console.WriteLine ("> " + line + "\n" + Do (line));
	}

	/// <summary>A fresh install, started at the splash scene.</summary>
	public static string Start ()
	{
		// Clears saved values, reports and objects first, so the splash scene starts as on a fresh
		// install and loads through the same frame loop as any command.
		Engine.Reset ();
		return Do ("level splash");
	}

	public static string Do (string line)
	{
		// Copy of the saved values before the command, so Show can list only the ones it changed.
		Dictionary<string, int> before = new Dictionary<string, int> (Engine.Prefs);
		string[] words = line.Trim ().Split (' ');
		// The words after the command are split three ways: for "pref music 1", rest is "music 1",
		// middle is "music" and last is "1". With a single word, rest and middle are empty and
		// last is the command itself.
		string rest = string.Join (" ", words.Skip (1)), last = words.Last ();
		string middle = string.Join (" ", words.Skip (1).Take (words.Length - 2));
		// Only "send" leaves its last word out of the object name: "send btn_pause OnMouseUp"
		// looks up "btn_pause" and sends "OnMouseUp".
		string name = words [0] == "send" ? middle : rest;
		// Looked up for every command, but only click, tap and send use it. GameObject.Find
		// matches active objects only, so an object inside a hidden window is not found.
		GameObject target = GameObject.Find (name);
		try {
			switch (words [0]) {
			case "click":
				// All three mouse messages go out in the same frame, with no frame between them.
				// DontRequireReceiver keeps objects without these handlers from being reported.
				foreach (string message in Found (target, name) ? new [] { "OnMouseEnter", "OnMouseUp", "OnMouseExit" } : new string[0])
					target.SendMessage (message, SendMessageOptions.DontRequireReceiver);
				break;
			case "tap":
				// Report returns false, so a missing object or GUITexture stops the tap here and
				// puts the reason in the output.
				if (Found (target, name) && (target.guiTexture || Report (rest + " has no screen rectangle"))) {
					// The press is seen by one frame, and the release is queued for the next
					// frame, which the loop after the switch runs; Engine.Frame clears Touches at
					// the end of each frame. Both touches use the rectangle's centre, which for a
					// button at slot 2 is the point (25, 5).
					Engine.Touches.Add (new Touch { phase = TouchPhase.Began, position = target.guiTexture.pixelInset.center });
					Engine.Frame ();
					Engine.Touches.Add (new Touch { phase = TouchPhase.Ended, position = target.guiTexture.pixelInset.center });
					// On LinuxPlayer, the platform after Reset, a tap raises touches only.
					if (Application.platform != RuntimePlatform.LinuxPlayer)
						goto case "click"; // on a handheld, Unity raises the mouse events from touches too
				}
				break;
			case "key":
				// The key name is read case-insensitively, and an unknown name throws
				// ArgumentException, which is caught below. The key lasts one frame.
				Engine.Keys.Add ((KeyCode)Enum.Parse (typeof(KeyCode), rest, true));
				break;
			case "wait":
				// Frames are counted by FrameTime, not by Time.timeScale, so a paused game still
				// gets its frames; "wait 1" runs about 30. The argument is parsed again on each
				// pass.
				for (float t = 0; t < float.Parse (rest, CultureInfo.InvariantCulture); t += Engine.FrameTime)
					Engine.Frame ();
				break;
			case "pref":
				// Written straight into the saved values, so it shows in this command's output as
				// a changed value.
				PlayerPrefs.SetInt (middle, int.Parse (last));
				break;
			case "send":
				if (Found (target, name))
					target.SendMessage (last);
				break;
			case "level":
				// Only records the level. The scene is swapped at the end of the next frame, which
				// the loop after the switch runs.
				Application.LoadLevel (rest);
				break;
			case "platform":
				Application.platform = (RuntimePlatform)Enum.Parse (typeof(RuntimePlatform), rest, true);
				break;
			default:
				Report ("unknown command " + words [0]);
				break;
			}
		} catch (Exception e) when (e is FormatException || e is ArgumentException) {
			Report ("can't read " + line);
		}
		// Runs one frame, then another for as long as each frame ends by loading a level. A level
		// that loads another on its first frame therefore settles before the output is taken.
		while (Engine.Frame ()) {
		}
		return Show (before);
	}

	static bool Found (GameObject target, string name)
	{
		// Gives true for an active object; otherwise it reports the name and gives false.
		return target || Report ("no active object " + name);
	}

	static bool Report (string line)
	{
		// Returns false so a call can sit inside a condition, both reporting and failing it.
		Engine.Report (line);
		return false;
	}

	/// <summary>The engine's reports, then each active window, picture, text and kit, the camera,
	/// and the saved values that changed.</summary>
	static string Show (Dictionary<string, int> before)
	{
		// Copied, then cleared, so each command's output holds only the reports it caused.
		List<string> lines = Engine.Reports.ToList ();
		Engine.Reports.Clear ();
		// Walks objects in creation order, skipping any that are inactive themselves or sit under
		// an inactive parent.
		foreach (GameObject g in Engine.Objects.Where (o => o.activeInHierarchy)) {
			GUIText text = g.GetComponent<GUIText> ();
			Image image = g.GetComponent<Image> ();
			// Windows show up by name alone, from the "window " prefix given when they are built.
			if (g.name.StartsWith ("window "))
				lines.Add (g.name);
			if (g.guiTexture && g.guiTexture.texture)
				lines.Add (g.name + ": " + g.guiTexture.texture.name);
			if (text)
				lines.Add (g.name + ": \"" + text.text + "\"");
			if (g.renderer)
				lines.Add (g.name + ": " + g.renderer.material.mainTexture.name);
			if (image && image.sprite)
				lines.Add (g.name + ": " + image.sprite.name + " " + image.GetComponent<RectTransform> ().sizeDelta.x + "x" + image.GetComponent<RectTransform> ().sizeDelta.y);
			if (g.name == "Main Camera")
				lines.Add ("camera at " + g.transform.position);
		}
		int old;
		// A key is listed when it is new or its value differs from the copy taken before the
		// command.
		foreach (KeyValuePair<string, int> pref in Engine.Prefs)
			if (!before.TryGetValue (pref.Key, out old) || old != pref.Value)
				lines.Add ("saved " + pref.Key + " = " + pref.Value);
		return string.Join ("\n", lines);
	}

	static Texture2D Tex (string name)
	{
		return new Texture2D (1, 1) { name = name };
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent ? parent.transform : null;
		// Objects built while a scene loads get Awake and OnEnable only when the load ends, and
		// only if they are active then. Objects made inactive wait until they are shown.
		g.SetActive (active);
		return g;
	}

	/// <summary>A picture with its own screen rectangle and a sound source.</summary>
	static GameObject Button (string name, GameObject parent = null, bool active = true)
	{
		GameObject g = Make (name, parent, active);
		GUITexture gui = g.AddComponent<GUITexture> ();
		gui.texture = normal;
		// Slot 0 gives x from 0 to 10 and slot 3 gives x from 30 to 40, each 10 high at y 0.
		gui.pixelInset = new Rect (slot++ * 10, 0, 10, 10);
		g.AddComponent<AudioSource> ().clip = click;
		return g;
	}

	/// <summary>
	/// Every menu button shares the one loading window, and also the help window when one is given.
	/// </summary>
	static void Menu (string name, Status kind, GameObject parent, GameObject loading, GameObject help = null)
	{
		GameObject g = Button (name, parent);
		g.AddComponent<Animation> ();
		MainMenuScript m = g.AddComponent<MainMenuScript> ();
		m.normal_texture = normal;
		m.selectr_texture = selected;
		m.btn_sound = click;
		m.btn = kind;
		m.Loaing_window = loading;
		m.Help_window = help;
	}

	static void MainMenu ()
	{
		// The loading and help windows start hidden. Help is made as a Button, so it has its own
		// picture and screen rectangle.
		GameObject root = Make ("mainmenu"), loading = Make ("window loading", null, false), help = Button ("window help", null, false);
		help.AddComponent<deactivate> ();
		// Parallel arrays: names[i] gets kinds[i], so both must keep the same length and order.
		string[] names = { "abtn_QuickPlay", "abtn_tournament", "abtn_setting", "abtn_hellp", "abtn_more", "abtn_rating", "abtn_newtournament", "abtn_hunting", "abtn_zigzag" };
		Status[] kinds = { Status.Quick_Match, Status.Tournament, Status.Setting, Status.Helps, Status.MoreGames, Status.Rating, Status.New_tounament, Status.HUNTING, Status.ZIGZAG };
		for (int i = 0; i < names.Length; i++)
			Menu (names [i], kinds [i], root, loading, help);

		GameObject play = Make ("window play", null, false), shop = Make ("window shop", null, false);
		// The three buttons share the main menu root and the hidden play and shop windows.
		foreach (string type in new [] { "play", "shop", "quit" }) {
			btns_mainmenu b = Button ("btn_" + type, root).AddComponent<btns_mainmenu> ();
			b.btnType = type;
			b.btns_texture = new [] { normal, selected };
			b.btns_gui = b.guiTexture;
			b.ButtonClickSound = click;
			b.mainmenu_window = root;
			b.playmenu_window = play;
			b.shop_window = shop;
		}
		// This button is a child of the shop window, so it stays hidden and cannot be found until
		// the shop is shown.
		btns_mshp s = Button ("btn_environment", shop).AddComponent<btns_mshp> ();
		s.levelToLoad = "environment";
		s.btns_texture = new [] { normal, selected };
		s.btns_gui = s.guiTexture;
		s.ButtonClickSound = click;
		s.totalPoints = Make ("text points", shop).AddComponent<GUIText> ();
		s.mainmenu_window = root;
		s.other_window = Make ("window environment", null, false);
		s.itsself_window = shop;

		btns_sound sound = Button ("btn_sound", root).AddComponent<btns_sound> ();
		sound.btns_texture = onoff;
		sound.btns_gui = sound.guiTexture;
		sound.ButtonClickSound = click;
		btns_sound1 sound1 = Button ("btn_sound1", root).AddComponent<btns_sound1> ();
		sound1.btns_texture = onoff;
		sound1.btns_gui = sound1.guiTexture;
		sound1.ButtonClickSound = click;
		GameObject theme = Make ("music");
		theme.AddComponent<AudioSource> ().clip = new AudioClip { name = "theme" };
		theme.AddComponent<music> ();

		// Two hidden download prompts, each holding its own download and cancel buttons that point
		// back at it; promotions gets both prompts.
		GameObject prompt = Make ("window download", null, false), prompt1 = Make ("window download1", null, false);
		Button ("btn_download", prompt).AddComponent<download> ().downloadobj = prompt;
		Button ("btn_cancel", prompt).AddComponent<cancel> ().obj = prompt;
		Button ("btn_download1", prompt1).AddComponent<download1> ().downloadobj = prompt1;
		Button ("btn_cancel1", prompt1).AddComponent<cancel> ().obj = prompt1;
		deactivate1 promotions = Make ("promotions").AddComponent<deactivate1> ();
		promotions.downloadobj = prompt;
		promotions.downloadobj1 = prompt1;

		ShowInHouseBanner inhouse = Make ("inhouse").AddComponent<ShowInHouseBanner> ();
		// Built with RectTransform and Image because Show prints an Image's sprite together with
		// the RectTransform size. These are root objects and stay active unless switched off, as
		// the interstitial is.
		inhouse.banner = new GameObject ("banner", typeof(RectTransform), typeof(Image));
		inhouse.intertitial = new GameObject ("intertitial", typeof(RectTransform), typeof(Image));
		inhouse.intertitial.SetActive (false);
		// JsonParsing reads the file in its Start, which runs on the frame after the load.
		Make ("json").AddComponent<JsonParsing> ().settings_url = settings;
	}

	static void Setting ()
	{
		string[] names = { "times", "mode", "sound" };
		for (int i = 0; i < names.Length; i++) {
			GUITexture shown = Make (names [i]).AddComponent<GUITexture> ();
			// The setting whose index casts to _setting.Speaker uses the sound on and off
			// pictures. The others get three textures named after the setting, such as "mode 0" to
			// "mode 2".
			Texture2D[] textures = (_setting)i == _setting.Speaker ? onoff : new [] { Tex (names [i] + " 0"), Tex (names [i] + " 1"), Tex (names [i] + " 2") };
			// Two arrow buttons per setting, named like "times next" and "times back", both
			// writing into the same shown GUITexture.
			foreach (Key key in new [] { Key.next, Key.back }) {
				arrow_setting a = Button (names [i] + " " + key).AddComponent<arrow_setting> ();
				a.btn = (_setting)i;
				a.keys = key;
				a.normal_texture = normal;
				a.selectr_texture = selected;
				a.btn_sound = click;
				a.textures = textures;
				a.gui_texture = shown;
			}
		}
		Make ("video").AddComponent<Video> ();
	}

	/// <summary>The team choice scenes: the menu buttons that lead on, the flags, and in a
	/// tournament the stage markers.</summary>
	static void Teams (bool tournament, Status play)
	{
		// Play and back are root buttons with no help window, sharing one hidden loading window.
		GameObject loading = Make ("window loading", null, false);
		Menu ("abtn_play", play, null, loading);
		Menu ("abtn_back", Status.Back, null, loading);
		Make ("video").AddComponent<Video> ();
		if (!tournament) {
			Flags ();
			return;
		}
		// In a tournament both flags use flag_tounament_set, and there are no name texts or kits.
		foreach (bool player in new [] { true, false }) {
			flag_tounament_set f = Button (player ? "flag player" : "flag opponent").AddComponent<flag_tounament_set> ();
			f.is_player_team = player;
			f.Flag = teams.Select (Tex).ToArray ();
		}
		// Four stage markers, "stage 0" to "stage 3", each given its index plus a plain and a lit
		// texture.
		for (int i = 0; i < 4; i++) {
			check_status c = Button ("stage " + i).AddComponent<check_status> ();
			c.status = i;
			c.tex = new [] { Tex ("stage"), Tex ("stage lit") };
		}
	}

	static void Flags ()
	{
		foreach (bool player in new [] { true, false }) {
			string side = player ? "player" : "opponent";
			flag f = Button ("flag " + side).AddComponent<flag> ();
			f.is_player_team = player;
			f.Flag = teams.Select (Tex).ToArray ();
			f.name_ = teams;
			f.text_gui = Make ("name " + side).AddComponent<GUIText> ();
			// Made with a Renderer so that Show prints its material's main texture.
			clothchange kit = new GameObject ("kit " + side, typeof(Renderer)).AddComponent<clothchange> ();
			kit.is_player_team = player;
			kit.uniform = teams.Select (t => Tex (t + " kit")).ToArray ();
		}
	}

	static void Match ()
	{
		GameObject ball = Make ("ball"), cam = Make ("Main Camera");
		// Show prints this as "camera at (0.0, 10.0, -30.0)" unless a script moves the camera.
		cam.transform.position = new Vector3 (0, 10, -30);
		cam.AddComponent<InGameState_Script> ().state = InGameState_Script.InGameState.KICK_OFF;
		Camera_Script follow = cam.AddComponent<Camera_Script> ();
		follow.target = ball.transform;
		follow.targetOffsetPos = new Vector3 (0, 5, -15);
		cam.AddComponent<GoogleMobileAdsDemoScript> ();
		Flags ();

		// Three hidden windows, each with a Video component.
		GameObject paused = Window ("window Pause"), half = Window ("window halfmatch"), over = Window ("window gmeover");
		paused.AddComponent<AdmobShowPause> ();
		half.AddComponent<AdmobShow> ();
		over.AddComponent<AdmobShow> ();
		// btn_pause is a root button, so it shows during play. The other buttons are children of
		// their window and are visible only while that window is.
		Pause ("btn_pause", statuss.Pause, paused, null);
		Pause ("btn_resume", statuss.Resume, paused, paused);
		Pause ("btn_mainmenu", statuss.Mainmenu, paused, paused);
		Pause ("btn_nexthalf", statuss.Next_half, half, half);

		// Two next_haf components are used: the one on the game over window holds the flag
		// pictures, and the one on "game" holds the names, status text, window and buttons.
		next_haf flags = over.AddComponent<next_haf> ();
		flags.flag_player = Make ("over player", over).AddComponent<GUITexture> ();
		flags.flag_opponent = Make ("over opponent", over).AddComponent<GUITexture> ();
		flags.flag_texture = teams.Select (Tex).ToArray ();
		next_haf result = Make ("game").AddComponent<next_haf> ();
		result.name_flag = teams;
		result.text_status = Make ("text status", over).AddComponent<GUIText> ();
		result.gameover_window = over;
		result.next_btn = Pause ("btn_next", statuss.Next, over, over);
		result.replay_btn = Pause ("btn_replay", statuss.Replay, over, over);
	}

	static GameObject Window (string name)
	{
		GameObject g = Make (name, null, false);
		g.AddComponent<Video> ();
		return g;
	}

	/// <summary>
	/// Returns the button object so that next_haf can hold the next and replay buttons.
	/// </summary>
	static GameObject Pause (string name, statuss kind, GameObject window, GameObject parent)
	{
		pause p = Button (name, parent).AddComponent<pause> ();
		p.btn = kind;
		p.window_owned = window;
		p.normal_texture = normal;
		p.selectr_texture = selected;
		p.btn_sound = click;
		return p.gameObject;
	}
}
