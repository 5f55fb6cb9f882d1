using UnityEngine;

public class flag : MonoBehaviour {

	public bool is_player_team=true;
	public Texture2D[] Flag;
	int teamno=0;
	// Use this for initialization
	
	public GUIText text_gui;

	public string[] name_; 
	
	void Start () {
		
		if(is_player_team)
		teamno=PlayerPrefs.GetInt("flag_player_no");
		else
		teamno=PlayerPrefs.GetInt("flag_oplayer_no");  
		
		// name_ and Flag must hold the same team order, indexed by the saved number.
		text_gui.text=string.Empty+name_[teamno];
		guiTexture.texture=Flag[teamno];
		
		
	}
	
	// Update is called once per frame
	void Update () {
	

	}
}
