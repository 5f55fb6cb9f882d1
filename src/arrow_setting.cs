/*
 * A settings arrow button that steps one of three saved preferences (times, mode or sound) forward
 * or back and shows the texture that matches the value. Start calls defaults, which reads the
 * stored value into a static counter and shows its texture. A tap on mobile or a mouse release
 * elsewhere calls ActionUp, which dispatches on btn to settime, setmode or setspeaker. Each of
 * these moves the counter within the textures range, saves it and updates gui_texture. Because the
 * counters are static, every arrow instance for the same setting shares one value.
 */
using UnityEngine;

public class arrow_setting : MonoBehaviour
{
	public Texture2D normal_texture;
	public Texture2D selectr_texture;
	public AudioClip btn_sound;
	
	public _setting btn = _setting.Times;
	public Key keys = Key.next;
	
	/// <summary>
	/// Static, so every arrow instance for a setting, whether next or back, reads and writes the
	/// same counter.
	/// </summary>
	public static int no_times=0;
	public static int no_mode=0;
	public static int no_speaker = 0;
	
	public Texture2D[] textures;
	public GUITexture gui_texture;
	int abc;
	
	void Start ()
	{
		defaults ();
	}
	
	void play_btn_sound(){
		
		if(PlayerPrefs.GetInt("sound")==1) // if sound is on
			audio.PlayOneShot(btn_sound);	//play btn cllick sound
		
	}
	
	void Update ()
	{
			if (Input.touchCount > 0)
				{
					for (int i = 0; i < Input.touchCount; i++)
						{
							Touch touch = Input.GetTouch (i);
							// A press inside the button highlights it and plays the click. A
							// release anywhere restores the normal texture, but only a release
							// inside the button runs the action.
							if (touch.phase == TouchPhase.Began && guiTexture.HitTest (touch.position))
									{
										guiTexture.texture = selectr_texture;
										play_btn_sound ();//play btn onMouthEnter sound
									}
							if (touch.phase == TouchPhase.Ended)
									{
										if (guiTexture.HitTest (touch.position))
												ActionUp();
										guiTexture.texture = normal_texture;
									}
						}
				}
				
				// Only arrows set to Times react to Escape by loading the main menu.
				if (btn == _setting.Times) 
       					if(Input.GetKeyDown(KeyCode.Escape))
							Application.LoadLevel("mainmenu");
			
	}
	
	
	void OnMouseEnter ()
	{
		if (!IsMobile ())
				{
					guiTexture.texture = selectr_texture;
				}
	}
	
	void OnMouseExit ()
	{
		if (!IsMobile ())
			guiTexture.texture = normal_texture;
	}
	
	void OnMouseUp ()
	{
		if (!IsMobile ())
			ActionUp ();
	}
	
	public void ActionUp ()
	{
		switch (btn) {
			case _setting.Times :
				settime ();
				break;
			case _setting.Mode :
				setmode ();
				break;
			case _setting.Speaker :
				setspeaker ();
				break;
		}
	}
	
	public void  defaults()
	{
		switch (btn) {
			case _setting.Times:
				no_times=PlayerPrefs.GetInt ("times");
				gui_texture.texture = textures [no_times];
				
				break;
	
			case _setting.Mode:
				
				no_mode=PlayerPrefs.GetInt ("mode");
				gui_texture.texture = textures [no_mode];
				break;
			
			case _setting.Speaker:
				
				no_speaker=PlayerPrefs.GetInt ("sound");
				// Sound is stored as 1 for on, so the index is flipped: a stored 1 shows
				// textures[0] and a stored 0 shows textures[1].
				gui_texture.texture = textures [1-no_speaker];
				break;
		}
	}
	
	public void  settime()
	{
		switch (keys) {
			
				case Key.next:
			
				// Keeps the counter within the texture indices. With 3 textures it stops at 2, and
				// further next presses leave it at 2 and save it again.
				if (no_times < textures.Length-1)
					no_times += 1;
				break;
				
				case Key.back:
				
				if (no_times > 0)
					no_times -= 1;
				break;
			}
			// Saved after every press, even when the counter was already at a bound.
			PlayerPrefs.SetInt ("times", no_times);
			gui_texture.texture = textures [no_times];
	}
	
	public void  setmode()
	{
		switch (keys) {
			
				case Key.next:
			
					if (no_mode < textures.Length-1)
						no_mode += 1;
			break;
				
				case Key.back:
				
				if (no_mode > 0)
					no_mode -= 1;
			break;
			}
			PlayerPrefs.SetInt ("mode", no_mode);
			gui_texture.texture = textures [no_mode];
	}
	
	public void  setspeaker()
	{
		switch (keys) {
			
				case Key.next:
			
				// Next always stores sound 0 and back always stores 1, whether or not the counter
				// moved. The stored value is a fixed number, not no_speaker.
				if (no_speaker < textures.Length-1)
					no_speaker += 1;
				PlayerPrefs.SetInt ("sound",0); //save setup
				break;
				
				case Key.back:
				
				if (no_speaker > 0)
					no_speaker -= 1;
				PlayerPrefs.SetInt ("sound",1); //save setup
				break;
			}
			
			
			gui_texture.texture = textures [no_speaker];
	}
	
	public bool IsMobile ()
	{  //Check If the current platform is Iphone or Android

	       // On iPhone and Android the mouse handlers do nothing, so the touch loop in Update is
	       // the only input path there.
	       if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
				    return true;
			else
				   return false;
	}

}
