/*
 * Shows a team flag. For the player it uses the saved player flag; for the opponent it uses the
 * team saved for the current tournament stage and stores that team as flag_oplayer_no.
 */
using UnityEngine;

public class flag_tounament_set : MonoBehaviour {
	
	public bool is_player_team=true;
	public Texture2D[] Flag;
	int teamno=0;
	int group_set=0;
	// Use this for initialization
	
	
	void Start () {

		if (is_player_team) {
						teamno = PlayerPrefs.GetInt ("flag_player_no");
						Debug.Log ("p = " + teamno);
				} else {
			group_set = PlayerPrefs.GetInt ("tounament_status");
			// The key is built from the stage, so status 2 reads group_t_2.
			teamno = PlayerPrefs.GetInt ("group_t_" + group_set);
			Debug.Log ("s = " + group_set);
			// Saved so that flag and clothchange, which read flag_oplayer_no, show this opponent.
			PlayerPrefs.SetInt ("flag_oplayer_no", teamno);
			Debug.Log ("t = " + teamno);

				} 
		
		guiTexture.texture=Flag[teamno];
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
}
