/*
 * A shop screen button that shows the saved point total. For the environment entry, it hides its
 * own window and shows another. Desktop mouse events and touch handling in Update both lead to
 * btns_action. Escape hides this window and reactivates the main menu.
 */
using UnityEngine;

public class btns_mshp : MonoBehaviour {
	
	public string levelToLoad;
	
	static	public string ClickOnButtns=null;
	
	public Texture2D[]	btns_texture;
	public GUITexture	btns_gui;
	public AudioClip ButtonClickSound;  
	
	/// <summary>
	/// Read once in Start from the saved total_points and not refreshed afterward.
	/// </summary>
	int total_points=0;
	public GUIText totalPoints;

	public GameObject mainmenu_window;
	public GameObject other_window;
	public GameObject itsself_window;
	
 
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
	
	
	public void btns_action(){
		
			// levelToLoad is only compared as a label, and no scene is loaded. The football, shoes
			// and shirt branches end without any effect.
			if(levelToLoad=="environment") {
					itsself_window.SetActiveRecursively(false);
					other_window.SetActiveRecursively(true);
				
			}
			else if (levelToLoad=="football"){
				return;

			}
			else if (levelToLoad=="shoes"){
				return;
			}
			else if (levelToLoad=="shirt"){
			}
		
	}

	void Start () {
		
		total_points = PlayerPrefs.GetInt ("total_points");
		// Shown with a leading colon, so 250 points displays as ": 250".
		totalPoints.text=": "+total_points.ToString(); 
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
		
		// Every instance in the window runs this check, and each hides itsself_window and shows
		// mainmenu_window.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						itsself_window.SetActiveRecursively (false);
						mainmenu_window.SetActiveRecursively (true);
				}
	
		

	}
	
	
	public bool IsMobile ()
		{  //Check If the current platform is Iphone
	
		       // Only iPhone is treated as mobile.
		       if (Application.platform == RuntimePlatform.IPhonePlayer)
					    return true;
				else
					   return false;
		}
	
}
