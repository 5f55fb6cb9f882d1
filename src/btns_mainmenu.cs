/*
 * A main menu button whose action depends on the btnType string: play and shop hide the main menu
 * and show their window, and quit exits the application. On desktop, mouse events drive the hover
 * texture and the action; on mobile, Update handles touches. Both paths end in btns_action. Start
 * turns sound on the first time the game runs, using a saved flag to detect this.
 */
using UnityEngine;

public class btns_mainmenu : MonoBehaviour {
	
	public string btnType;
	
static	public string ClickOnButtns=null;
	
	public Texture2D[]	btns_texture;
	public GUITexture	btns_gui;
	public AudioClip ButtonClickSound ;  
	
	
	//######  my btn references
	public GameObject mainmenu_window;
	public GameObject playmenu_window;
	public GameObject shop_window;
	
	/// <summary>
	/// The hover sound plays on every platform when sound is 1; only the texture swap is limited to
	/// non-mobile.
	/// </summary>
	void OnMouseEnter(){
		
		if(PlayerPrefs.GetInt("sound")==1) //if sound is on play
			audio.PlayOneShot(ButtonClickSound);
		
		if (!IsMobile())
			btns_gui.guiTexture.texture=btns_texture[1];
		
	}

	    void OnMouseExit()
		{
			if (!IsMobile ())
				btns_gui.guiTexture.texture=btns_texture[0];
			
		}

		void OnMouseUp ()
		{
			if (!IsMobile ()) {
				btns_action();
			}
		}


	void Start () {

		// A missing key reads as 0, so this branch runs only until the flag has been saved once.
		if (PlayerPrefs.GetInt ("is_first_time_game_star") == 0) {
						PlayerPrefs.SetInt ("is_first_time_game_star", 1);//Now player visit first time.write save data
						PlayerPrefs.SetInt ("sound", 1); //on the sound
				}
	}

	
	public void btns_action(){
		
			// A btnType that matches none of the three strings does nothing.
			if(btnType=="play")
			{
				mainmenu_window.SetActiveRecursively(false);
				playmenu_window.SetActiveRecursively(true);
			
			}
			else if(btnType=="shop"){
				
				mainmenu_window.SetActiveRecursively(false);
				shop_window.SetActiveRecursively(true);
			
			}
			else if(btnType=="quit"){
				
				Application.Quit();
				Debug.Log("quit");
				
			}
		
		
	}
	void Update () {
		
			if (Input.touchCount > 0)
				{
					for (int i = 0; i < Input.touchCount; i++)
						{
							Touch touch = Input.GetTouch (i);
							if (touch.phase == TouchPhase.Began && guiTexture.HitTest (touch.position))
									{
									
										if(PlayerPrefs.GetInt("sound")==1) //if sound is on play
												audio.PlayOneShot(ButtonClickSound);
										
										btns_gui.guiTexture.texture=btns_texture[1];
									}
							if (touch.phase == TouchPhase.Ended)
									{
										if (guiTexture.HitTest (touch.position))
												btns_action();
											
											btns_gui.guiTexture.texture=btns_texture[0];
									}
						}
				}
				
     // Escape quits the application from any main menu button, because every instance runs this
     // check.
     if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		
		
	}
		public bool IsMobile ()
		{  //Check If the current platform is Iphone
	
		       // Only iPhone counts as mobile here, whereas arrow_setting also treats Android as
		       // mobile.
		       if (Application.platform == RuntimePlatform.IPhonePlayer)
					    return true;
				else
					   return false;
		}
	
	
}
