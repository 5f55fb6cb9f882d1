/*
 * Advances the saved count each time it starts, wrapping from 5 back to 0. A click opens a store
 * page and hides downloadobj.
 */
using UnityEngine;

public class download : MonoBehaviour {

public GameObject downloadobj;
	
	int count=0;
	
	// Use this for initialization
	void Start () {
	
		count=PlayerPrefs.GetInt("count");
		
		// A stored 5 becomes 0, while a stored 4 becomes 5. deactivate1 also writes this count
		// key.
		if(count>=5)
			
			PlayerPrefs.SetInt ("count",0);
		
		else{
		
			count=count+1;
		
			PlayerPrefs.SetInt ("count",count);
		
	
		}
	}

	
	
	public void OnMouseUp() {
	
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
		downloadobj.active=false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
