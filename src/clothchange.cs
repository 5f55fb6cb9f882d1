using UnityEngine;

public class clothchange : MonoBehaviour {

	public bool is_player_team = true;
	public Texture2D[] uniform;
	int teamno =0;
	// Use this for initialization
	void Start ()
	{
		
		if (is_player_team)
			teamno = PlayerPrefs.GetInt ("flag_player_no");
		else
			teamno = PlayerPrefs.GetInt ("flag_oplayer_no");
		// The saved flag index also picks the kit, so uniform must follow the same team order as
		// the flags.
		this.gameObject.renderer.material.mainTexture = uniform [teamno];
	
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
