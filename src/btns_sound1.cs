using UnityEngine;

/// <summary>
/// Same sound toggle as btns_sound, placed on another screen.
/// </summary>
public class btns_sound1 : MonoBehaviour {
	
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
		
		// First launch defaults to sound on; the flag is shared with the other first-run checks.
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
									// The click sound plays before toggling, so switching sound on
									// is silent.
									if(PlayerPrefs.GetInt("sound")==1) 
										audio.PlayOneShot(ButtonClickSound);
												
								}
									
							if (touch.phase == TouchPhase.Ended)
									{
										// The if covers the whole if/else below, so only a release
										// over the button toggles.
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
