/*
 * Drives one menu button shown as a GUITexture. Touches on Android, or mouse events elsewhere,
 * swap its texture, play a click sound and call ActionUp. ActionUp branches on btn to store match
 * flags in PlayerPrefs, show the loading or help window, and load a scene or open a store page.
 * The static is_btn_press is shared by every button instance. Once a press sets it, OnMouseUp
 * ignores further clicks until reset clears it. Start also writes default PlayerPrefs on first
 * run.
 */
using UnityEngine;
using System.Collections;

public class MainMenuScript : MonoBehaviour {
	
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	private enum Status
	{
		Play_quick_match,
		Play_tounament,
		Quick_Match,
		Tournament,
		Back,
		New_tounament,
		MoreGames,
		Rating,
		Setting,
		Helps,
		ZIGZAG,
		HUNTING
	};
	/// <summary>
	/// Picks the case ActionUp runs and decides whether btn_animtions plays the exit animations.
	/// </summary>
	public global::Status btn;
	
	public static bool is_btn_press;
	
	public GameObject Loaing_window;
	public GameObject Help_window;
	// Use this for initialization
	void Start () {
	 	// Each instance clears the shared flag when it starts, so a freshly loaded menu accepts
	 	// clicks.
	 	is_btn_press = false;
		
		PlayerPrefs.SetInt ("is_match_start", 1);
		// The player-number key marks a first run. Defaults are written only when it is absent, so
		// later choices are kept.
		if (PlayerPrefs.HasKey ("flag_player_no") == false) {
			PlayerPrefs.SetInt ("flag_player_no", 0);
			PlayerPrefs.SetInt ("flag_oplayer_no", 2);
			PlayerPrefs.SetInt("sound",1);
		}
		
	
	}
	
	public void play_btn_sound(){
	
		// Only a stored 1 plays the sound, so a missing key reads as 0 and stays silent.
		if (PlayerPrefs.GetInt ("sound") == 1) {
			audio.PlayOneShot(btn_sound);
		}
	}

	void Update () {

		if(Input.touchCount> 0)
		{
			// A touch that begins on the button highlights it. Any touch that ends restores the
			// normal texture, and ActionUp runs only if the release is inside. This path does not
			// check is_btn_press.
			for (int i = 0; i < Input.touchCount; i++) {
				Touch tch=Input.GetTouch(i);
				if (tch.phase == TouchPhase.Began && guiTexture.HitTest(tch.position)) {
					guiTexture.texture = selectr_texture;
					play_btn_sound();
					
				}
				if(tch.phase == TouchPhase.Ended)
				{
					if (guiTexture.HitTest(tch.position)) {

						ActionUp();// btn click
					
					}
					guiTexture.texture= normal_texture;
					
					
				}
				
			}
		}

		
		// Only an instance whose btn is Rating reacts to Escape, which is also the Android back
		// key.
		if (btn == global::Status.Rating && Input.GetKeyDown (KeyCode.Escape)) {
						Application.LoadLevel ("Quit");	
		}
		
	
	}
	
	void OnMouseEnter () {
	
		
		// On Android these mouse events are skipped because touches are handled in Update.
		if (IsMobile () == false) {
			guiTexture.texture= selectr_texture;
			
			play_btn_sound();
		}

		
	}
	
	void OnMouseExit()
	{
		if(IsMobile()==false)
		guiTexture.texture= normal_texture;
	}

	void OnMouseUp () {
	

		
		// The shared flag blocks clicks on every button after a press that set it.
		if (is_btn_press == false) {
		
			if(IsMobile()==false)
			ActionUp();// btn click
		
		}
		
	}

	 public void ActionUp(){

		btn_animtions ();
		
		switch (btn) {
		case global::Status.Quick_Match:
			
			PlayerPrefs.SetInt ("is_Quickmatch", 1);
			is_btn_press = true;
			// The coroutine runs on its own, and LoadLevel below runs without waiting for it.
			StartCoroutine (Wait ());
			Loaing_window.SetActive (true);
			Application.LoadLevel ("Quickplay");
			break;

		case global::Status.Play_quick_match:

			is_btn_press = true;
			Loaing_window.SetActive (true);
			Application.LoadLevel ("LoadingScene5");
				PlayerPrefs.SetInt ("is_match_start", 1);
				PlayerPrefs.SetInt ("is_Quickmatch", 1);

			break;

		case global::Status.Play_tounament:

			is_btn_press = true;
			PlayerPrefs.SetInt ("is_match_start", 1);
			Loaing_window.SetActive (true);
			PlayerPrefs.SetInt ("is_Quickmatch", 0);

			// A stored 0 or missing key opens tounament_1; any other value opens tounament_2.
			if (PlayerPrefs.GetInt ("is_tounament_team_set") == 0) {
				Application.LoadLevel ("tounament_1");
			} else {
				Application.LoadLevel ("tounament_2");
			}

			break;
				
		case global::Status.Tournament:
			
			is_btn_press = true;
			
			PlayerPrefs.SetInt ("is_Quickmatch", 0);
			PlayerPrefs.SetInt ("is_match_start", 1);
				
				StartCoroutine (Wait ());
				Loaing_window.SetActive (true);
				
				if (PlayerPrefs.GetInt ("is_tounament_team_set") == 0) {
						
						Application.LoadLevel ("tounament_1");
				} else {
						
						Application.LoadLevel ("tounament_2");
				}

				
			break;
				
				
				
		case global::Status.Back:
				Loaing_window.SetActive (true);
				Application.LoadLevel ("mainmenu");

			break;
				
		case global::Status.New_tounament:
				
				
			is_btn_press = true;
				StartCoroutine (Wait ());
				
				Loaing_window.SetActive (true);
				Application.LoadLevel("shop_football");
				
				
			break;
		case global::Status.Setting:
				
			is_btn_press = true;
			Loaing_window.SetActive (true);
			StartCoroutine (Wait ());
			Application.LoadLevel ("setting");
				
			break;
		// The external-page cases leave is_btn_press unset, so the menu stays clickable
		// afterwards.
		case global::Status.Rating:
				
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.football.game");
				
			break;
		case global::Status.MoreGames:
				
			Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
					

			break;
				
		case global::Status.HUNTING:
				
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hunting.game");
			break;
				
		case global::Status.ZIGZAG:
				
			Application.OpenURL(string.Empty);
			break;
		case global::Status.Helps:
				
			// Clicks stay blocked while the help window is open, until reset runs.
			is_btn_press  = true;
			Help_window.SetActive(true);
			break;
			
		}
		 
	}
	
	public void	btn_animtions(){
		
		// Each path must exist under mainmenu with an Animation component, or the call throws.
		if (btn == global::Status.Quick_Match || btn == global::Status.Tournament || btn == global::Status.Setting) {

		GameObject.Find ("mainmenu/abtn_QuickPlay").gameObject.animation.Play ("out_quickplay");
		
		GameObject.Find ("mainmenu/abtn_tournament").gameObject.animation.Play ("out_tournametn");
		
		GameObject.Find ("mainmenu/abtn_setting").gameObject.animation.Play ("out_setting");
		
		GameObject.Find ("mainmenu/abtn_hellp").gameObject.animation.Play ("out_help");
		
			GameObject.Find ("mainmenu/abtn_more").gameObject.animation.Play ("out_more");

			}

		
	}
	
	public bool IsMobile () {
		// Only Android counts as mobile here.
		return Application.platform == RuntimePlatform.Android;
	}
	
	public void reset()
	{
		is_btn_press = false;
		
		
	}
	
	
	public IEnumerator Wait(){
		yield return new WaitForSeconds(1.5f);

	}
	
}
