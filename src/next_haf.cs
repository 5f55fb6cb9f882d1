/*
 * Shows the end-of-match result and decides which follow-up button appears. Start fills both flag
 * images from stored flag indices, but only on the object named "window gmeover". winner compares
 * the two stored scores, sets the status text and the static is_player_winer flag. manage_window
 * reads that flag, so winner must run first for the current result to count. manage_window then
 * advances or resets the stored tournament progress.
 */
using UnityEngine;

[System.Serializable]
public class next_haf : MonoBehaviour
{
	/// <summary>
	/// Static, so one value is shared by every instance and outlives any single window.
	/// </summary>
	[System.NonSerialized]
	public static bool is_player_winer = true;

	public GUITexture flag_player;
	public GUITexture flag_opponent;

	public Texture2D[] flag_texture;
	public string[] name_flag;

	public GUIText text_status;

	public GameObject gameover_window;
	public GameObject next_btn;
	public GameObject replay_btn;

	public virtual void Start ()
	{
		if(this.gameObject.name == "window gmeover")
		{
			// Both stored indices must lie within flag_texture, or the lookup throws.
			flag_player.texture = flag_texture[PlayerPrefs.GetInt("flag_player_no")];
			flag_opponent.texture = flag_texture[PlayerPrefs.GetInt("flag_oplayer_no")];
		}
	}
	
	public virtual void winner() 
	{
		if(PlayerPrefs.GetInt("score_player") > PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = name_flag[PlayerPrefs.GetInt("flag_player_no")] +"  Is Winer";
			is_player_winer = true;
		}else if(PlayerPrefs.GetInt("score_player") < PlayerPrefs.GetInt("score_opponent"))
		{
			text_status.text = name_flag[PlayerPrefs.GetInt("flag_oplayer_no")] +"  Is Winer";
			is_player_winer = false;
		}else if(PlayerPrefs.GetInt("score_player") == PlayerPrefs.GetInt("score_opponent"))
		{
			// A draw is treated the same as a loss by manage_window.
			text_status.text = "WithDraw !";
			is_player_winer = false;
		}
	}
	
	public virtual void manage_window() 
	{
		if(PlayerPrefs.GetInt("is_Quickmatch")==1)		// quick match
		{
			gameover_window.active = true;
			replay_btn.active =true;
			next_btn.active =false;
		}else {
			// A win advances the counter while it is at most 2 (0→1→2→3), and the win after that
			// resets it to 0. A loss advances only from 0 or below, so a second loss ends the run.
			if(is_player_winer)
			{
				if(PlayerPrefs.GetInt("tounament_status") <= 2)
				{
					gameover_window.active = true;
					replay_btn.active =false;
					next_btn.active =true;
					PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status") +1);

				}else {
					gameover_window.active = true;
					replay_btn.active =true;
					next_btn.active =false;
					PlayerPrefs.SetInt("tounament_status",0);
					PlayerPrefs.SetInt("is_tounament_team_set",0);
				}
			}else {
				if(PlayerPrefs.GetInt("tounament_status") <= 0)
				{
					gameover_window.active = true;
					replay_btn.active =false;
					next_btn.active =true;
					PlayerPrefs.SetInt("tounament_status",PlayerPrefs.GetInt("tounament_status") +1);

				}else {
					gameover_window.active = true;
					replay_btn.active =true;
					next_btn.active =false;
					PlayerPrefs.SetInt("tounament_status",0);
					PlayerPrefs.SetInt("is_tounament_team_set",0);
				}
			}
		}
	}
}
