using UnityEngine;

/// <summary>
/// Sound on/off toggle; texture 0 shows on and texture 1 shows off.
/// </summary>
public class btns_sound : MonoBehaviour {
	
static	public string ClickOnButtns=null;
	
	public Texture2D[]	btns_texture;
	public GUITexture	btns_gui;
	public AudioClip ButtonClickSound;

	void OnMouseUp ()
		{
			if (!IsMobile ()) {
				
				if (PlayerPrefs.GetInt ("sound") == 1) { //if sound is on...
						PlayerPrefs.SetInt ("sound", 0); //make it off
						btns_gui.guiTexture.texture = btns_texture [1];//enable off button
				} else {
						PlayerPrefs.SetInt ("sound", 1);//make it on
						btns_gui.guiTexture.texture = btns_texture [0];//enable on button
				}
		}
		} //OnMouseUp

	void Start () {
		
		// Repeats the main menu first-run check, so whichever Start runs first turns sound on.
		if(PlayerPrefs.GetInt("is_first_time_game_star")==0){ //check is player is visiting first time or not.
		PlayerPrefs.SetInt("is_first_time_game_star",1);//Now player visit first time.write save data
			PlayerPrefs.SetInt("sound",1) ; //on the sound
		}
		
		if (PlayerPrefs.GetInt ("sound") == 1)
	    btns_gui.guiTexture.texture=btns_texture[0];
		else
		btns_gui.guiTexture.texture=btns_texture[1];
	}
	
	void Update () {
		
			if (Input.touchCount > 0)
				{
					for (int i = 0; i < Input.touchCount; i++)
						{
							Touch touch = Input.GetTouch (i);
							if (touch.phase == TouchPhase.Began && guiTexture.HitTest (touch.position))
								{
									// Plays the click only if sound was on before the toggle.
									if(PlayerPrefs.GetInt("sound")==1) 
										audio.PlayOneShot(ButtonClickSound);
												
								}
									
							if (touch.phase == TouchPhase.Ended)
									{
										// Toggles on release over the button, the touch form of
										// OnMouseUp.
										if (guiTexture.HitTest (touch.position))
											
												if (PlayerPrefs.GetInt ("sound") == 1) {
														PlayerPrefs.SetInt ("sound", 0);
														btns_gui.guiTexture.texture = btns_texture [1];
													} else {
														PlayerPrefs.SetInt ("sound", 1);
														btns_gui.guiTexture.texture = btns_texture [0];
													}
									
									}						
						}				
				}
	}
	
		public bool IsMobile ()
		{  //Check If the current platform is Iphone or Android
	
		       if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
					    return true;
				else
					   return false;
		}
	
}
