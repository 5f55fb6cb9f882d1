/*
 * Drives a GUI texture button whose action is chosen by btn. On Android, Update reads the touches
 * each frame: a touch beginning on the button highlights it and plays a click, and a touch ending
 * on it calls ActionUp. On other platforms the mouse callbacks do the same. ActionUp maps each
 * statuss value to pausing through Time.timeScale, toggling window_owned, or loading another
 * scene.
 */
using UnityEngine;

[System.Serializable]
public class pause : MonoBehaviour
{
	public	Texture2D normal_texture;		
	public	Texture2D selectr_texture;
	public	AudioClip btn_sound;
	public statuss btn = statuss.Resume;

	public GameObject window_owned;

	public int count=0;

	public virtual void Awake ()
	{
		
	}
	
	public virtual void Start ()
	{
		
	}
	
	public virtual void play_btn_sound()
	{
		if(PlayerPrefs.GetInt("sound")==1)
		{
			audio.PlayOneShot(btn_sound);
		}
		
		Debug.Log("pause");
	}
	
	public virtual void Update ()
	{

		if(Input.touchCount>0)
		{	
			
			for(int i =0;i<Input.touchCount;i++) 
			{
				Touch touch = Input.GetTouch(i);
	
			
				// Every active touch is checked, so any finger can highlight or trigger the
				// button.
				if(touch.phase == TouchPhase.Began && guiTexture.HitTest(touch.position))
				{
					guiTexture.texture = selectr_texture;
					play_btn_sound();
				}
			

				if(touch.phase == TouchPhase.Ended)
				{
					if(guiTexture.HitTest(touch.position))
					{
						ActionUp();
					}
					// Any ended touch restores the normal texture, even when it ends off the
					// button, in which case no action runs.
					guiTexture.texture = normal_texture;
				}
			}
		}
		
			
	}
	
	public virtual void OnMouseEnter ()
	{
		// Skipped on Android, where the touch handling in Update does this work.
		if(!IsMobile())
		{
			guiTexture.texture = selectr_texture;	
			play_btn_sound();
		}
	}
	
	public virtual void OnMouseExit ()
	{
		if(!IsMobile())
		{
			guiTexture.texture  = normal_texture;
		}
	}
	
	public virtual void OnMouseUp ()
	{
			if(!IsMobile())
			{
				ActionUp();
			}
	}
	
	public virtual void ActionUp ()
	{
			
			switch(btn){
			case statuss.Resume:
				Time.timeScale = 1;
				window_owned.active = false;
				break;
			case statuss.Pause:
				// Pausing is refused once the stored is_game_over flag is nonzero.
				if(PlayerPrefs.GetInt("is_game_over") == 0)
				{
					window_owned.active = true;
					Time.timeScale = 0;
					window_owned.active = true;
				}
				break;
			case statuss.Mainmenu:
				PlayerPrefs.SetInt("is_match_start",1);
				// The time scale is reset before each scene load so the new scene does not start
				// frozen at 0.
				Time.timeScale = 1;
				Application.LoadLevel("mainmenu");
				break;
			
			case statuss.Next:
				Time.timeScale = 1;
				PlayerPrefs.SetInt("is_match_start",1);
				Application.LoadLevel("Quickplay");
				break;
			
			case statuss.Next_half:
				Time.timeScale = 1;
				window_owned.active = false;
				break;
			case statuss.Replay:
				
				// Replay loads a different scene depending on the stored quick-match flag.
				if(PlayerPrefs.GetInt("is_Quickmatch")==1)
				{
					Time.timeScale = 1;
					PlayerPrefs.SetInt("is_match_start",1);
					Application.LoadLevel("LoadingScene5");
				}else {
					Time.timeScale = 1;
					PlayerPrefs.SetInt("is_match_start",1);
					Application.LoadLevel("tounament_1");
				}
				
				break;
			
		}
	}
	
	public virtual bool IsMobile ()
	{
		// Only Android returns true, so every other platform uses the mouse callbacks.
		return	Application.platform  ==  RuntimePlatform.Android;
	}
}
