using UnityEngine;

public class check_status : MonoBehaviour {

	public int status;
	public Texture2D[] tex;
	// Use this for initialization
	void Start () {
		// Lights this marker only when the saved tournament stage equals its own status.
		if (PlayerPrefs.GetInt ("tounament_status") == status)
			guiTexture.texture = tex [1];
		else
			guiTexture.texture = tex [0];
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
