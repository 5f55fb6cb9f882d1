/*
 * Drives the game through a text command host and checks what it reports. The constructor walks up
 * from the test binary's folder to the first one holding "src", makes it the working directory and
 * starts the host, keeping its startup lines. Each test sends commands through Do and checks the
 * returned lines together with PlayerPrefs, the loaded level, Time.timeScale and static fields of
 * game scripts. That state is shared across the whole process, so the assembly attribute turns off
 * parallel runs, and some tests call Host.Start again to get back to a fresh main menu.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh install at the main menu, driven through the host's
/// scenes and commands as a player would.</summary>
public class GameTests
{
	/// <summary>
	/// Startup lines from Host.Start, one per element; only the first test reads them.
	/// </summary>
	readonly string[] start;

	public GameTests ()
	{
		string dir = System.AppContext.BaseDirectory;
		// If no ancestor has a "src" folder, GetDirectoryName reaches null at the root and
		// Path.Combine then throws ArgumentNullException.
		while (!Directory.Exists (Path.Combine (dir, "src")))
			dir = Path.GetDirectoryName (dir);
		// Set before Host.Start so relative paths used in this process resolve against the project
		// root.
		Directory.SetCurrentDirectory (dir);
		start = Host.Start ().Split ('\n');
	}

	/// <summary>
	/// Splitting on '\n' makes each reported line one element, so Assert.Contains matches whole
	/// lines rather than substrings.
	/// </summary>
	static string[] Do (string command)
	{
		return Host.Do (command).Split ('\n');
	}

	/// <summary>
	/// Searches Engine.Objects rather than GameObject.Find, so tests can reach objects that start
	/// inactive. First throws if no object has that name.
	/// </summary>
	static GameObject Hidden (string name)
	{
		return Engine.Objects.First (g => g.name == name);
	}

	// What the game does

	[Fact]
	public void Start_LoadsTheMainMenuWithFirstRunDefaults ()
	{
		// Take (3) checks order as well as content: splash, then the menu, then the theme.
		Assert.Equal (new [] { "level splash", "level mainmenu", "music theme plays" }, start.Take (3));
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Equal (1, PlayerPrefs.GetInt ("is_first_time_game_star"));
		Assert.Equal (0, PlayerPrefs.GetInt ("flag_player_no"));
		Assert.Equal (2, PlayerPrefs.GetInt ("flag_oplayer_no"));
		Assert.Contains ("btn_sound1: sound on", start);
	}

	[Fact]
	public void MainMenuButtons_EachDoesItsOwnAction ()
	{
		// Each button is tried from the main menu, reloading it between clicks, and escape from
		// the menu is expected to load the Quit level.
		string[] seen = Do ("click abtn_QuickPlay");
		Assert.Contains ("sound click", seen);
		Assert.Contains ("animation out_more on abtn_more", seen);
		Assert.Equal ("Quickplay", Application.loadedLevelName);
		Assert.Equal (1, PlayerPrefs.GetInt ("is_Quickmatch"));
		Do ("level mainmenu");
		Do ("click abtn_setting");
		Assert.Equal ("setting", Application.loadedLevelName);
		Do ("level mainmenu");
		Do ("key escape");
		Assert.Equal ("Quit", Application.loadedLevelName);
	}

	[Fact]
	public void MenuWindows_PlayShopAndQuit ()
	{
		string[] seen = Do ("click btn_play");
		Assert.Contains ("window play", seen);
		// While the play window is open, the quick-play button is not reported back as normal.
		Assert.DoesNotContain ("abtn_QuickPlay: normal", seen);
		// Restarts the host so the next button is pressed from a fresh main menu.
		Host.Start ();
		Assert.Contains ("window shop", Do ("tap btn_shop"));
		Host.Start ();
		Assert.Contains ("quit", Do ("click btn_quit"));
	}

	[Fact]
	public void Help_BlocksTheMenuUntilClosed_AndCancelHidesItsPrompt ()
	{
		Assert.Contains ("window help", Do ("click abtn_hellp"));
		Do ("click abtn_setting");
		// With help open, the settings button does nothing and the level stays mainmenu.
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Assert.DoesNotContain ("window help", Do ("click window help"));
		Do ("click abtn_hellp");
		Do ("key escape");
		// Escape while help is open clears the static press flag.
		Assert.False (MainMenuScript.is_btn_press);

		Host.Start ();
		// The download prompt starts inactive, so it is switched on by hand before cancel hides
		// it.
		Hidden ("window download").SetActive (true);
		Assert.DoesNotContain ("window download", Do ("click btn_cancel"));
	}

	[Fact]
	public void Sound_TogglesSwitchTheSettingAndTheMusic ()
	{
		Assert.Contains ("btn_sound: sound off", Do ("click btn_sound"));
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		// With sound saved as 0, loading the menu reports the theme stopping.
		Assert.Contains ("music theme stops", Do ("level mainmenu"));
		Assert.Contains ("btn_sound1: sound on", Do ("tap btn_sound1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		// Repeats both toggles with the host set to Android, expecting the same results there.
		Do ("platform Android");
		Assert.Contains ("btn_sound: sound off", Do ("tap btn_sound"));
		Assert.Contains ("btn_sound1: sound on", Do ("tap btn_sound1"));
	}

	[Fact]
	public void Settings_StepAndSave_AndEscapeReturns ()
	{
		Do ("level setting");
		// A fresh install stores times as 0, so one step forward gives 1, both on screen and in
		// prefs.
		Assert.Contains ("times: times 1", Do ("click times next"));
		Assert.Equal (1, PlayerPrefs.GetInt ("times"));
		Do ("key escape");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Do ("level setting");
		Do ("platform Android");
		Do ("tap mode next");
		Assert.Equal (1, PlayerPrefs.GetInt ("mode"));
		Do ("key escape");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
	}

	[Fact]
	public void Shop_ShowsPointsSwitchesPanels_AndEscapeReturns ()
	{
		Do ("pref total_points 40");
		// The points label is shown with a leading ": " before the value.
		Assert.Contains ("text points: \": 40\"", Do ("click btn_shop"));
		string[] seen = Do ("click btn_environment");
		Assert.Contains ("window environment", seen);
		Assert.DoesNotContain ("window shop", seen);
		Host.Start ();
		Do ("click btn_shop");
		seen = Do ("key escape");
		Assert.DoesNotContain ("window shop", seen);
		Assert.Contains ("abtn_QuickPlay: normal", seen);
		Assert.DoesNotContain ("quit", seen);
	}

	[Fact]
	public void Teams_ShowFlagsKitsAndTheTournamentOpponent ()
	{
		Do ("pref flag_player_no 1");
		Do ("pref flag_oplayer_no 3");
		string[] seen = Do ("level Quickplay");
		Assert.Contains ("flag player: Brazil", seen);
		Assert.Contains ("name opponent: \"France\"", seen);
		Assert.Contains ("kit opponent: France kit", seen);
		// Tournament stage 1 with group slot 5 makes the tournament scene copy 5 into
		// flag_oplayer_no, showing Italy, with stage 1 lit and stage 2 not.
		Do ("pref tounament_status 1");
		Do ("pref group_t_1 5");
		seen = Do ("level tounament_1");
		Assert.Equal (5, PlayerPrefs.GetInt ("flag_oplayer_no"));
		Assert.Contains ("flag opponent: Italy", seen);
		Assert.Contains ("stage 1: stage lit", seen);
		Assert.Contains ("stage 2: stage", seen);
	}

	[Fact]
	public void Camera_EasesTowardsTheBallAtKickOff ()
	{
		Do ("level match");
		Do ("wait 1");
		Vector3 at = GameObject.Find ("Main Camera").transform.position;
		// After one second the camera's height and depth sit in these ranges while it eases toward
		// the ball.
		Assert.InRange (at.y, 5.5f, 7);
		Assert.InRange (at.z, -19, -16);
	}

	[Fact]
	public void Pause_StopsTimeAndResumeRestoresIt ()
	{
		Do ("level match");
		Assert.Contains ("window Pause", Do ("click btn_pause"));
		Assert.Equal (0, Time.timeScale);
		Assert.DoesNotContain ("window Pause", Do ("click btn_resume"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void MatchEnd_ShowsTheWinnerAndOffersReplayInAQuickMatch ()
	{
		Do ("level match");
		Do ("pref score_player 2");
		Do ("pref is_Quickmatch 1");
		Do ("send game winner");
		string[] seen = Do ("send game manage_window");
		Assert.Contains ("window gmeover", seen);
		// Player score 2 against an unset opponent score makes the player's team the winner; the
		// text is matched exactly as the game spells it.
		Assert.Contains ("text status: \"Argentina  Is Winer\"", seen);
		Assert.Contains ("over opponent: England", seen);
		Assert.Contains ("btn_replay: normal", seen);
		Assert.DoesNotContain ("btn_next: normal", seen);
	}

	[Fact]
	public void Promotion_OpensTheStorePageAndHidesThePrompt ()
	{
		Hidden ("window download1").SetActive (true);
		string[] seen = Do ("click btn_download1");
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.game", seen);
		Assert.DoesNotContain ("window download1", seen);
	}

	[Fact]
	public void JsonParsing_SetsTheFieldsAndBothSprites ()
	{
		string dir = Directory.CreateTempSubdirectory ().FullName;
		File.WriteAllBytes (Path.Combine (dir, "b.png"), Png (20, 10));
		File.WriteAllBytes (Path.Combine (dir, "i.png"), Png (30, 40));
		File.WriteAllText (Path.Combine (dir, "s.json"), "{\"banner\": \"true\", \"banner_duration\": 7, \"banner_imgurl\": \"" + dir + "/b.png\", \"interstitial_imgurl\": \"file://" + dir + "/i.png\"}");
		Do ("level Quit");
		// settings_url is assigned after AddComponent, so the checks depend on the component
		// reading it later, during the 0.2 s wait.
		new GameObject ("json").AddComponent<JsonParsing> ().settings_url = Path.Combine (dir, "s.json");
		Do ("wait 0.2");
		Assert.Equal ("true", JsonParsing.str_banner);
		Assert.Equal ("7", JsonParsing.str_banner_duration);
		// Keys missing from the JSON leave their fields null.
		Assert.Null (JsonParsing.str_AMbanner_onloading);
		// The sprite sizes come only from the header bytes written by Png: a banner 20 wide and an
		// interstitial 40 high.
		Assert.Equal (20, JsonParsing.spriteImageBanner.texture.width);
		Assert.Equal (40, JsonParsing.spriteImageIntertitial.texture.height);
	}

	/// <summary>A PNG header holding the image's size, big-endian.</summary>
	static byte[] Png (int width, int height)
	{
		// Only the size bytes are filled. The casts keep the low eight bits, so width 300 gives
		// png[18] = 1 and png[19] = 44; sizes above 65535 lose their high bits.
		byte[] png = new byte[24];
		png [18] = (byte)(width >> 8);
		png [19] = (byte)width;
		png [22] = (byte)(height >> 8);
		png [23] = (byte)height;
		return png;
	}

	[Fact]
	public void AdMob_ShowsTheBannerAndTheGameOverInterstitial ()
	{
		// Lets 0.2 s of game time pass before loading a scene, as the video and ad-flag tests also
		// do.
		Do ("wait 0.2");
		Assert.Contains ("ad banner shown", Do ("level match"));
		Do ("send game manage_window");
		Assert.Contains ("ad interstitial shown", Do ("wait 0.6"));
	}

	[Fact]
	public void InHouseAds_ShowAtTheirSize_InterstitialOnceARun_AndOpenTheirLink ()
	{
		// The counter is static and outlives a host restart. Zeroing it lets the interstitial show
		// on this run, and leaving it alone before the Host.Start below means the second run shows
		// only the banner.
		ShowInHouseBanner.counter = 0;
		string[] seen = Do ("wait 1.2");
		Assert.Contains ("banner: banner 320x50", seen);
		Assert.Contains ("intertitial: interstitial 300x250", seen);
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.game", Do ("send inhouse InHouseBannerUrl"));
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.example.football.game", Do ("send inhouse InHouseIntertitialUrl"));
		Host.Start ();
		seen = Do ("wait 1.2");
		Assert.Contains ("banner: banner 320x50", seen);
		Assert.DoesNotContain ("intertitial: interstitial 300x250", seen);
	}

	[Fact]
	public void Video_ShownOnTheQuickMatchScene ()
	{
		Do ("wait 0.2");
		Assert.Contains ("ad video shown", Do ("level Quickplay"));
	}

	// The rules under it

	[Fact]
	public void MainMenu_RoutesTournamentsAndOpensPages ()
	{
		Assert.Contains ("open https://play.google.com/store/apps/dev?id=DEVELOPER_ID", Do ("click abtn_more"));
		// The tournament button clears is_Quickmatch, and the play button's target depends on the
		// scene and team flag: shop_football without a team, tounament_2 with one, LoadingScene5
		// from Quickplay.
		Do ("click abtn_tournament");
		Assert.Equal ("tounament_1", Application.loadedLevelName);
		Assert.Equal (0, PlayerPrefs.GetInt ("is_Quickmatch"));
		Do ("click abtn_back");
		Do ("click abtn_newtournament");
		Assert.Equal ("shop_football", Application.loadedLevelName);
		Do ("pref is_tounament_team_set 1");
		Do ("click abtn_play");
		Assert.Equal ("tounament_2", Application.loadedLevelName);
		Do ("level Quickplay");
		Do ("click abtn_play");
		Assert.Equal ("LoadingScene5", Application.loadedLevelName);
	}

	[Fact]
	public void Settings_ClampAtBothEnds_AndSoundNextBackSaveOffOn ()
	{
		Do ("level setting");
		string[] seen = null;
		// Four steps each way show the value clamped to the range 0 to 2.
		for (int i = 0; i < 4; i++)
			seen = Do ("click times next");
		Assert.Contains ("times: times 2", seen);
		for (int i = 0; i < 4; i++)
			seen = Do ("click times back");
		Assert.Contains ("times: times 0", seen);
		// For sound, next turns it off (0) and back turns it on (1).
		Assert.Contains ("sound: sound off", Do ("click sound next"));
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.Contains ("sound: sound on", Do ("click sound back"));
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
	}

	[Fact]
	public void TournamentStage_WinAdvancesToThree_LossOnlyFromZero_ElseResets ()
	{
		Do ("level match");
		// Cases: a win at stage 2 gives 3, a win at 3 gives 0, a 0-1 loss at stage 0 gives 1, and
		// a 2-2 draw at stage 1 gives 0. The last call leaves a draw, so the status reads
		// withdraw.
		Assert.Equal (3, StageAfter (2, 1, 0));
		Assert.Equal (0, StageAfter (3, 1, 0));
		Assert.Equal (1, StageAfter (0, 0, 1));
		Assert.Equal (0, StageAfter (1, 2, 2));
		Assert.Contains ("text status: \"WithDraw !\"", Do ("wait 0"));
	}

	/// <summary>
	/// Sets the stage, team flag and both scores, sends winner and then manage_window, and returns
	/// the stored stage. The next button and the team-set flag must both appear only when the stage
	/// went up.
	/// </summary>
	static int StageAfter (int stage, int player, int opponent)
	{
		Do ("pref is_tounament_team_set 1");
		Do ("pref tounament_status " + stage);
		Do ("pref score_player " + player);
		Do ("pref score_opponent " + opponent);
		Do ("send game winner");
		string[] seen = Do ("send game manage_window");
		int now = PlayerPrefs.GetInt ("tounament_status");
		Assert.Equal (now > stage, seen.Contains ("btn_next: normal"));
		Assert.Equal (now > stage, PlayerPrefs.GetInt ("is_tounament_team_set") == 1);
		return now;
	}

	[Fact]
	public void Pause_RefusedAfterGameOver_AndEveryExitRestoresTime ()
	{
		Do ("level match");
		// With is_game_over set to 1, pause is refused and time keeps running at 1.
		Do ("pref is_game_over 1");
		Do ("click btn_pause");
		Assert.Equal (1, Time.timeScale);
		Do ("pref is_game_over 0");
		Do ("click btn_pause");
		Do ("click btn_mainmenu");
		Assert.Equal ("mainmenu", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
		// For each value, the game-over window is built as a quick match and time is forced to 0.
		// The flag is then changed before replay, so the target comes from the flag at click time:
		// 1 loads LoadingScene5, 0 loads tounament_1, and both restore timeScale to 1.
		foreach (string quick in new [] { "0", "1" }) {
			Do ("level match");
			Do ("pref is_Quickmatch 1");
			Do ("send game manage_window");
			Time.timeScale = 0;
			Do ("pref is_Quickmatch " + quick);
			Do ("click btn_replay");
			Assert.Equal (quick == "1" ? "LoadingScene5" : "tounament_1", Application.loadedLevelName);
			Assert.Equal (1, Time.timeScale);
		}
	}

	[Fact]
	public void Promotions_CountCyclesAndPicksThePrompt ()
	{
		List<int> counts = new List<int> ();
		for (int i = 0; i < 4; i++) {
			string[] seen = Do ("level mainmenu");
			// Substring (11) skips the "log count :" prefix, which is 11 characters long.
			int count = int.Parse (seen.First (l => l.StartsWith ("log count :")).Substring (11));
			Assert.Equal (count == 2, seen.Contains ("window download"));
			Assert.Equal (count == 0, seen.Contains ("window download1"));
			counts.Add (count);
			// At count 1, the prompts are checked against count: closing the download prompt
			// raises 4 to 5, and closing the download1 prompt resets it to 0.
			if (count == 1) {
				Do ("pref count 4");
				Hidden ("window download").SetActive (true);
				Do ("wait 0");
				Assert.Equal (5, PlayerPrefs.GetInt ("count"));
				Hidden ("window download1").SetActive (true);
				Do ("wait 0");
				Assert.Equal (0, PlayerPrefs.GetInt ("count"));
			}
		}
		// Each menu load's count must be the previous one plus one, wrapping from 3 back to 0.
		for (int i = 1; i < 4; i++)
			Assert.Equal ((counts [i - 1] + 1) % 4, counts [i]);
	}

	[Fact]
	public void Camera_SnapsBehindTheCornerTaker_AndStaysPutWithoutOne ()
	{
		Do ("level match");
		Transform cam = GameObject.Find ("Main Camera").transform;
		InGameState_Script match = cam.GetComponent<InGameState_Script> ();
		// In the corner state with no taker set, the camera must not move over half a second.
		match.state = InGameState_Script.InGameState.CORNER_DOING;
		string before = cam.position.ToString ();
		Do ("wait 0.5");
		Assert.Equal (before, cam.position.ToString ());
		match.candidateToThrowIn = new GameObject ("taker");
		match.candidateToThrowIn.transform.position = new Vector3 (10, 0, 0);
		Do ("wait 0");
		// With the taker at (10, 0, 0), the camera snaps to the taker's x, height 3 and depth -15.
		Assert.Equal ("(10.0, 3.0, -15.0)", cam.position.ToString ());
	}

	[Fact]
	public void Ads_OffUnlessTheSettingIsOne_AndTheInHouseBannerHides ()
	{
		Do ("wait 0.2");
		// Ads show only when a setting is "1". Here "true", "0" and null all leave the video and
		// both game-over ads off.
		JsonParsing.str_SAinterstitial_quick = "true";
		JsonParsing.str_AMinterstitial_oncomplete = "0";
		JsonParsing.str_SAinterstitial_oncomplete = null;
		Assert.DoesNotContain ("ad video shown", Do ("level Quickplay"));
		Do ("level match");
		Do ("send game manage_window");
		string[] seen = Do ("wait 0.6");
		Assert.DoesNotContain ("ad interstitial shown", seen);
		Assert.DoesNotContain ("ad video shown", seen);

		Do ("level mainmenu");
		// The in-house banner appears after 1.2 s and is hidden again within the next 5 s.
		Assert.Contains ("banner: banner 320x50", Do ("wait 1.2"));
		Assert.DoesNotContain ("banner: banner 320x50", Do ("wait 5"));
	}
}
